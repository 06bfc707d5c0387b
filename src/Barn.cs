/*
 * Swings the rope back and forth each frame on a sine wave that peaks at plus or minus _maxAngle
 * degrees.
 */
using UnityEngine;

public class Barn : MonoBehaviour
{
    [SerializeField]
    Transform _rope;
    float _angle;
    [SerializeField]
    float _speed = 3;
    [SerializeField]
    float _maxAngle = 40;

    void Update()
    {
        _angle += _speed * Time.deltaTime;
        SetRotation(Mathf.Sin(_angle) * _maxAngle);
    }

    void SetRotation(float rotation)
    {
        // Tilts the rope -90 degrees about X relative to the barn, then adds the swing as a local
        // Y rotation.
        _rope.transform.rotation = transform.rotation * Quaternion.Euler(-90, 0, 0) * Quaternion.Euler(0, rotation, 0);
    }
}
