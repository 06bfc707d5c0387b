using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies at random listed locations after random delays, as long as fewer than _maxEnemies
/// are counted. EnemyCount rises here and falls in Enemy.Kill, which lets the timer run again.
/// </summary>
public class EnemySpawn : MonoBehaviour
{
    static EnemySpawn _main;

    public static EnemySpawn Main { get {
            // Lazily found and cached; a destroyed instance is found anew.
            return _main != null ? _main : (_main = FindObjectOfType<EnemySpawn>());
        } }

    [SerializeField]
    Transform _enemiesParent;
    public GameObject EnemyPrefab;
    [SerializeField]
    List<Transform> _spawnLocations;

    [SerializeField]
    float _minTime = 2f;
    [SerializeField]
    float _maxTime = 10f;
    float _timer;

    /// <summary>
    /// Enemy.Kill decrements this count.
    /// </summary>
    public int EnemyCount;
    [SerializeField]
    int _maxEnemies = 4;

    void Start()
    {
        RestartTimer();
    }

    void RestartTimer()
    {
        _timer = Random.Range(_minTime, _maxTime);
    }

    void CreateEnemy()
    {
        // Needs at least one location. Scaling by Count - 1 and rounding makes the end entries
        // half as likely: with 3 locations, indices 0, 1 and 2 get 25%, 50% and 25%.
        int location = Mathf.RoundToInt(Random.value * (_spawnLocations.Count - 1));
        Transform spawn = _spawnLocations[location];
        GameObject go = Instantiate(EnemyPrefab, spawn.position, spawn.rotation) as GameObject;
        go.transform.SetParent(_enemiesParent);
        EnemyCount++;
    }

    void Update()
    {
        // At the cap, the timer pauses rather than resetting, so after a kill the remaining wait
        // continues.
        if (EnemyCount < _maxEnemies)
        {
            UpdateTimer();
        }
    }

    void UpdateTimer()
    {
        _timer -= Time.deltaTime;
        if (_timer < 0f)
        {
            // A new delay is drawn before spawning. With the defaults, each wait is between 2 and
            // 10 seconds.
            RestartTimer();
            CreateEnemy();
        }
    }
}
