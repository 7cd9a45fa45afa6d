/*
 * Drops a rock by tweening it from its start position. When the tween finishes, it plays a
 * self-destroying impact animation, applies the effect, shakes the camera and calls back three
 * frame intervals after the animation ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrapRockfallAnimation : TrapAnimation
{
    public override void Play(System.Action applyEffect, System.Action callback)
    {
        base.Play(applyEffect, callback);

        var tween = GetComponent<TweenPosition>();
        transform.localPosition = tween.from;

        // Set replaces any earlier finish handler, so replaying the trap does not stack handlers.
        EventDelegate.Set(tween.onFinished, () =>
        {
            var flipAnimation = GetComponent<FlipAnimation>();
            flipAnimation.PlayAndDestory();
            _applyEffect();
            CameraController.Instance.Shake(new Vector2(0, 0.02f), 0.6f);
            SEManager.Instance.PlaySE("SE_TrapRockfall");

            var callBackTime = flipAnimation.FrameInterval * (flipAnimation.SpriteNum + 3);
            TurnManager.Instance.StartCoroutine(TurnManager.Instance.DelayMethod(callBackTime, () =>
            {
                _callback();
            }));
        });

        tween.enabled = true;
        tween.PlayForward();
    }
}
