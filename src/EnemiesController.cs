using UnityEngine;

/// <summary>
/// Scene-wide access point for enemies: it holds the kill count and freezes or releases every Enemy
/// in the scene.
/// </summary>
public class EnemiesController : MonoBehaviour
{
    static EnemiesController _main;

    public static EnemiesController Main
    {
        get
        {
            // Cached after the first lookup, and looked up again if the cached instance was
            // destroyed.
            return _main != null ? _main : (_main = FindObjectOfType<EnemiesController>());
        }
    }

    public int EnemyDeadCount;

    Enemy[] FindEnemies()
    {
        // Searched anew on each call, so enemies spawned since the last call are included. Only
        // active objects are returned.
        return FindObjectsOfType<Enemy>();
    }

    public void DisableMovement()
    {
        Enemy[] enemies = FindEnemies();

        foreach (Enemy enemy in enemies)
        {
            enemy.CanMove = false;
        }
    }

    public void EnableMovement()
    {
        Enemy[] enemies = FindEnemies();

        foreach (Enemy enemy in enemies)
        {
            enemy.CanMove = true;
        }
    }
}
