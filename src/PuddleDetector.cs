/*
 * Kills the sibling Enemy with the collider's transform when it enters a Puddle-tagged trigger,
 * after focusing slow motion on its body; removes itself once OnKill fires.
 */
using UnityEngine;

public class PuddleDetector : MonoBehaviour
{
    private Enemy _enemy;

    private void Awake()
    {
        _enemy = GetComponent<Enemy>();
        _enemy.OnKill += OnEnemyKill;
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Puddle")
        {
            SlowMotionFocus.Main.StartFocus(_enemy.Body);
            _enemy.Kill(collider.transform);
        }
    }

    private void OnEnemyKill()
    {
        Destroy(this);
    }
}
