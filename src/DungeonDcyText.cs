/*
 * Splits the dungeon's equipment Dcy value into a job part and a weapon part and shows each. It
 * redraws on every Dcy change until the scene navigator's fade-out finishes, then unsubscribes
 * from both events.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonDcyText : MonoBehaviour
{
    [SerializeField]
    private Text _weaponDcyText;
    [SerializeField]
    private Text _jobDcyText;

    void Awake()
    {
        _jobDcyText.text = "0";
    }
    
    private void Start()
    {
        DungeonData.OnChangeEquipmentDcy += UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
        UpdateUI(DungeonData.EquipmentDcy);
    }

    private void OnFinishedFadeOut()
    {
        DungeonData.OnChangeEquipmentDcy -= UpdateUI;
        SingletonMonoBehaviour<SceneNavigator>.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }
    private void UpdateUI(int dcy)
    {
        var jobAdDcy = 0;
        if(SingletonJsonData<UserData>.Entity.CurrentJobKey == "Ninja")
        {
            jobAdDcy += JobData.NINJA_DCY;
        }
        // The job part is the Ninja bonus, if the current job is Ninja, plus the dragon value.
        jobAdDcy += DungeonData.DragonDcy;


        // The job part is capped by the total and the weapon part gets the rest, never below zero:
        // a job part of 3 with a total of 5 shows 3 and 05.
        _jobDcyText.text = Mathf.Min(jobAdDcy,dcy).ToString("D1");
        _weaponDcyText.text = Mathf.Max(0,dcy - jobAdDcy).ToString("D2");
    }
}
