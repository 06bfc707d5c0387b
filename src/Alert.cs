using UnityEngine;

/// <summary>
/// Arrow above the player pointing at one enemy, growing redder and more opaque as the enemy nears.
/// </summary>
public class Alert : MonoBehaviour
{
    public GameObject player, enemy;
    public MeshRenderer seta;
    public Material setaMaterial;
    public float height;
    public float minDistance;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Uses the shared material here; the later seta.material access makes an instance per
        // arrow, destroyed with it.
        seta.sharedMaterial = setaMaterial;
    }

    void Update()
    {
        if (player)
            transform.position = player.transform.position + Vector3.up * height;

        if (enemy)
        {
            transform.LookAt(enemy.transform.position + Vector3.up * height);

            // distance
            float setaColor = 0;
            float distance = (enemy.transform.position - transform.position).magnitude;
            if (distance < minDistance)
                setaColor = 1 - distance / minDistance;

            // orientation
            var playerToArrowDir = (seta.transform.position - transform.position).normalized;
            // Arrows pointing behind the player are strongest; ones in front go negative. With no
            // player there is no view, so the arrow fades out.
            float playerViewBonus = player ? Vector3.Dot(playerToArrowDir, player.transform.forward) * -1 : 0;
            // A value of 1 directly behind gives double strength, so the colour can exceed 1
            // before Lerp clamps it.
            setaColor *= playerViewBonus * 2;

            // final
            Color color = Color.Lerp(Color.white, Color.red, setaColor).ColorWithAlpha(setaColor);
            seta.material.SetColor("_TintColor", color);
        }
        else
        {
            // The arrow removes itself once its enemy is gone.
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        Destroy(seta.material);
    }
}
