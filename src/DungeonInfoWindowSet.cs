/*
 * Spreads a multi-line message over a fixed list of DungeonInfoWindows, one line per window. Each
 * Show continues after the windows already used, until Hide resets them all.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DungeonInfoWindowをまとめたもの
/// </summary>
public class DungeonInfoWindowSet : MonoBehaviour
{
    // ウィンドウのリスト
    [SerializeField]
    private List<DungeonInfoWindow> _windowList = new List<DungeonInfoWindow>();
    // 次の出力先
    private int _nextWindoNo;

    private void Awake()
    {
        // 初期化
        foreach(DungeonInfoWindow dungeonInfoWindow in _windowList)
        {
            dungeonInfoWindow.Init(this);
            dungeonInfoWindow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 表示する
    /// </summary>
    public void Show(string info)
    {
        List<string> infoList = new List<string>(info.Split("\n"));

        // 行数が足りないときはさよなら
        while(infoList.Count + _nextWindoNo > _windowList.Count)
        {
            // With four windows and one in use, a five-line message is cut to three lines; each
            // pass removes one line.
            Debug.LogWarning("ログの改行が多すぎます！\n" + info);
            infoList.Dequeue();
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            _windowList[_nextWindoNo].Show(infoList[i]);
            _nextWindoNo++;
        }
    }

    /// <summary>
    /// やめ
    /// </summary>
    public void Hide()
    {
        foreach (var window in _windowList)
        {
            window.Hide();
        }

        // The next Show starts again from the first window.
        _nextWindoNo = 0;
    }
}
