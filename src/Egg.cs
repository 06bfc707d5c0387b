using UnityEngine;

/// <summary>
/// Swaps an egg from whole to broken. Break hides the normal model, shows the broken one and the
/// yolk, and Update grows the yolk from scale 0.1 toward Scale.
/// </summary>
public class Egg : MonoBehaviour
{
    public GameObject normal, broken, yolk;
    public float Scale = 1.6f;

    void Start()
    {
        normal.SetActive(true);
        broken.SetActive(false);
        yolk.SetActive(false);
    }

    void Update()
    {
        // Covers 10% of the remaining gap each frame.
        yolk.transform.localScale = Vector3.Lerp(yolk.transform.localScale, Vector3.one * Scale, 0.1f);
    }

    public void Break()
    {
        normal.SetActive(false);
        broken.SetActive(true);
        yolk.SetActive(true);
        yolk.transform.localScale = Vector3.one * 0.1f;
    }
}
