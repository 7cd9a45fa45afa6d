using System;
using UnityEngine;

public class InterstitialAdManager : SingletonMonoBehaviour<InterstitialAdManager>
{
    [SerializeField] private AdfurikunUtility _adfurikunUtility;

    public event Action<int> OnAdClose = a => { };
    public event Action<int> OnOnFailed = a => { };

    private int _callCount;

    /// <summary>
    /// Receives SendMessage from AdfurikunUtility, so these method names must match the strings
    /// sent there.
    /// </summary>
    private void AdfurikunIntersAdClose(int index)
    {
        OnAdClose(index);
    }

    private void AdfurikunIntersAdCustomClose(int index)
    {
        OnAdClose(index);
    }

    private void AdfurikunIntersAdNotDisplayed(int index)
    {
        OnOnFailed(index);
    }

    public void Show()
    {
        _callCount++;
        // With a frequency of 1 this is true on every call, so each Show tries an ad and resets the
        // counter.
        if (_callCount >= ExternalServiceConfig.INTERSTITIAL_FREQUENCY)
        {
            _adfurikunUtility.showIntersAd(gameObject, 0);
            _callCount = 0;
        }

    }
}
