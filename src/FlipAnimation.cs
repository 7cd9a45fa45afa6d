/*
 * Plays a frame-by-frame sprite sequence on a SpriteRenderer or a UI Image. Frames come from the
 * serialized list or from Init, which loads them by formatted name. Play resets to the first frame
 * and applies flipping, and Update advances one frame per interval. A non-looping run stops after
 * its last frame and runs the callback. Awake can start playback for placed objects, while a
 * component added in code keeps the default play type and needs Init and then Play.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlipAnimation : MonoBehaviour
{
    enum PlayType
    {
        NotPlayOnAwake,
        PlayOnAwake,
        PlayAndDestroyOnAwake,
    }
    [SerializeField] PlayType _playType;
    [SerializeField] string _key;
    enum ImageType
    {
        None,
        Sprite,
        UI,
    }
    public string Key{ get{ return _key; }}
    [SerializeField] bool _isLoop = true;
    [SerializeField] float _frameInterval = 0.1666f;
    [SerializeField] bool _isFlipX;
    [SerializeField] bool _isFlipY;
    public float FrameInterval { get { return _frameInterval; } }
    /// <summary>
    /// Roughly the time from Play to the end of a non-looping run, so 4 frames at 0.83 seconds give
    /// about 3.32 seconds.
    /// </summary>
    public int SpriteNum { get { return _spriteList.Count; } }
    public float Duration { get { return _frameInterval * _spriteList.Count; } }

    [SerializeField] List<Sprite> _spriteList = new List<Sprite>();
    System.Action _callBack;
    bool _isPlaying;
    int _currentSpriteNo;
    float _interval;
    ImageType _imageType = ImageType.None;
    SpriteRenderer _spriteRenderer;
    Image _image;
    public bool IsPlaying { get { return _isPlaying; } }

    void Awake()
    {
        if(_playType == PlayType.PlayOnAwake)
        {
            Play();
        }
        else if(_playType == PlayType.PlayAndDestroyOnAwake)
        {
            PlayAndDestory();
        }
    }

    public void Init(string key, string spritNameFormat, int spriteNoMin, int spriteNoMax,  bool isFlipX = false, bool isFlipY = false, 
                     float frameInterval = 0.1666f, bool isLoop = true, System.Action callBack = null)
    {
        _key                = key;
        _isFlipX            = isFlipX;
        _isFlipY            = isFlipY;
        _isLoop             = isLoop;
        _frameInterval      = frameInterval;
        _callBack           = callBack;

        _spriteList = new List<Sprite>();
        // Both bounds are inclusive, so spriteNoMin 2 and spriteNoMax 5 load four sprites, named
        // with 2, 3, 4 and 5.
        for (int spriteNo = spriteNoMin; spriteNo <= spriteNoMax; spriteNo++)
        {
            _spriteList.Add(SpriteManager.Instance.GetSprite(string.Format(spritNameFormat, spriteNo)));
        }
    }

    public void Play()
    {
        _isPlaying       = true;
        _currentSpriteNo = 0;
        _interval        = 0f;

        // Play needs at least one sprite. This first call also detects which renderer to drive.
        UpdateSprite(_spriteList[_currentSpriteNo]);
        if (_imageType == ImageType.Sprite)
        {
            _spriteRenderer.flipX = _isFlipX;
            _spriteRenderer.flipY = _isFlipY;
        }
        else if (_imageType == ImageType.UI)
        {
            var localScale = transform.localScale;
            // Taking Abs first means repeated Play calls set the sign from the flags rather than
            // flipping it again.
            transform.SetLocalScaleX(Mathf.Abs(localScale.x) * (_isFlipX ? -1 : 1));
            transform.SetLocalScaleY(Mathf.Abs(localScale.y) * (_isFlipY ? -1 : 1));
        }
    }

    public void PlayAndDestory()
    {
        _isLoop = false;
        // Replaces any callback given to Init.
        _callBack = () => Destroy(gameObject);
        Play();
    }

    public void Stop()
    {
        _isPlaying = false;
    }

    void Update()
    {
        if (!_isPlaying)
		{
            return;
		}

        _interval += Time.deltaTime;
        if (_interval < _frameInterval)
		{
            return;
		}

        // The interval is reset to zero rather than reduced by the frame interval, so any
        // overshoot is dropped on each frame.
        _interval = 0f;
        _currentSpriteNo++;
        // At the end, a non-looping run stops with the last frame still shown, because returning
        // skips drawing frame 0.
        if (_currentSpriteNo == _spriteList.Count)
        {
            _currentSpriteNo = 0;
            if (!_isLoop)
            {
                Stop();
                if(_callBack != null)
                {
                    _callBack();
                }
                return;
            }
        }

        UpdateSprite(_spriteList[_currentSpriteNo]);
    }

    void UpdateSprite(Sprite sprite)
    {
        if (_imageType == ImageType.None)
        {
            // The renderer is detected once and cached, and a SpriteRenderer wins when both are
            // present.
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _image = GetComponent<Image>();
            if (_spriteRenderer != null)
            {
                _imageType = ImageType.Sprite;
            }
            else if (_image != null)
            {
                _imageType = ImageType.UI;
            }
            else
            {
                Debug.LogError(gameObject.name + "にSpriteRendererもImageも付いていません！");
            }
        }

        if (_imageType == ImageType.Sprite)
        {
            _spriteRenderer.sprite = sprite;
        }
        else if (_imageType == ImageType.UI)
        {
            _image.sprite = sprite;
        }
    }
}
