/*
 * Summons enemies near the player, registers each one and spawns an explosion at its cell. It then
 * calls back after 1.5 times the length of the explosion animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrapCallMonsterAnimation : TrapAnimation
{
    public override void Play(System.Action applyEffect, System.Action callback)
    {
        base.Play(applyEffect, callback);
        SEManager.Instance.PlaySE(AudioName.SE_TRAP_CALL_MONSTER);

        // The trap value is text and must parse as an integer.
        var callMonsterNum = int.Parse(TrapData.Entity.GetEffectValue("CallMonster"));
        var callDistance = 3;
        var enemyList = CharacterCreator.CreateEnemysNearPlayer(callMonsterNum,callDistance); 

        applyEffect();

        var animationDuration = 0f;
        foreach (var enemy in enemyList)
        {
            MapManager.Instance.CharacterChunk.AddEnemy(enemy);
            var explosionEffect = Instantiate(Resources.Load<GameObject>(ResourcesFilePath.PREFAB_EXPLOSION_EFFECT));
            explosionEffect.transform.position = enemy.CurrentMapPostion.ToWorldPoistion();
            // Each pass overwrites this, so the last explosion sets the wait. With no enemies the
            // wait is zero.
            animationDuration = explosionEffect.GetComponent<FlipAnimation>().Duration;
        }

        TurnManager.Instance.StartCoroutine(this.DelayMethod(animationDuration * 1.5f, _callback));
    }
}
