/*
 * A statue that picks one of three curses at random on Init and fills its prompt text with the
 * cost. It charges nothing when the current job key is "Witch", and plays a curse sound after the
 * base removal step.
 */
using System.Collections.Generic;
using UnityEngine;

public class DevilStatue : Statue
{

    public override void Init()
    {
        base.Init();

        _effectType = ProbabilityCalclator.DetermineFromList(new List<StatueEffectType>() 
        {
            StatueEffectType.BerserkerCurse,
            StatueEffectType.RunawayCurse,
            StatueEffectType.SuckingBloodCurse
        });
    }

    protected override string GetMainText()
    {
        return string.Format(SingletonExcelData<TextData>.Entity.Get("DevilStatue"), GetCost());
    }

    protected override int GetCost()
    {
        // The base cost is replaced, not reduced, so the prompt also shows 0 for this job.
        int cost = base.GetCost();
        if (SingletonJsonData<UserData>.Entity.CurrentJobKey == "Witch")
        {
            cost = 0;
        }
        return cost;
    }

    protected override void RemoveChunk()
    {
        base.RemoveChunk();
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Curse", 0f);
    }
}
