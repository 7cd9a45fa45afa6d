/*
 * Shows a hand, weapon or scroll mark for the item type of the current equipment key, using
 * sprites looked up once in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmetMark : DungeonEquipmentRelatedUI
{
    UnityEngine.UI.Image _image;

    Dictionary<ItemType,Sprite> _markDict = new Dictionary<ItemType, Sprite>();

    private void Awake()
    {
        _image = GetComponent<UnityEngine.UI.Image>();
        _markDict[ItemType.None] = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("HandMark");
        _markDict[ItemType.Weapon] = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("WeaponMark");
        _markDict[ItemType.Scroll] = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("ScrollMark");
    }

    protected override void UpdateUI(string equipmentKey)
    {
        // Only the None, Weapon and Scroll types have entries, so any other type from GetItemType
        // throws KeyNotFoundException here.
        _image.sprite = _markDict[SingletonExcelData<EquipmentData>.Entity.GetItemType(equipmentKey)];
    }
}
