/*
 * Fills six labels from text data on wake, each from one fixed key. Every serialized Text must be
 * assigned, because Awake writes to each one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChargingTextSettter : MonoBehaviour {

	[SerializeField]
	private Text _thanksText;

	[SerializeField]
	private Text _charginInfoText;

    [SerializeField]
    private Text _changeColorInfoText;

	[SerializeField]
	private Text _melsavelAppText;

	[SerializeField]
	private Text _calrarelAppText;

    [SerializeField]
    private Text _restoreText;

	void Awake ()
	{
		_thanksText.text          = SingletonExcelData<TextData>.Entity.Get("ThanksDownload");
		_charginInfoText.text     = SingletonExcelData<TextData>.Entity.Get("CharginInfo");
        _changeColorInfoText.text = SingletonExcelData<TextData>.Entity.Get("ChangeColorInfo");
		_melsavelAppText.text     = SingletonExcelData<TextData>.Entity.Get ("MelsavelApp");
		_calrarelAppText.text          = SingletonExcelData<TextData>.Entity.Get("CalrarelApp");
        _restoreText.text         = SingletonExcelData<TextData>.Entity.Get ("RestoreButton");
	}
}
