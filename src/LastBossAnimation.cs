/*
 * Scripts the final boss's death as a chain of timed steps on this object. It plays hit flashes
 * with sound, then a four-frame vanish animation, then a coin drop. It then places artifacts at
 * the boss's map cell, and finally sets the all-clear flag and switches to the win event scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastBossAnimation : MonoBehaviour
{
    public void PlayDie()
    {
        DungeonInfoWindowManager.Instance.Hide();

        GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetSprite("Borudofu_Die_1");
        GetComponent<SpriteRenderer>().flipX  = false;

        BGMManager.Instance.StopBGM();
        SEManager.Instance.PlaySE("SE_Attack");
        // Two toggles at 1/50 second hide the sprite briefly and then restore it.
        FlashingAnimation.Begin(gameObject, 1f / 50f, 2);
        StartCoroutine(this.DelayMethod(0.7f, PlaySecondFlash));
    }

    void PlaySecondFlash()
    {
        SEManager.Instance.PlaySE("SE_Attack");
        FlashingAnimation.Begin(gameObject, 1f / 50f, 2);
        StartCoroutine(this.DelayMethod(0.13f, () => 
        {
            SEManager.Instance.PlaySE("SE_Attack");
            FlashingAnimation.Begin(gameObject, 1f / 50f, 2);
        }));

        // The delay is measured from this second flash, so it also covers the third flash
        // scheduled 0.13 seconds in.
        StartCoroutine(this.DelayMethod(1f, PlayVanish));
    }

    void PlayVanish()
    {
        SEManager.Instance.PlaySE("SE_Die_Last_Boss");

        var flipAnimation = gameObject.AddComponent<FlipAnimation>();
        // Plays frames 2 to 5 once, at 0.83 seconds each, so CreateCoin runs about 3.32 seconds
        // after Play.
        flipAnimation.Init("Vanish", "Borudofu_Die_{0}", 2, 5, false, false, 0.83f, false, CreateCoin);
        flipAnimation.Play();
    }

    void CreateCoin()
    {
        var enemyCoin = Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/EnemyCoin"));
        enemyCoin.transform.position = transform.position;
        enemyCoin.GetComponent<EnemyCoin>().PlayAnimation(EnemyData.Entity.GetHaveCoin("Borudofu"));
        SEManager.Instance.PlaySE("SE_GetCoin");

        StartCoroutine(this.DelayMethod(0.78999996f, CreateArtifact));
    }

    void CreateArtifact()
    {
        SEManager.Instance.PlaySE("SE_TrapCallMonster");
        MapManager.Instance.CreateAllArtifact(GetComponent<Character>().CurrentMapPostion);
        StartCoroutine(this.DelayMethod(2.5f, FadeOut));
    }

    void FadeOut()
    {
        UserData.Entity.SetAllClearFlag(UserData.Entity.CurrentJobKey);

        TmpData.Entity.EventKey = "Win";
        SceneNavigator.Instance.MoveScene("Event", 999, true);
    }
}
