using UnityEngine;

/// <summary>
/// Moves a drop down at a constant speed and destroys it once it falls below world height zero.
/// </summary>
public class Drop : MonoBehaviour
{
    public float speed;

    void Start()
    {

    }

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        if (transform.position.y < 0)
            Destroy(gameObject);
    }
}
