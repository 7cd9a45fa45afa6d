/*
 * Applies an enemy's special skill by its data key and posts a formatted message to the dungeon
 * info window. Only the Dramos, Zombie, Lich and Vampire keys have effects, and each has its own
 * precondition. Any other key does nothing.
 */
using UnityEngine;

/// <summary>
/// 敵のスキル実行クラス
/// </summary>
public static class EnemySkillExecutor
{
    /// <summary>
    /// スキル実行
    /// </summary>
    public static void Execute(Enemy enemy)
    {
        string enemyName = SingletonExcelData<EnemyData>.Entity.GetName(enemy.Key);

        // 所持金減少
        if (enemy.Key == "Dramos" && DungeonData.HaveCoin > 0)
        {
            // FluctuateCoin's return value is made positive with Mathf.Abs and shown as the number
            // of coins lost.
            int decreaseCoinNum = Mathf.Abs(DungeonData.FluctuateCoin(-3));
            SetInfo(SingletonExcelData<TextData>.Entity.Get("DramosSkill"), enemyName, decreaseCoinNum.ToString());
        }
        // 武器劣化
        else if (enemy.Key == "Zombie" && DungeonData.EquipmentDcy > 1)
        {
            // Runs only while EquipmentDcy is above 1, and the message is set before the decrease.
            SetInfo(SingletonExcelData<TextData>.Entity.Get("ZombieSkill"), enemyName);
            DungeonData.DecreaseEquipmentDcy();
        }
        // エネミーカウント減少
        else if (enemy.Key == "Lich")
        {
            SetInfo(SingletonExcelData<TextData>.Entity.Get("LichSkill"), enemyName);
            DungeonData.DecreaseBustEnemyNum();
        }
        // 敵HP回復
        else if(enemy.Key == "Vampire")
        {
            SetInfo(SingletonExcelData<TextData>.Entity.Get("VampireSkill"), enemyName);
            // Vampire heals itself by passing 2 to ChangeCurrentHP.
            enemy.ChangeCurrentHP(2);
        }
    }

    // ポップアップするメッセージを設定
    private static void SetInfo(string format, params string[] strArray)
    {
        // The first array entry fills {0}, which is always the enemy name; Dramos also passes the
        // coin amount for {1}.
        string info = string.Format(format, strArray);
        SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(info);
    }
}
