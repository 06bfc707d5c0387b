using UnityEngine;

/// <summary>
/// Spawns water drops at waterDropSpawn at a fixed interval and hands each one waterDropSpeed.
/// </summary>
public class Pump : MonoBehaviour
{
    public Transform waterDropSpawn;
    public GameObject waterDropPrefab;
    public float waterDropSpeed;
    public float rate;
    float time;

    void Start()
    {
        // A random first delay between 0 and rate staggers pumps that share the same rate.
        time = Random.Range(0f, rate);
    }

    void Update()
    {
        time -= Time.deltaTime;

        if (time < 0)
        {
            // Adds rather than resets, so leftover time carries over and the interval averages
            // exactly rate.
            time += rate;
            GameObject drop = (GameObject)Instantiate(waterDropPrefab, waterDropSpawn.position, Quaternion.identity);
            drop.GetComponent<Drop>().speed = waterDropSpeed;
        }
    }
}
