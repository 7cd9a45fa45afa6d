/*
 * Runs the continue prompt for a fallen player. Show ends the run at once if a continue was
 * already used; otherwise it opens the window with a five-second countdown. The left button plays
 * a movie ad and the right button pays the coin cost. Both paths end in Continue, which resets the
 * dungeon data and reloads the Dungeon scene. While the ad plays the countdown pauses, and
 * MovieAdManager's close or failure event resumes the flow. If the countdown runs out, Discontinue
 * records the result and moves to the GameOver scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// コンティニューウィンドウ
/// </summary>
public class DungeonContinueWindow : DungeonWindow<DungeonContinueWindow>
{
    // 動画再生中か
    private bool _isPlayingMovie;
    /// <summary>
    /// True between AdContinue and the ad's close or failure event; Update pauses the countdown
    /// while it is set.
    /// </summary>
    public bool IsPlayingMovie
    {
        get { return _isPlayingMovie; }
    }

    // コンティニュー時のカウント
    const int MIN_CONTINUE_COUNT = 1;
    const int MAX_CONTINUE_COUNT = 5;
    /// <summary>
    /// Seconds left, counting down from MAX_CONTINUE_COUNT; it is allowed to go negative.
    /// </summary>
    private float _continueCount;

    // コンティニューのカウントのテキスト
    [SerializeField]
    private Text _continueCountText;

    /// <summary>
    /// 初期化時メソッド
    /// </summary>
    protected override void Init()
    {
        base.Init();

        _leftButton.ClickDelegate = AdContinue;
        _rightButton.ClickDelegate = CoinContinue;

        // These handlers are removed in FinishedFadeOut, so ad events after the scene fades out do
        // not reach this window.
        SingletonMonoBehaviour<MovieAdManager>.Instance.OnAdClose += AdClose;
        SingletonMonoBehaviour<MovieAdManager>.Instance.OnFailedPlaying += FailedPlaying;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += FinishedFadeOut;
    }

    private void FinishedFadeOut()
    {
        SingletonMonoBehaviour<MovieAdManager>.Instance.OnAdClose -= AdClose;
        SingletonMonoBehaviour<MovieAdManager>.Instance.OnFailedPlaying -= FailedPlaying;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= FinishedFadeOut;
    }

    /// <summary>
    /// 広告を見終わったら
    /// </summary>
    private void AdClose()
    {
        _isPlayingMovie = false;
        Continue();
    }

    /// <summary>
    /// 視聴できなかったら
    /// </summary>
    private void FailedPlaying(string key)
    {
        // The window stays open and the countdown resumes, so the player can still pay coins or
        // let it run out.
        _isPlayingMovie = false;
    }

    /// <summary>
    /// カウントの更新
    /// </summary>
    private void Update()
    {
        if (_state != WindowState.Open || _isPlayingMovie)
        {
            return;
        }

        string oldCount = _continueCountText.text;
        _continueCount -= Time.deltaTime;
        // Shows the count rounded up and clamped at zero: from 5.0 the text reads 5 until the
        // count drops to 4.0, then 4, and so on down to 0, with a sound on each change.
        _continueCountText.text = Mathf.CeilToInt(Mathf.Max(_continueCount, 0.0f)).ToString();
        if (oldCount != _continueCountText.text)
        {
            SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_GameOverCount");
        }

        // カウントが負になったら自動でDiscontinue
        if (_continueCount <= -MIN_CONTINUE_COUNT)
        {
            // Because the threshold is -1, the 0 stays on screen for one more second, so an
            // unanswered prompt ends about six seconds after Show.
            Discontinue(false);
        }
    }

    /// <summary>
    /// コンティニュー
    /// </summary>
    private void Continue()
    {
        DungeonData.Reset(true);

        Hide();
        SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.Hide();
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Dungeon");
    }

    /// <summary>
    /// 金貨でコンティニュー
    /// </summary>
    private void CoinContinue()
    {
        // With too few coins nothing is taken and the window stays open.
        if (DungeonData.HaveCoin < DungeonData.DataStruct.ContinueCoin)
        {
            return;
        }
        DungeonData.FluctuateCoin(-DungeonData.DataStruct.ContinueCoin);
        Continue();
    }

    /// <summary>
    /// コンティニューデータを見てコンティニュー
    /// </summary>
    private void AdContinue()
    {
        // Stops the countdown before the ad starts; AdClose then continues, while FailedPlaying
        // only resumes the countdown.
        _isPlayingMovie = true;
        SingletonMonoBehaviour<MovieAdManager>.Instance.Play();
    }

    /// <summary>
    /// コンティニューをしなかった
    /// </summary>
    public void Discontinue(bool isGiveUp)
    {
        // A give-up records GiveUp. A timeout, or being refused a second continue, records
        // GameOver.
        TmpData.Entity.ResultType = isGiveUp ? ResultType.GiveUp : ResultType.GameOver;

        Hide();
        SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.Hide();
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("GameOver", 999);
    }

    /// <summary>
    /// 開ける
    /// </summary>
    public void Show()
    {
        // すでにコンティニューしてる場合はゲームオーバー
        if (DungeonData.DataStruct.IsContinued)
        {
            Discontinue(false);
            return;
        }

        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow", GameDataFormat.SE_OPEN_WINDOW_DELAY);

        // コンティニューに使える動画が無い場合
        if (!SingletonMonoBehaviour<MovieAdManager>.Instance.CanPlay())
        {
            // With no ad available the ad button is hidden and the coin button moves to the
            // centre.
            _leftButton.gameObject.SetActive(false);
            _rightButton.transform.SetLocalPositionX(0.0f);
        }

        // テキストの設定
        _text.text = SingletonExcelData<TextData>.Entity.Get("Continue");
        _rightButton.Text.text = DungeonData.DataStruct.ContinueCoin.ToString();
        // Restarts the countdown at 5 and shows "5", so the first Update sees no text change and
        // plays no count sound.
        _continueCount = MAX_CONTINUE_COUNT;
        _continueCountText.text = _continueCount.ToString();

        Open();
    }
}
