/*
 * Pans the camera around Target over Duration with a linear ease. Each update lerps yaw, radius
 * and height from their start values to their end values, places the camera there and looks at
 * Target.
 */
using UnityEngine;

public class SlowPanCamera : MonoBehaviour
{
    public Transform Target;

    [SerializeField] private float _startHeight = 8f;

    [SerializeField] private float _startAngle = -30f;

    [SerializeField] private float _startDistance = 3f;

    [SerializeField] private float _endAngle = 50f;

    [SerializeField] private float _endDistance = 5f;

    public float Duration = 4f;

    [SerializeField] private float _endHeight = 5f;

    public void PlayAnimation()
    {
        this.PlayAnimation("Pan", Duration, AnimationEaseType.Linear, null, OnAnimUpdate);
    }

    private void OnAnimUpdate(AnimationBehaviour anim, float time)
    {
        float angle = Mathf.Lerp(_startAngle, _endAngle, time);
        float circleRadius = Mathf.Lerp(_startDistance, _endDistance, time);
        float height = Mathf.Lerp(_startHeight, _endHeight, time);
        Quaternion rotation = Target.rotation * Quaternion.Euler(0, angle, 0);

        // Radius follows Target's facing, but height is added along world up; at time 0.5 the
        // defaults give yaw 10°, radius 4 and height 6.5.
        transform.position = Target.position + rotation * Vector3.forward * circleRadius + Vector3.up * height;

        transform.LookAt(Target);
    }
}
