/*
 * Fills one row of the book list with an icon and a title chosen by entry type, or with a
 * placeholder when the user has not registered the entry. Only registered story rows keep their
 * detail button; a click stores the event key in TmpData and opens the event viewer. Every other
 * row hides the button and switches its background to the plain sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookScrollParts : MonoBehaviour
{

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Image _icon;

	[SerializeField]
	private BookDetailButtonAssistant _button;

	[SerializeField]
	private Sprite _normalPartsSprite;

	public void Init(BookType bookType, string key)
	{
		bool isRegister = SingletonJsonData<UserData>.Entity.IsRegisteredBook(bookType, key);

		// An unregistered entry of any type gets the same unknown icon and masked title, so
		// nothing about it is revealed.
		if(!isRegister)
		{
            _icon.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("UnknownIcon");
            _text.text = "??????";
		}
        else if(bookType == BookType.Story)
        {
          _icon.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("EventIcon");
            _text.text = SingletonExcelData<EventData>.Entity.GetTitle(key);
        }
        else if(bookType == BookType.Artifact)
        {
            _icon.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(key);
            _text.text = SingletonExcelData<TextData>.Entity.Get(key);
        }
        else if(bookType == BookType.Equipment)
        {
        	_icon.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(key);
            _text.text = SingletonExcelData<EquipmentData>.Entity.GetName(key);
        }
        else if(bookType == BookType.Enemy)
        {
          // Enemy icons are looked up by the key plus "_Bottom_1"; for example, key "X" reads
          // sprite "X_Bottom_1".
          _icon.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite (key + "_Bottom_1");
        	_text.text = SingletonExcelData<EnemyData>.Entity.GetName(key);
        }

        if(bookType == BookType.Story && isRegister)
        {
        	_button.ClickDelegate = () =>
            {
                TmpData.Entity.EventKey = key;
                SingletonMonoBehaviour<BookEventViewr>.Instance.Show();
            };
        }
        else
        {
        	_button.gameObject.SetActive(false);
        }
    
        // This is true whenever the branch above hid the button, so the background always follows
        // the button's state.
        if(!_button.gameObject.activeSelf)
        {
        	GetComponent<Image>().sprite = _normalPartsSprite;
        }
	}
}
