/*
 * Persists progress across runs: best score, coins, per-job levels, artifacts, all-clear jobs and
 * book entries. SaveResult moves the result of a finished run in from DungeonData. Levels live in
 * a Dictionary that JsonUtility cannot write, so OnBeforeSerialize and OnAfterDeserialize carry
 * them through the _lvDictJson string. Artifact and book entries are stored as flat string lists
 * whose items join two keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ユーザー情報
/// </summary>
[Serializable]
public class UserData : SingletonJsonData<UserData>, ISerializationCallbackReceiver {
    // 階層スコア
    [SerializeField] private int _bestScore;

    // コイン
    [SerializeField] private int _haveCoin;

    // 上級者向け設定
    public bool IsVariableColorMode;
    public bool IsColorMode;

    // これまでに踏破した称号のシリーズ
    [SerializeField] private List<string> _allClearJobList = new List<string>();

    // 図鑑データ
    [SerializeField] private List<string> _bookDataList = new List<string>();

    /// <summary>
    /// Both events start with empty handlers, so they can be raised with no subscribers.
    /// </summary>
    public event Action<int> OnFluctuateHaveCoin = delegate { };
    public event Action<int> OnIncreaseLv = delegate { };

    /// <summary>
    /// 現在の職業
    /// </summary>
    public string CurrentJobKey = "SwordMan";

    /// <summary>
    /// 職業のレベルのデータ
    /// </summary>
    private Dictionary<string, int> _lvDict = new Dictionary<string, int>();
    /// <summary>
    /// Only this string is saved; _lvDict is rebuilt from it after loading.
    /// </summary>
    [SerializeField] private string _lvDictJson = string.Empty;

    /// <summary>
    /// 取得した秘宝のデータ
    /// </summary>
    [SerializeField] private List<string> _artifactList = new List<string>();


    // ------------------------ プロパティ ------------------------

    public int BestScore { get { return _bestScore; } }
    public int HaveCoin { get { return _haveCoin; } }
    public Dictionary<string, int> LvDict { get { return _lvDict; } }


    // ------------------------ Jsonデータ()変換処理 ------------------------

    /// <summary>
    /// データをJson化する前に行う処理
    /// </summary>
    public void OnBeforeSerialize()
    {
        _lvDictJson = SerializeUtility.Serialize(_lvDict);
    }

    /// <summary>
    /// Json化したデータをクラスに戻した後に行う処理
    /// </summary>
    public void OnAfterDeserialize()
    {
        _lvDict = SerializeUtility.Deserialize<Dictionary<string, int>>(_lvDictJson);
    }


    // ------------------------ ユーザーデータ操作 ------------------------

    /// <summary>
    /// ゲーム結果を保存する
    /// </summary>
    public void SaveResult()
    {
        // The run's coin total is the score: it is reported, kept as the best score if higher, and
        // added to the stored coins.
        int score = DungeonData.HaveCoin;

        // ランキングサーバーにスコアを報告する
        RankingManager.Instance.ReportScore(ExternalServiceConfig.RankingType.HighScore, score);

        _bestScore = Mathf.Max(_bestScore, score);
        FluctuateCoin(DungeonData.HaveCoin);
    }

    /// <summary>
    /// 所持金を変動させる
    /// </summary>
    public void FluctuateCoin(int value)
    {
        // For example, 99990 coins plus 50 stops at 99999.
        _haveCoin = Mathf.Clamp(_haveCoin + value, 0, GameDataFormat.HAVE_COIN_MAX);  // 0から99999の間に抑える
        OnFluctuateHaveCoin(_haveCoin);
    }

    /// <summary>
    /// 指定した職のレベルを取得する
    /// </summary>
    public int GetLv(string jobKey)
    {
        if (!_lvDict.ContainsKey(jobKey))
        {
            // A job seen for the first time is stored at level 1 for SwordMan and at 0 for any
            // other job.
            _lvDict[jobKey] = jobKey == "SwordMan" ? 1 : 0;
        }

        // Reads cap at 99 even if a larger value was saved.
        return Mathf.Min(LvDict[jobKey], 99);    // 現在のレベルを返す。最高値は定める
    }

    /// <summary>
    /// レベルを上げる
    /// </summary>
    public void IncreaseLv(string jobKey)
    {
        int lv = GetLv(jobKey) + 1;    // レベルを+1する
        // At 99 the level stays 99, yet OnIncreaseLv still fires with 99.
        _lvDict[jobKey] = Mathf.Min(lv, 99);    // 最高値は定めておく
        OnIncreaseLv(_lvDict[jobKey]);
    }

    /// <summary>
    /// 指定した職のレベルをリセットする
    /// </summary>
    public void ResetLv(string jobKey)
    {
        // Every job resets to 1 here, including jobs whose first-read default is 0.
        _lvDict[jobKey] = 1;  // レベルを1に変更する
        OnIncreaseLv(_lvDict[jobKey]);  // イベントは発火させる

        foreach(string artifactKey in GameDataFormat.ARTIFACT_KEY_LIST)
        {
            // Removes this job's entry for each of the five artifact keys; List.Remove skips
            // entries that are not present.
            _artifactList.Remove(GetArtifactSaveKey(jobKey, artifactKey));  // 秘宝も削除する
        }
    }

    /// <summary>
    /// 保存対象の秘宝のキーを取得する
    /// </summary>
    private string GetArtifactSaveKey(string jobKey, string artifactKey)
    {
        // "SwordMan" with "Artifact10" gives "SwordManArtifact10", so each job keeps its own
        // artifacts.
        return jobKey + artifactKey;
    }
    
    /// <summary>
    /// 秘宝を所持している
    /// </summary>
    public bool HasArtifact(string jobKey, string artifactKey)
    {
        return _artifactList.Contains(GetArtifactSaveKey(jobKey, artifactKey));
    }

    /// <summary>
    /// 秘宝を保存する
    /// </summary>
    public void SaveArtifact(string jobKey, string artifactKey)
    {
        _artifactList.AddToNotDuplicate(GetArtifactSaveKey(jobKey, artifactKey));
    }

    /// <summary>
    /// 伝説ドラゴンを討伐済か
    /// </summary>
    public bool IsAllClear(string jobKey)
    {
        return _allClearJobList.Contains(jobKey);
    }

    /// <summary>
    /// 討伐フラグを設定する
    /// </summary>
    public void SetAllClearFlag(string jobKey)
    {
        _allClearJobList.AddToNotDuplicate(jobKey);
    }
    
    /// <summary>
    /// 図鑑の保存対象のキーを取得する
    /// </summary>
    private string GetBookKey(BookType bookType, string key)
    {
        // Works like the artifact keys: the enum name is prefixed to the key, so the same key can
        // be registered under each book type separately.
        return bookType.ToString() + key;
    }

    /// <summary>
    /// 指定した図鑑に登録済か
    /// </summary>
    public bool IsRegisteredBook(BookType bookType, string key)
    {
        return _bookDataList.Contains(GetBookKey(bookType, key));
    }

    /// <summary>
    /// 新しく図鑑に登録する
    /// </summary>
    public void RegisterBook(BookType bookType, string key)
    {
        // Checked first so that a key is listed only once per book.
        if (!IsRegisteredBook(bookType, key))
        {
            _bookDataList.Add(GetBookKey(bookType, key));
        }
    }
}
