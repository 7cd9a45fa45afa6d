/*
 * Shows the current job's attack, with at least one digit, and the equipped weapon's attack,
 * zero-padded to two digits, redrawn on each dungeon equipment change.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonAtkText : DungeonEquipmentRelatedUI
{
    [SerializeField]
    private Text _weaponAtkText;
    [SerializeField]
    private Text _jobAtkText;

    protected override void UpdateUI(string equipmentKey)
    {
        _jobAtkText.text = SingletonExcelData<JobData>.Entity.GetAtk(SingletonJsonData< UserData>.Entity.CurrentJobKey,true).ToString("D1");
        _weaponAtkText.text = SingletonExcelData<EquipmentData>.Entity.GetCurrentEquipmentAtk().ToString("D2");
    }
}
