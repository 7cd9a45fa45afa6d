/*
 * Blinks an object by toggling whichever SpriteRenderer and Image it has a set number of times,
 * then runs a callback and disables itself. Play toggles at once, and Update waits flashingTime
 * before each further toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashingAnimation : MonoBehaviour
{
    private SpriteRenderer _spriteRenderer;
    private Image _image;
    private float _flashingTime;
    private float _flashingLimit;
    private int _flashingCount;
    private System.Action _callback;

    public bool IsFlashing
    {
        get
        {
            return 0 < _flashingCount;
        }
    }

    private void Update()
    {
        _flashingLimit -= Time.deltaTime;

        if (0 < _flashingLimit)
		{
            return;
		}

        // Any overshoot past zero is dropped, because Flash resets the timer to the full interval.
        Flash();
    }

    private void Flash()
    {
        if(_spriteRenderer != null)
        {
            _spriteRenderer.enabled = !_spriteRenderer.enabled;

        }

        if (_image != null)
        {
            _image.enabled = !_image.enabled;
        }

        // The toggle made in Play counts, so a count of 2 hides the object and then shows it
        // again, ending as it began. The end check matches only an exact zero, so Play needs a
        // count of at least one.
        _flashingCount--;
        if (_flashingCount == 0)
        {
            if(_callback != null)
            {
                _callback();
            }

            enabled = false;
            return;
        }

        _flashingLimit = _flashingTime;
    }

    public void Play(float flashingTime, int flashingCount, System.Action callback = null)
    {
        _callback          = callback;
        _spriteRenderer    = GetComponent<SpriteRenderer>();
        _image             = GetComponent<Image>();

        enabled = true;
        _flashingTime  = flashingTime;
        _flashingLimit = _flashingTime;
        _flashingCount = flashingCount;

        Flash();
    }

    public static void Begin(GameObject target, float flashingTime, int flashingCount, System.Action callback = null)
    {
        var animation = target.GetComponent<FlashingAnimation>();
        if (animation == null)
        {
            animation = target.AddComponent<FlashingAnimation>();
        }
        animation.Play(flashingTime, flashingCount, callback);
    }
}
