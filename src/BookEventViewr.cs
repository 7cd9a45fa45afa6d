using UnityEngine;

/// <summary>
/// 図鑑で選んだイベントを表示するビューア
/// </summary>
public class BookEventViewr : SingletonMonoBehaviour<BookEventViewr>
{
    /// <summary>
    /// The same event view as the Event scene's, kept inactive until a story row is picked.
    /// </summary>
    [SerializeField]
    private EventScrollSwitcher _eventScrollSwitcher;

    public bool IsOpend
    {
        get
        {
            return _eventScrollSwitcher.gameObject.activeSelf;
        }
    }

    /// <summary>
    /// Shows the event whose key BookScrollParts stored in TmpData.EventKey.
    /// </summary>
    public void Show()
    {
        _eventScrollSwitcher.gameObject.SetActive(true);
        _eventScrollSwitcher.Switch();
    }

    public void Hide()
    {
        _eventScrollSwitcher.gameObject.SetActive(false);
    }
}
