/*
 * Moves a dropped coin by its tween's offset, starting from where it now stands, and destroys it
 * when the tween finishes. The coin value is added to the dungeon total at once, not on arrival.
 */
using UnityEngine;

public class EnemyCoin : MonoBehaviour
{
    /// <summary>
    /// コインがドロップして飛んでいく様子と自滅
    /// </summary>
    public void PlayAnimation(int value)
    {
        TweenPosition tween = GetComponent<TweenPosition>();
        // The tween's from-to offset is kept but moved to start at the current position; from
        // (0,0) to (0,10) at position (5,5) becomes (5,5) to (5,15).
        tween.to = transform.localPosition + tween.to - tween.from;
        tween.from = transform.localPosition;
        EventDelegate.Set(tween.onFinished, () =>
        {
            Destroy(this.gameObject);
        });
        tween.ResetToBeginning();
        tween.PlayForward();
        DungeonData.FluctuateCoin(value);
    }
}
