/*
 * Shows the title for the current event key and picks which scroll view to show. The How To Play
 * view is used when the key contains "HowToPlay"; otherwise the event view is shown and rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 表示するスクロールビューを切り替える
/// </summary>
public class EventScrollSwitcher : SingletonMonoBehaviour<EventScrollSwitcher>
{
    [SerializeField]
    private EventScrollView _eventScrollView;
    [SerializeField]
    private GameObject _howToPlayScrollView;
    [SerializeField]
    private Text _text;

    protected override void Init()
    {
        base.Init();
        Switch();
    }

    /// <summary>
    /// タイトルの表示切り替え
    /// </summary>
    public void Switch()
    {
        // Each visit also registers this event in the story book.
        SingletonJsonData<UserData>.Entity.RegisterBook(BookType.Story, TmpData.Entity.EventKey);

        _text.text = SingletonExcelData<EventData>.Entity.GetTitle(TmpData.Entity.EventKey);

        // How To Playの場合
        _howToPlayScrollView.SetActive(TmpData.Entity.EventKey.Contains("HowToPlay"));

        _eventScrollView.gameObject.SetActive(!_howToPlayScrollView.activeSelf);
        if (_eventScrollView.gameObject.activeSelf)
        {
            _eventScrollView.Init();
        }
    }
}
