/*
 * Performs an enemy's ranged attack by spawning a throw-weapon prefab at the enemy's map cell. The
 * weapon is given the target position, the direction between the two cells and an action. That
 * action applies damage from the attacker's position, then after 0.3 seconds runs the caller's
 * callback and disables the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrowStraightAttackAction : MonoBehaviour
{
    public void Play(Character target, int damage, System.Action callBack)
    {
        enabled = true;

        // The attacker must carry an Enemy component.
        var enemy = GetComponent<Enemy>();
        var throwWeapon = Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/EnemyThrowWeapon"));
        var postion = enemy.CurrentMapPostion;
        throwWeapon.transform.position = postion.ToWorldPoistion();

        System.Action action = () =>
        {
            target.ApplyDamage(damage, transform.position);

            StartCoroutine(this.DelayMethod(0.3f, () =>
            {
                if(callBack != null)
                {
                    callBack();
                }

                enabled = false;
            }));
        };

        var targetPostion = target.transform.position;
        var direction = postion.GetDirection(target.CurrentMapPostion);
        throwWeapon.GetComponent<EnemyThrowWeapon>().Play(enemy.Key, targetPostion, direction, action);
    }

    public static void Begin(GameObject attacker, Character target, int damage, System.Action callBack)
    {
        var action = attacker.GetComponent<ThrowStraightAttackAction>();
        if (action == null)
        {
            action = attacker.AddComponent<ThrowStraightAttackAction>();
        }
        action.Play(target, damage, callBack);
    }
}
