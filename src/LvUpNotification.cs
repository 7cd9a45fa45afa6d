/*
 * Shows itself only when the player's coins cover a positive level-up cost for the current job,
 * checked once in Awake.
 */
using UnityEngine;

public class LvUpNotification : MonoBehaviour
{
    void Awake()
    {
        var cost = SingletonExcelData<JobData>.Entity.GetLvUpCost(SingletonJsonData<UserData>.Entity.CurrentJobKey);

        var isActive = SingletonJsonData<UserData>.Entity.HaveCoin >= cost && cost > 0;

        gameObject.SetActive(isActive);
    }
}
