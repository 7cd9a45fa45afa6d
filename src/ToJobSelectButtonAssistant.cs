/*
 * Job select button that shows the current job's sprite and lowers it while pressed, then goes to
 * the JobSelect scene on click.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToJobSelectButtonAssistant : ChangeImageButtonAssistant
{
    [SerializeField]
    GameObject _jobImage;

    private void Start()
    {
        // ジョブ
        var job = SingletonJsonData<UserData>.Entity.CurrentJobKey;

        // 画像取得
        _jobImage.GetComponent<Image>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite($"{job}_Bottom_NoWeapon_1");

        OnPressDown += () =>
        {
            // Only an interactable press lowers the image to -4, but every release sets it to 4,
            // so it rests at 4 after any release.
            if (Interactable)
            {
                _jobImage.transform.SetLocalPositionY(-4);
            }
        };

        OnPressUp += () =>
        {
            _jobImage.transform.SetLocalPositionY(4);
        };
    }

    protected override void Click()
    {
        // Base呼出
        base.Click();

        // ジョブ選択シーンへ
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("JobSelect");
    }
}
