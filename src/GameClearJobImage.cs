/*
 * Picks the game-clear character sprite from the current job key plus a suffix, which depends on
 * whether an equipment key is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ゲームクリアシーンの職業画像
/// </summary>
public class GameClearJobImage : MonoBehaviour
{
    private void Awake()
    {
        // 画像の設定
        string spriteText = SingletonJsonData<UserData>.Entity.CurrentJobKey;
        if (string.IsNullOrEmpty(DungeonData.EquipmentKey))
        {
            spriteText += "_Bottom_NoWeapon_1";
        }
        else
        {
            spriteText += "_Bottom_Weapon_1";
        }
        GetComponent<Image>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(spriteText);
    }
}
