/*
 * Connects Unity code to an Android ad controller through Unity's AndroidJavaClass and
 * AndroidJavaObject wrappers. Each native call looks up the controller class and the current
 * activity, then calls a static method with the activity as its first argument. Start registers
 * the banner, interstitial and wall settings from the Inspector and reads the screen density used
 * to scale custom-size ads. Interstitial and wall requests store the GameObject that asked. String
 * callbacks on this component pass a result message to that object and then clear it, so at most
 * one request of each kind is pending. Native calls are skipped off Android, and Start and
 * OnApplicationPause return early in the editor.
 */
using UnityEngine;
using System;

/// <summary>
/// Settings for one banner. Start registers these entries in array order, and showBannerAd and
/// hideBannerAd check their index against the length of this array.
/// </summary>
[System.Serializable]
public class AdfurikunBannerAd {
    /// <summary>
    /// Sent to native code as its integer value (TOP is 0, BOTTOM is 1), so reordering the members
    /// changes what the native side receives.
    /// </summary>
    public enum Position {
        TOP,
        BOTTOM
    };
    /// <summary>
    /// Cast to int when it is registered, so the order of the members decides the numbers sent;
    /// NOTHING is 0 and FADEIN_FADEOUT is 6.
    /// </summary>
    public enum AndroidTransition {
        NOTHING,
        RANDOM,
        SLIDE_FROM_RIGHT,
        SLIDE_FROM_LEFT,
        SLIDE_FROM_TOP,
        SLIDE_FROM_BOTTOM,
        FADEIN_FADEOUT
    };

    public Position position;
    public AndroidTransition transition;
    public bool visible;
    public string iPhoneAppID;
    public string androidAppID;
};
/// <summary>
/// Settings for one interstitial. Start forwards each field unchanged to addIntersAdSetting, and
/// showIntersAd checks its index against the length of this array.
/// </summary>
[System.Serializable]
public class AdfurikunIntersAd {
    public int frequency;
    public int max;
    public string iPhoneAppID;
    public string androidAppID;
    public string titleBarText;
    public string intersadButtonName;
    public string customButtonName;
};
/// <summary>
/// Settings for the wall ad. Start registers it only when androidAppID is non-empty, and the theme
/// is sent as its integer value.
/// </summary>
[System.Serializable]
public class AdfurikunWallAd {
    public enum WallAdTheme {
        RANDOM,
        DARK,
        LIGHT
    };
    public WallAdTheme theme;
    public string iPhoneAppID;
    public string androidAppID;
};

public class AdfurikunUtility : MonoBehaviour {
    public enum TestMode {
        TEST,
        PRODUCT
    };

    /// <summary>
    /// Holds the first instance that ran Awake. The public instance property returns this value and
    /// never replaces it.
    /// </summary>
    private static AdfurikunUtility mInstance = null;

    public static AdfurikunUtility instance {
        get { return mInstance; }
    }
    public enum AdSize {
        BANNER,
        ICON,
    };

    /// <summary>
    /// Passed to native initialization as an int, so TEST is sent as 0 and PRODUCT as 1.
    /// </summary>
    public TestMode testMode;
    public AdfurikunBannerAd[] bannerAd;
    public AdfurikunIntersAd[] intersAd;
    public AdfurikunWallAd wallAd;
    /// <summary>
    /// Holds the GameObject waiting for an interstitial result. While it is non-null, showIntersAd
    /// ignores new requests, and the Inters callbacks reset it to null.
    /// </summary>
    private GameObject intersSrcObject = null;
    /// <summary>
    /// Holds the GameObject waiting for a wall ad result. It blocks further showWallAd calls until
    /// WallAdClose or WallAdError clears it.
    /// </summary>
    private GameObject wallSrcObject = null;
    /// <summary>
    /// Scale factor read from Android DisplayMetrics in Start. It stays 1 in the editor, off
    /// Android, or if Start has not run yet.
    /// </summary>
    private float androidDensity = 1;

