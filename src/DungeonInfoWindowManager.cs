/*
 * Shows short dungeon messages in one of three window sets built from a prefab, and hides them
 * after four seconds. SetInfo hides any visible set, moves to the next set in turn, brings it to
 * the front and shows the text. AddInfo shows new text in the visible set instead, or starts a new
 * one if none is showing. Update counts down the shared timer and hides the current set when it
 * runs out.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ダンジョンシーンのUIの生成を行います。
/// </summary>
public class DungeonInfoWindowManager : SingletonMonoBehaviour<DungeonInfoWindowManager>
{
    private const int WINDOW_SET_NUM = 3;
    /// <summary>
    /// メッセージウィンドウが下がるまでの時間
    /// </summary>
    private const float DOWN_LIMIT = 4f;
    private List<DungeonInfoWindowSet> _windowSetList = new List<DungeonInfoWindowSet>();
    private int _currentWindowSetNo = 0;
    
    /// <summary>
    /// Seconds left before the current set hides; zero or less means no set is counting down.
    /// </summary>
    private float _donwLimit;

    protected override void Init()
    {
        base.Init();
        for (int i = 0; i < WINDOW_SET_NUM; i++)
        {
            GameObject ui = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/UI/DungeonInfoWindowSet"));
            ui.transform.SetParent(transform);
            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = Vector3.zero;
            _windowSetList.Add(ui.GetComponent<DungeonInfoWindowSet>());
        }
    }
    
    private void Update()
    {
        if(_donwLimit <=0)
        {
            return;
        }
        _donwLimit -= Time.deltaTime;
        if(_donwLimit >0)
        {
            return;
        }
        Hide();
    }

    public void SetInfo(string info)
    {
        if(_donwLimit >0)
        {
            Hide();
        }
        // Starting from 0, the first message uses set 1, then 2, then 0, so each message opens a
        // different set from the one just hidden.
        _currentWindowSetNo++;
        if(_currentWindowSetNo == _windowSetList.Count)
        {
            _currentWindowSetNo = 0;
        }
        // Being the last sibling draws this set above the other two.
        _windowSetList[_currentWindowSetNo].transform.SetAsLastSibling();
        _windowSetList[_currentWindowSetNo].Show(info);
        _donwLimit = DOWN_LIMIT;
    }

    public void AddInfo(string info)
    {
        // Exactly zero is the start value and is what Hide sets, so before the first message or
        // after a timeout a new set is opened instead.
        if(_donwLimit ==0)
        {
            SetInfo(info);
            return;
        }
        _windowSetList[_currentWindowSetNo].Show(info);
        // Each added message restarts the four-second timer.
        _donwLimit = DOWN_LIMIT;
    }

    public void Hide()
    {
        _donwLimit = 0;

        _windowSetList[_currentWindowSetNo].Hide();
    }
}
