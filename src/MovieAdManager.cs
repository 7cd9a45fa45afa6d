/*
 * Wraps the movie reward utility: it registers this GameObject as the callback target and turns
 * status callbacks into C# events keyed by app ID.
 */
using System.Collections;
using System;
using UnityEngine;

[System.Serializable]
public class AdfurikunMovieRewardAdConfig
{
    public string iPhoneAppID;
    public string androidAppID;
}

public class MovieAdManager : SingletonMonoBehaviour<MovieAdManager>
{
    [SerializeField] private AdfurikunMovieRewardUtility _movieRewardUtility;

    /// <summary>
    /// Each event starts with a logging handler, so raising it never needs a null check.
    /// </summary>
    public event Action<string> OnPrepareSuccess = a =>
    {
        Debug.Log("OnPrepareSuccess");
    };
    public event Action<string> OnFinishedPlaying = a =>
    {
        Debug.Log("OnFinishedPlaying");
    };
    public event Action<string> OnFailedPlaying = a =>
    {
        Debug.Log("OnFailedPlaying");
    };
    public event Action OnAdClose = () =>
    {
        Debug.Log("OnAdClose");
    };

    public event Action<string> OnStartPlaying = str =>
    {
        Debug.Log("OnStartPlaying : " + str);
    };

    /// <summary>
    /// Registers this GameObject with the utility as the target for movie reward callbacks.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        _movieRewardUtility.setMovieRewardSrcObject(gameObject);
    }

    /// <summary>
    /// Returns whether an ad is prepared. When none is, it starts initialization and returns false,
    /// so callers should check again later.
    /// </summary>
    public bool CanPlay()
    {
        bool canPlay = _movieRewardUtility.isPreparedMovieReward();

        if (!canPlay)
        {
            _movieRewardUtility.initializeMovieReward();
        }
        return canPlay;
    }

    public void Play()
    {
        _movieRewardUtility.playMovieReward();
    }

    /// <summary>
    /// Only elements 0 and 2 of vars are read: the status code, cast to ADF_MovieStatus, and the
    /// app ID that is passed to the events.
    /// </summary>
    void MovieRewardCallback(System.Collections.ArrayList vars)
    {
        int status = (int) vars[0];
        string appID = (string) vars[2];

        AdfurikunMovieRewardUtility.ADF_MovieStatus adfMovieStatus = (AdfurikunMovieRewardUtility.ADF_MovieStatus)status;

        switch (adfMovieStatus)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
                OnPrepareSuccess(appID);
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
                OnStartPlaying(appID);
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
                OnFinishedPlaying(appID);
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
                OnFailedPlaying(appID);
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
                OnAdClose();
                // After an ad closes, the screen is set back to portrait orientation.
                Screen.orientation = ScreenOrientation.Portrait;
                break;
        }
    }
}
