/*
 * Builds the scrolling text of one event from EventData. Each line is plain text, an image line
 * marked with '#', or a button line marked with '['. Image and button lines are blanked in the
 * text but keep their line, so each placed object sits at that line's height of 64.25 units per
 * line. The single button's click action depends on the current event key and leads to the
 * Dungeon, Event or GameClear scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// サマリーのスクロールビュー
/// </summary>
public class EventScrollView : VerticalScrollView
{
    [SerializeField]
    private Text _mainText;

    [SerializeField]
    private EventButtonAssistant _button;

    // イベント画像リスト
    private List<GameObject> _eventImageList = new List<GameObject>();

    /// <summary>
    /// 初期化時処理
    /// </summary>
    public void Init(float addPosY = 0)
    {
        // The button stays hidden unless a '[' line turns it back on.
        _button.gameObject.SetActive(false);

        _mainText.text = SingletonExcelData<EventData>.Entity.GetText(TmpData.Entity.EventKey);

        // イベントフレームを設置
        int lineCount = _mainText.text.Split("\n").Length;
        // Content height is 70 per line, so a ten-line event with no offset is 700 tall.
        SetContentSize(lineCount * 70f - addPosY);
        ResetPosition(-108f + addPosY);
        _mainText.text = ConvertText(_mainText.text);
    }

    /// <summary>
    /// 変換する
    /// </summary>
    private string ConvertText(string text)
    {
        // もし,存在してた場合は削除
        foreach (var image in _eventImageList)
        {
            // Images from a previous Init are destroyed, so a rebuild does not stack copies.
            Destroy(image);
        }
        _eventImageList = new List<GameObject>();

        string[] strs = text.Split("\n");
        string resValue = string.Empty;
        for (int i = 0; i < strs.Length; i++)
        {
            if (i != 0)
            {
                resValue += "\n";
            }
            resValue += ConvertTextByLine(strs[i], i);
        }
        return resValue;
    }

    /// <summary>
    /// 一行ごとに解析する
    /// </summary>
    private string ConvertTextByLine(string text, int lineNo)
    {
        // For example, the line at index 3 is placed at y = -192.75.
        float posY = lineNo * -64.25f;

        // 画像表示タイプの場合
        if (text.Contains("#"))
        {
            // '#' is checked first, so a line with both markers becomes an image; every '#' is
            // removed to form the sprite name.
            CreateImage(text.Replace("#", string.Empty), posY);
            return string.Empty;
        }

        // ボタンを出力する場合
        if (text.Contains("["))
        {
            var value = text.Replace("[", string.Empty);
            value = value.Replace("]", string.Empty);
            SetButton(value, posY);
            return string.Empty;
        }

        return text;
    }

    /// <summary>
    /// 画像を出力する
    /// </summary>
    private void CreateImage(string ImageName, float posY)
    {
        Image imageInstance = Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Sprite/EventImage")).GetComponent<Image>();
        RectTransform rectTransform = imageInstance.GetComponent<RectTransform>();

        imageInstance.transform.SetParent(_content.transform);
        imageInstance.transform.localScale = Vector3.one;
        imageInstance.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(ImageName);
        imageInstance.SetNativeSize();
        // Scaled to four times the sprite's native size.
        rectTransform.sizeDelta = rectTransform.sizeDelta * 4.0f;

        rectTransform.anchoredPosition = new Vector2(0f, posY);
        _eventImageList.Add(imageInstance.gameObject);
    }

    /// <summary>
    /// ダンジョンに入るボタンを出す
    /// </summary>
    private void SetButton(string text, float posY)
    {
        // There is only one button, so with several '[' lines it ends up at the last one.
        _button.gameObject.SetActive(true);
        _button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, posY);
        _button.Text.text = text;

        // Keys other than these four leave ClickDelegate as it was.
        if (TmpData.Entity.EventKey == "AskedKing" || TmpData.Entity.EventKey == "MadKing")
        {
            _button.ClickDelegate = () =>
            {
                // ダンジョンのページを登録
                SingletonJsonData<UserData>.Entity.RegisterBook(BookType.Enemy, "Dungeon");

                // AskedKing starts the dungeon with DungeonData.Reset(false), while MadKing calls
                // IncreaseHerarchy; both then load the Dungeon scene.
                if (TmpData.Entity.EventKey == "AskedKing")
                {
                    DungeonData.Reset(false);
                    // 一部のSEが早く聞こえるから、子の値の半分くらい待つ
                    StartCoroutine(this.DelayMethod(0.06f, () =>
                    {
                        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_DownStairs");
                    }));
                }
                else if (TmpData.Entity.EventKey == "MadKing")
                {
                    DungeonData.IncreaseHerarchy();
                }
                SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Dungeon", 999);
            };
        }
        else if (TmpData.Entity.EventKey == "Win")
        {
            _button.ClickDelegate = () =>
            {
                // Win leads to the "And" event by reloading the Event scene with the new key.
                TmpData.Entity.EventKey = "And";
                SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Event", 999);
            };
        }
        else if (TmpData.Entity.EventKey == "And")
        {
            _button.ClickDelegate = () =>
            {
                // And ends the game with a GameClear result.
                TmpData.Entity.ResultType = ResultType.GameClear;
                SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("GameClear", 999);
            };
        }
    }
}
