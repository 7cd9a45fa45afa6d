/*
 * Plays a needle trap that destroys itself after its frames. It applies the effect three frames in
 * and calls back three frames after the animation ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrapNeedleAnimation : TrapAnimation
{
    public override void Play(System.Action applyEffect, System.Action callback)
    {
        base.Play(applyEffect, callback);

        var flipAnimation = GetComponent<FlipAnimation>();
        flipAnimation.PlayAndDestory();

        //animationに合わせて待つ関数の実行
        var applyAttackEffectTime = flipAnimation.FrameInterval * 3f;
        // With 5 sprites at 0.1 seconds, the effect lands at 0.3, the object is destroyed near 0.5
        // and the callback runs at 0.8. The waits run on TurnManager, so they outlive this object.
        var callBackTime = flipAnimation.FrameInterval * (flipAnimation.SpriteNum + 3);
        TurnManager.Instance.StartCoroutine(TurnManager.Instance.DelayMethod(applyAttackEffectTime, () =>
        {
            _applyEffect();
            SEManager.Instance.PlaySE("SE_Attack");
            CameraController.Instance.Shake(new Vector2(0.02f,0), 0.6f);
        }));

        TurnManager.Instance.StartCoroutine(TurnManager.Instance.DelayMethod(callBackTime , () =>
        {
            _callback();
        }));
    }
}
