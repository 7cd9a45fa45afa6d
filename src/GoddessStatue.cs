/*
 * A statue that picks one of four blessings at random on Init. Its prompt is read from the
 * "GooddessStatue" text key and filled with the cost. It charges nothing when the current job key
 * is "Cleric", and plays a blessing sound after the base removal step.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoddessStatue : Statue
{

    public override void Init()
    {
        base.Init();

        _effectType = ProbabilityCalclator.DetermineFromList(new List<StatueEffectType>() 
        {
            StatueEffectType.FightBlessing,
            StatueEffectType.LifeBlessing,
            StatueEffectType.PatenceBlessing,
            StatueEffectType.WarningBlessing
        });
    }

    protected override string GetMainText()
    {
        return string.Format(SingletonExcelData<TextData>.Entity.Get("GooddessStatue"), GetCost());
    }

    protected override int GetCost()
    {
        // The base cost is replaced, not reduced, so the prompt also shows 0 for this job.
        int cost = base.GetCost();
        if (SingletonJsonData<UserData>.Entity.CurrentJobKey == "Cleric")
        {
            cost = 0;
        }
        return cost;
    }

    protected override void RemoveChunk()
    {
        base.RemoveChunk();
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Blessing", 0f);
    }
}
