/*
 * Kills the sibling Enemy when it enters a BarnHay-tagged trigger, first focusing slow motion on
 * its body; removes itself once OnKill fires.
 */
using UnityEngine;

public class BarnHayDetector : MonoBehaviour
{
    private Enemy _enemy;

    private void Awake()
    {
        _enemy = GetComponent<Enemy>();
        _enemy.OnKill += OnEnemyKill;
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "BarnHay")
        {
            SlowMotionFocus.Main.StartFocus(_enemy.Body);
            _enemy.Kill();
        }
    }

    private void OnEnemyKill()
    {
        Destroy(this);
    }
}
