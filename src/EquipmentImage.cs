/*
 * Shows the sprite for the current equipment key, and hides the image when the key is null or
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentImage : DungeonEquipmentRelatedUI
{

    Image _image;

    /// <summary>
    /// The Image is fetched in Awake, before the base Start makes the first UpdateUI call.
    /// </summary>
    private void Awake()
    {
        _image = GetComponent<Image>();
    }

    protected override void UpdateUI(string equipmentKey)
    {
        if(string.IsNullOrEmpty(equipmentKey))
        {
            _image.enabled = false;
            return;
        }

        _image.enabled = true;
        _image.sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite(equipmentKey);
    }
}
