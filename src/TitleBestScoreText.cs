/*
 * Sets the Text once at start to the saved best score, padded to four digits, for example 42
 * becomes 0042.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleBestScoreText : MonoBehaviour
{
	void Start ()
    {
        // コンポーネント取得
        var text = GetComponent<Text>();

        // ベストポイントのセット
        var bestScore = SingletonJsonData<UserData>.Entity.BestScore;

        // 設定
        text.text = bestScore.ToString("D4");
    }
}
