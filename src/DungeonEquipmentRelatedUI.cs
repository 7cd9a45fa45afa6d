/*
 * Base for dungeon UI that redraws on equipment changes: Start subscribes UpdateUI to the
 * equipment event and draws once with the current key. It unsubscribes from both events when the
 * scene navigator's fade-out finishes.
 */
using UnityEngine;
using UnityEngine.UI;


public class DungeonEquipmentRelatedUI : MonoBehaviour
{
    private void Start()
    { 
        DungeonData.OnChangeEquipment += UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
        UpdateUI(DungeonData.EquipmentKey);
    }

    private void OnFinishedFadeOut()
    {
        DungeonData.OnChangeEquipment -= UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }

    protected virtual void UpdateUI(string equipmentKey)
    {
    }
}
