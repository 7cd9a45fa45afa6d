/*
 * Shows the first configured banner at startup and again after every scene load reported by
 * SceneNavigator. Hide removes that same banner, index 0.
 */
using UnityEngine;

public class BannerAdManager : SingletonMonoBehaviour<BannerAdManager>
{
    [SerializeField] private AdfurikunUtility _adfurikunUtility;

    private void Start()
    {
        Show();

        // Subscribes after the first Show, so the banner is shown at startup and then again after
        // each later scene load.
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnLoadedScene += OnLoadedScene;
    }

    private void OnLoadedScene(int level)
    {
        Show();
    }

    public void Show()
    {
        _adfurikunUtility.showBannerAd(0);
    }

    public void Hide()
    {
        _adfurikunUtility.hideBannerAd(0);
    }
}
