using UnityEngine;

/// <summary>
/// When the dashing player hits the bucket, it frees the bucket's Rigidbody so it can fall and
/// starts the parent Water flooding. It then removes this script, so this happens only once.
/// </summary>
public class PumpBucket : MonoBehaviour
{
    Water _water;
    DashController _dashController;
    Player _player;

    void Awake()
    {
        _player = Player.Main;
        // Needs a DashController on the player object.
        _dashController = _player.gameObject.GetComponent<DashController>();
        _water = GetComponentInParent<Water>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Player" && _dashController.Dashing)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            body.constraints = RigidbodyConstraints.None;

            _water.StartFlooding();

            Destroy(this);
        }
    }
}
