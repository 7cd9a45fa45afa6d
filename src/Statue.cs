/*
 * Base for statues that sell a blessing or curse for coins. Execute shows a yes/no prompt with the
 * subclass's text; Yes waits for the window to close and then runs InvokeEffect. If coins are
 * short, InvokeEffect reports it and returns control. Otherwise it charges the cost, records the
 * effect, removes the statue and, half a second later, returns control and reports the effect with
 * its floor value. Subclasses pick the effect in Init and adjust the text, cost and removal.
 */
using System.Collections.Generic;
using UnityEngine;

public class Statue : Facility
{
    protected StatueEffectType _effectType;

    public StatueEffectType EffectType { get { return _effectType; } }

    public void SetEffectType(StatueEffectType effectType)
    {
        _effectType = effectType;
    }

    protected virtual string GetMainText()
    {
        return string.Empty;
    }

    protected virtual void InvokeEffect()
    {
        //コインが足りなかったら
        if (DungeonData.HaveCoin < GetCost())
        {
            // Under the base rule, 0 coins still cost 1, so the statue cannot be used without
            // coins unless a subclass returns 0.
            SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(SingletonExcelData<TextData>.Entity.Get("NotEnoughCoin"));
            _callback.Invoke();
            return;
        }

        //コインを払う
        DungeonData.FluctuateCoin(-GetCost());

        //効果発動
        DungeonData.SetStatueEffect(_effectType);

        // Removal and its flash start at once; the callback and message wait half a second.
        RemoveChunk();

        StartCoroutine(this.DelayMethod(0.5f, () =>
        {
            // Control returns before the effect message is shown.
            _callback.Invoke();
            string blessingOrCurseText = SingletonExcelData<TextData>.Entity.Get("BlessingOrCurse");
            blessingOrCurseText = string.Format(blessingOrCurseText, SingletonExcelData<StatueData>.Entity.GetFloorNum(_effectType), SingletonExcelData<StatueData>.Entity.GetInfo(_effectType));
            SingletonMonoBehaviour<DungeonInfoWindowManager>.Instance.SetInfo(blessingOrCurseText);
        }));
    }

    /// <summary>
    /// Ten percent of held coins, rounded, at least 1: 24 coins cost 2, and 0 coins cost 1, which
    /// then fails the check.
    /// </summary>
    protected virtual int GetCost()
    {
        int cost = Mathf.RoundToInt(DungeonData.HaveCoin * GameDataFormat.STATURE_COST_RATE);
        return Mathf.Max(cost, 1);
    }

    protected virtual void RemoveChunk()
    {
        SingletonMonoBehaviour<MapManager>.Instance.FacilityChunk.Remove(this);
        FlashingAnimation.Begin(gameObject, 0.02f, 7);
    }

    public override void Execute(System.Action callback)
    {
        base.Execute(callback);
        System.Action yesDecision = () =>
        {
            StartCoroutine(this.DelayMethod(GameDataFormat.CLOSE_WINDOW_TIME, InvokeEffect));
        };
        // Each button's action is combined with Hide, so both buttons close the window. No returns
        // control at once, while Yes waits CLOSE_WINDOW_TIME before the effect.
        SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Show(
            GetMainText(),
            SingletonExcelData<TextData>.Entity.Get("YES"),
            yesDecision + SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide,
            SingletonExcelData<TextData>.Entity.Get("NO"),
            callback + SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide
        );
    }
}