    /// <summary>
    /// Keeps the first instance as the singleton; any later copy destroys its whole GameObject, not
    /// just this component.
    /// </summary>
    public void Awake() {
        if(mInstance == null) {
            mInstance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    public void OnDestroy() {
        if(Application.isEditor) {
            return;
        }
    }

    public void OnApplicationPause(bool pause) {
        if(Application.isEditor) {
            return;
        }

        // Sends the pause flag together with the current activity to the native controller on
        // every pause or resume.
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            cls.CallStatic("onPause", objActivity, pause);
        }
    }

    public void Start() {
        if(Application.isEditor) {
            return;
        }

        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            // Initializes the controller with the test mode before any ad is registered in the
            // loops below.
            cls.CallStatic("adfurikunInitialize", objActivity, (int)testMode);

            // Registers banners in array order, with the position and transition enums converted
            // to their integer values.
            foreach(AdfurikunBannerAd banner in bannerAd) {
                cls.CallStatic("addBannerAd", objActivity, banner.androidAppID, (int)banner.position, (int)banner.transition, banner.visible);
            }
            foreach(AdfurikunIntersAd inters in intersAd) {
                cls.CallStatic("addIntersAdSetting", objActivity, inters.androidAppID,
                    inters.titleBarText,
                    inters.frequency,
                    inters.max,
                    inters.intersadButtonName,
                    inters.customButtonName);
            }
            // Registers the wall ad only when an Android ID is set, since an empty string has
            // Length 0.
            if(wallAd.androidAppID.Length > 0) {
                cls.CallStatic("initializeWallAdSetting", objActivity, wallAd.androidAppID, (int)wallAd.theme);
            }

            // Reads the density through WindowManager, then the default Display, then getMetrics,
            // which fills a new DisplayMetrics object. If any step returns null, androidDensity
            // keeps its default of 1.
            AndroidJavaObject objWindow = objActivity.Call<AndroidJavaObject>("getWindowManager");
            if(objWindow != null) {
                AndroidJavaObject objDisp = objWindow.Call<AndroidJavaObject>("getDefaultDisplay");
                if(objDisp != null) {
                    AndroidJavaObject objMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
                    objDisp.Call("getMetrics", objMetrics);
                    androidDensity = objMetrics.Get<float>("density");
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when index is not below bannerAd.Length or the platform is not Android.
    /// </summary>
    public void hideBannerAd(int index) {
        if(index < bannerAd.Length) {
            if(Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
                AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
                cls.CallStatic("hideBannerAd", objActivity, index);
            }
        }
    }

    /// <summary>
    /// Has the same guards as hideBannerAd and differs only in the native method it calls.
    /// </summary>
    public void showBannerAd(int index) {
        if(index < bannerAd.Length) {
            if(Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
                AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
                cls.CallStatic("showBannerAd", objActivity, index);
            }
        }
    }

    /// <summary>
    /// Maps a preset size to fixed dimensions before scaling: BANNER is 320 by 50 and ICON is 73 by
    /// 75. Each goes to the overload that takes a width and a height.
    /// </summary>
    public void addCustomSizeAd(string appid,
                                float x,
                                float y,
                                AdSize adsize,
                                AdfurikunBannerAd.AndroidTransition transition,
                                bool visible) {
        if(Application.platform == RuntimePlatform.Android) {
            switch(adsize) {
            case AdSize.BANNER:
                addCustomSizeAd(appid,
                                x, y,
                                320.0f, 50.0f,
                                transition,
                                visible);
                break;
            case AdSize.ICON:
                addCustomSizeAd(appid,
                                x, y,
                                73.0f, 75.0f,
                                transition,
                                visible);
                break;
            }

        }
    }

    /// <summary>
    /// Scales only width and height by androidDensity. Called before Start reads the density, it
    /// uses the default of 1.
    /// </summary>
    public void addCustomSizeAd(string appid,
                                float x,
                                float y,
                                float width,
                                float height,
                                AdfurikunBannerAd.AndroidTransition transition,
                                bool visible) {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            // x and y are passed unscaled, while each size becomes size * density + 0.5. For
            // example, a width of 320 at density 2.0 is sent as 640.5.
            cls.CallStatic("addCustomSizeAd", objActivity, appid,
                           x,
                           y,
                           width * androidDensity + 0.5f,
                           height * androidDensity + 0.5f,
                           (int)transition,
                           visible);
        }
    }

    /// <summary>
    /// Forwards the index to native code without checking it against any local list, unlike
    /// hideBannerAd.
    /// </summary>
    public void hideCustomSizeAd(int index) {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            cls.CallStatic("hideCustomSizeAd", objActivity, index);
        }
    }

    public void showCustomSizeAd(int index) {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            cls.CallStatic("showCustomSizeAd", objActivity, index);
        }
    }

    /// <summary>
    /// Asks the native controller to cancel the interstitial, without reading or clearing
    /// intersSrcObject.
    /// </summary>
    public void cancelIntersAd() {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            cls.CallStatic("cancelIntersAd", objActivity);
        }
    }

