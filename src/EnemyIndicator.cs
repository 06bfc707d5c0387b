using UnityEngine;

/// <summary>
/// Creates an Alert arrow for this enemy and links it to the player and to this object. Both the
/// arrow and this component are removed when the enemy is killed.
/// </summary>
public class EnemyIndicator : MonoBehaviour
{
    [SerializeField]
    GameObject _alertPrefab;

    Enemy _enemy;
    Alert _alert;

    void Start()
    {
        GameObject go = Instantiate(_alertPrefab) as GameObject;
        // Parented under the enemy, but Alert.Update moves the arrow to the player each frame.
        go.transform.SetParent(transform);

        _alert = go.GetComponent<Alert>();

        _alert.player = Player.Main.gameObject;
        _alert.enemy = gameObject;

        _enemy = GetComponent<Enemy>();
        _enemy.OnKill += OnEnemyKill;
    }

    void OnEnemyKill()
    {
        Destroy(this);
        Destroy(_alert.gameObject);
    }
}
