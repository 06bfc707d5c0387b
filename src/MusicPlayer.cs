using UnityEngine;

/// <summary>
/// Plays background music, switching between a normal track and a despair track by pausing one and
/// playing the other. Random scenery effects play at random intervals, but only while the normal
/// track is active.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    static MusicPlayer _main;
    public static MusicPlayer Main { get {
            return _main != null ? _main : (_main = FindObjectOfType<MusicPlayer>());
        } }

    public AudioSource NormalMusic, DespairMusic;
    public AudioSource[] SceneryEffects;
    float _timer;
    /// <summary>
    /// Starts at 0, so the first check passes on the first frame.
    /// </summary>
    float _sceneryEffectDelay;
    public float MinSceneryEffectDelay = 3, MaxSceneryEffectDelay = 12;

    bool _normalMusic = true;

    void Start()
    {
        NormalMusic.Play();
    }

    public void ChangeToDespair()
    {
        NormalMusic.Pause();
        DespairMusic.Play();

        _normalMusic = false;
    }

    public void ChangeToNormal()
    {
        NormalMusic.Play();
        DespairMusic.Pause();

        _normalMusic = true;
    }

    void Update()
    {
        _timer += Time.deltaTime;

        // While despair music plays, the timer still resets and a new delay is drawn, without
        // playing an effect.
        if (_timer >= _sceneryEffectDelay)
        {
            if (_normalMusic)
                SceneryEffects[Mathf.RoundToInt(Random.value * (SceneryEffects.Length - 1))].Play();

            _timer = 0;
            _sceneryEffectDelay = Random.Range(MinSceneryEffectDelay, MaxSceneryEffectDelay);
        }
    }
}
