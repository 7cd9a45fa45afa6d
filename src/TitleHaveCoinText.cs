/*
 * Sets the Text once at start to the saved coin count, padded to five digits, for example 350
 * becomes 00350.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleHaveCoinText : MonoBehaviour
{
    void Start()
    {
        // コンポーネント取得
        var text = GetComponent<Text>();

        // 所持コインのセット
        var haveCoin = SingletonJsonData<UserData>.Entity.HaveCoin;

        // 設定
        text.text = haveCoin.ToString("D5");
    }
}