    /// <summary>
    /// Accepts the request only when index is below intersAd.Length and no other interstitial is
    /// pending.
    /// </summary>
    public void showIntersAd(GameObject intersSrcObject, int index) {
        if(index < intersAd.Length && this.intersSrcObject == null) {
            // The requester is recorded before the platform check, so the pending state is set
            // even when no native call follows.
            this.intersSrcObject = intersSrcObject;
            if(Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
                AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
                cls.CallStatic("showIntersAd", objActivity, index);
            }
        }
    }

    /// <summary>
    /// Receives the interstitial index as a string. It relays AdfurikunIntersAdClose to the
    /// requester, which InterstitialAdManager handles, and then clears the pending state.
    /// </summary>
    public void IntersAdClose(string str_index) {
        if(intersSrcObject != null) {
            // The index stays -1 when parsing throws. In that case no message is relayed, but the
            // pending object is still cleared below.
            int index = -1;
            try {
                index = int.Parse(str_index.ToString());
            }
            catch(Exception ex) {
            }
            if(index != -1) {
                intersSrcObject.SendMessage("AdfurikunIntersAdClose", index);
            }
            // Clearing this lets the next showIntersAd call go through.
            intersSrcObject = null;
        }
    }

    /// <summary>
    /// Works like IntersAdClose but relays AdfurikunIntersAdCustomClose instead.
    /// </summary>
    public void IntersAdCustomClose(string str_index) {
        if(intersSrcObject != null) {
            int index = -1;
            try {
                index = int.Parse(str_index.ToString());
            }
            catch(Exception ex) {
            }
            if(index != -1) {
                intersSrcObject.SendMessage("AdfurikunIntersAdCustomClose", index);
            }
            intersSrcObject = null;
        }
    }

    /// <summary>
    /// IntersAdError, IntersAdMaxEnd and IntersAdSkip all relay the same
    /// AdfurikunIntersAdNotDisplayed message, so the requester cannot tell these three results
    /// apart.
    /// </summary>
    public void IntersAdError(string str_index) {
        if(intersSrcObject != null) {
            int index = -1;
            try {
                index = int.Parse(str_index.ToString());
            }
            catch(Exception ex) {
            }
            if(index != -1) {
                intersSrcObject.SendMessage("AdfurikunIntersAdNotDisplayed", index);
            }
            intersSrcObject = null;
        }
    }

    public void IntersAdMaxEnd(string str_index) {
        if(intersSrcObject != null) {
            int index = -1;
            try {
                index = int.Parse(str_index.ToString());
            }
            catch(Exception ex) {
            }
            if(index != -1) {
                intersSrcObject.SendMessage("AdfurikunIntersAdNotDisplayed", index);
            }
            intersSrcObject = null;
        }
    }

    public void IntersAdSkip(string str_index) {
        if(intersSrcObject != null) {
            int index = -1;
            try {
                index = int.Parse(str_index.ToString());
            }
            catch(Exception ex) {
            }
            if(index != -1) {
                intersSrcObject.SendMessage("AdfurikunIntersAdNotDisplayed", index);
            }
            intersSrcObject = null;
        }
    }

    /// <summary>
    /// Accepts a request only when no wall ad is pending, and stores the requester before the
    /// platform check.
    /// </summary>
    public void showWallAd(GameObject wallSrcObject) {
        if(this.wallSrcObject == null) {
            this.wallSrcObject = wallSrcObject;
            if(Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
                AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
                cls.CallStatic("showWallAd", objActivity);
            }
        }
    }

    /// <summary>
    /// Tells the requester the wall ad closed and clears the pending state so that showWallAd works
    /// again.
    /// </summary>
    public void WallAdClose() {
        if(wallSrcObject != null) {
            wallSrcObject.SendMessage("AdfurikunWallAdClose");
            wallSrcObject = null;
        }
    }

    /// <summary>
    /// Relays AdfurikunWallAdNotDisplayed to the requester and clears the pending state in the same
    /// way.
    /// </summary>
    public void WallAdError() {
        if(wallSrcObject != null) {
            wallSrcObject.SendMessage("AdfurikunWallAdNotDisplayed");
            wallSrcObject = null;
        }
    }

    /// <summary>
    /// Static, so it can be called without an instance. With no arguments, the native call receives
    /// 1 for both no and sleepsec.
    /// </summary>
    public static void doConversionReport(int no = 1, int sleepsec = 1) {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");
            cls.CallStatic("doConversionReport", objActivity, no, sleepsec);
        }
    }

    /// <summary>
    /// Returns the native result on Android and false on every other platform, the editor included.
    /// </summary>
    public static bool isReceivedRef() {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass cls = new AndroidJavaClass("jp.tjkapp.adfurikunsdk.AdfurikunController");
            AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity");

            return cls.CallStatic<bool>("isReceivedRef", objActivity);
        }
        return false;
    }
}
