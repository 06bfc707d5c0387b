/*
 * Runs a button-mashing meter: the slider drains every frame, each Jump press refills it a little,
 * and reaching full value invokes OnCompleteCallback. Awake publishes the instance through Main
 * and hides it, so callers reach it via Main and call Show, which restarts it at 0.85.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class EscapeBar : MonoBehaviour
{
    private static EscapeBar _main;
    public static EscapeBar Main
    {
        get
        {
            return _main;
        }
    }

    private Slider _slider;

    [SerializeField] private Color _badColor;
    [SerializeField] private Color _goodColor;

    [SerializeField] private float _decrement = 2f;
    [SerializeField] private float _increment = .1f;

    public UnityAction OnCompleteCallback;


    private void Awake()
    {
        _main = this;

        this._slider = this.GetComponent<Slider>();

        this.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        this._slider.value = 0.85f;
    }

    #region Update Methods
    private void Update()
    {
        DecrementSlider();

        if (Input.GetButtonDown("Jump"))
            IncrementSlider();

        // Fires on every frame while the value stays at 1 or more, until the bar is hidden or the
        // callback lowers it.
        if (this._slider.value >= 1f && this.OnCompleteCallback != null)
            this.OnCompleteCallback();
    }

    private void DecrementSlider()
    {
        // The drain is scaled by frame time; with the defaults, 0.85 empties in about 0.43 seconds
        // unless Jump presses add 0.1 each.
        this._slider.value -= _decrement * Time.deltaTime;
    }

    private void IncrementSlider()
    {
        this._slider.value += _increment;
    }
    #endregion

    #region Events
    public void OnSliderChange()
    {
        var colors = _slider.colors;
        // Lerp clamps its factor, so values outside 0 to 1 give the end colours.
        colors.normalColor = Color.Lerp(_badColor, _goodColor, _slider.value);
        _slider.colors = colors;
    }
    #endregion

    #region Visibility Methods
    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    #endregion

}
