/*
 * The player character, whose HP, attack and max HP come from DungeonData, the job and the
 * equipment rather than from fields. Init builds two clip sets, armed and unarmed. ChangeDirection
 * picks between them with _hasEquipment, which the OnChangeEquipment event keeps current until the
 * scene fades out. ShouldAttack turns a step into an attack on whoever plans to be on the next
 * square. After the animation, FinishedAttackAction applies kill rewards, equipment wear, curses
 * and job healing, gathers messages, and schedules _attackCallback after the work it delays.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Player : Character
{
    private string _attackedEnemyKey = string.Empty;
    private bool _hasEquipment;

	public override void Init ()
	{

        base.Init();
        // i = 0 builds the armed set and i = 1 the unarmed one; clip names join direction and
        // flag, such as "BottomTrue" and "BottomFalse".
        for (int i = 0; i < 2; i++)
        {
            bool hasEquipment = (i == 0);
            string format = hasEquipment ? "{0}_{1}_Weapon_{2}" : "{0}_{1}_NoWeapon_{2}";
            foreach (DirectionType directionType in Enum.GetValues(typeof(DirectionType)))
            {
                string directionStr = (directionType == DirectionType.Right) ? DirectionType.Left.ToString() : directionType.ToString();
                bool flip = directionType == DirectionType.Right;
                // The job key fills the first slot and {0} is passed through for frame numbers,
                // giving for example "Cleric_Left_Weapon_{0}".
                string path = string.Format(format, UserData.Entity.CurrentJobKey, directionStr, "{0}");
                _spriteAnimator.CreateClip(directionType.ToString() + hasEquipment.ToString(), path, 1, 2, flip, false, 0.1666f);
            }
        }

        _hasEquipment = !string.IsNullOrEmpty(DungeonData.EquipmentKey);
        

        ChangeDirection(DirectionType.Bottom);
        DungeonData.OnChangeEquipment += ChangeEquipment;
        // Both handlers are removed again in OnFinishedFadeOut, so these sources stop calling this
        // object after the fade.
        SceneNavigator.Instance.OnFinishedFadeOut += OnFinishedFadeOut;
        
    }

    private void ChangeEquipment(string equipmentKey)
    {
        _hasEquipment = !string.IsNullOrEmpty(equipmentKey);
        // Replaying the current direction swaps between the armed and unarmed clips without
        // turning.
        ChangeDirection(_currentDirection);
    }

    private void OnFinishedFadeOut()
    {
        DungeonData.OnChangeEquipment -= ChangeEquipment;
        SceneNavigator.Instance.OnFinishedFadeOut -= OnFinishedFadeOut;
    }

    public override void ChangeDirection(DirectionType directionType)
    {
        _currentDirection = directionType;
        _spriteAnimator.Play(directionType.ToString() + _hasEquipment.ToString());
    }

    public override bool SetNextPostionIfPossible(DirectionType directionType)
    {
        // The player turns toward the direction even when the move is then refused.
        ChangeDirection(directionType);
        return base.SetNextPostionIfPossible(directionType);
    }

    protected override void BeginAttackAction()
    {
        // Expects the target to be an Enemy; the key is kept because the target object may already
        // be destroyed when the attack ends.
        _attackedEnemyKey = (_attackTarget as Enemy).Key;

        base.BeginAttackAction();
    }

    protected override void FinishedAttackAction()
    {
        base.FinishedAttackAction();

        float delayTime = 0;
        float messageTime = 0.8f;
        List<string> infoList = new List<string>();

        // Enemy HP is clamped at 0, so 0 marks a kill; a null target also counts as one.
        bool isDead = _attackTarget == null || _attackTarget.GetCurrentHP() == 0;

        bool isAttackedDragon = _attackedEnemyKey.Contains("Dragon");

        // If attack target is dead, player get exp.
        if (isDead)
        {
            if (_attackedEnemyKey == "Borudofu")
            {
                // Killing the last boss skips every reward, message, wear step and callback below.
                return;
            }

            infoList.Add(string.Format(TextData.Entity.Get("DefeatedEnemy"), _attackTargetName));
			// Each delay step is 0.8 seconds; a kill pushes the later work back by one step.
			delayTime = messageTime;

            // Dragons grant the status reward only below floor 50; on floor 50 a dragon falls
            // through to the normal max HP message.
            if (isAttackedDragon && DungeonData.CurrentHerarchy < 50)
            {
                var message = TextData.Entity.Get("UpMaxHPAndStatus");

                if (GetMaxHP() >= GameDataFormat.PLAYER_MAX_HP || UserData.Entity.CurrentJobKey == "Ninja")
                {
                    message = TextData.Entity.Get("UpStatus");
                }

                // The parity is read before DungeonData.DeadDragon runs in the delayed callback
                // below; even shows DCY and odd shows ATK.
                infoList.Add(string.Format(message, DungeonData.DeadDragonNum % 2 == 0 ? "DCY" : "ATK"));
            }
            else if (GetMaxHP() < GameDataFormat.PLAYER_MAX_HP && UserData.Entity.CurrentJobKey != "Ninja")
            {
                // Ghost and Lich are not added to BustEnemyNum below, and GetMaxHP adds that
                // count, so they give no max HP.
                if (_attackedEnemyKey.AnyEqual(new string[] { "Ghost", "Lich" }) == false)
                {
                    infoList.Add(TextData.Entity.Get("UpMaxHP"));
                }
                else
                {
                    infoList.Add(TextData.Entity.Get("ButNotUpMaxHP"));
                }
            }


            StartCoroutine(this.DelayMethod(delayTime, () =>
            {
                if (isAttackedDragon)
                {
                    DungeonData.DeadDragon();
                }

                if (_attackedEnemyKey.AnyEqual(new string[] { "Ghost", "Lich" }) == false)
                {
                    DungeonData.IncreaseBustEnemyNum();
                }

            }));
        }


        // If player equip a equipment, calc expiry date of equipment.
        if (!string.IsNullOrEmpty(DungeonData.EquipmentKey))
        {
            // The same parity that shows the DCY reward spares the equipment one use.
            if (isDead && isAttackedDragon && DungeonData.DeadDragonNum % 2 == 0)
            {
                //Nothing to do.
            }
            else
            {
                DungeonData.DecreaseEquipmentDcy();
            }

            if (DungeonData.EquipmentDcy == 0)
            {
                if (EquipmentData.Entity.GetItemType(DungeonData.EquipmentKey) == ItemType.Weapon)
                {
                    infoList.Add(TextData.Entity.Get("BrokenWeapon"));
                }
                else
                {
                    infoList.Add(TextData.Entity.Get("BrokenScroll"));
                }

                // Removal runs at the current delay, after any kill message, and one more step is
                // then added so the callback waits for it. Example: a kill plus a break gives
                // removal at 0.8 seconds and the callback at 1.6.
                StartCoroutine(this.DelayMethod(delayTime, () =>
                {
                    DungeonData.ChangeEquipment(string.Empty);

                    SEManager.Instance.PlaySE("SE_Broken");
                }));

                delayTime += messageTime;
            }
        }



        // If player have a curse of runaway, player lose up to 3 HP.
        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.RunawayCurse))
        {
            // Always leaves at least 1 HP: 5 HP loses 3, 2 HP loses 1, and 1 HP loses 0.
            int damage = Mathf.Min(3, (GetCurrentHP() - 1));
            ApplyDamage(damage, transform.position);
            infoList.Add(string.Format(TextData.Entity.Get("CurseHP"), -damage));
        }

        if (DungeonData.IsEnabledStatueEffect(StatueEffectType.SuckingBloodCurse) && isDead)
        {
            int heal = 5;
            ChangeCurrentHP(heal);
            infoList.Add(string.Format(TextData.Entity.Get("CurseHP"), ("+" + heal)));
        }


        // If player is cleric job, player restore 2 HP every time player attacks.
        if (UserData.Entity.CurrentJobKey == "Cleric")
        {
            ChangeCurrentHP(2);
        }

        //Before __next player turn__, callback attackCallback. 
        if (delayTime == 0)
        {
            _attackCallback();
        }
        else
        {
            StartCoroutine(this.DelayMethod(delayTime, _attackCallback));
        }

        

        if (infoList.Count > 0)
        {
            // Messages appear once after 0.8 seconds whatever the total delay, trimmed with
            // Dequeue to three and joined by line breaks.
            StartCoroutine(this.DelayMethod(messageTime, () =>
            {
                while (infoList.Count > 3)
                {
                    infoList.Dequeue();
                }

                string infoText = string.Empty;
                foreach (string info in infoList)
                {
                    if (!string.IsNullOrEmpty(infoText))
                    {
                        infoText += "\n";
                    }

                    infoText += info;
                }

                DungeonInfoWindowManager.Instance.SetInfo(infoText);
            }));
        }

    }

    protected override void Die()
    {
        base.Die();
        ChangeTompstone(false);
    }

    public void ChangeTompstone(bool isImmediately)
    {
        float duration = 0.3f;

        if (isImmediately)
        {
            duration = 0.0f;
        }

        // isImmediately removes both the 0.3 second wait and the explosion and sound.
        StartCoroutine(this.DelayMethod(duration, () =>
        {
            _spriteAnimator.Stop();
            GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetSprite("Tombstone");
            GetComponent<SpriteRenderer>().flipX = false;

            if (!isImmediately)
            {
                var effect = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/ExplosionEffect"));

                effect.transform.position = this.transform.position;
                SEManager.Instance.PlaySE("SE_Die");
            }
        }));

    }

    public override void ChangeCurrentHP(int value)
    {
        // HP is stored in DungeonData, not on this object.
        DungeonData.FluctuateCurrentPlayerHP(value);
    }

    public override int GetAtk()
    {
        return SingletonExcelData<JobData>.Entity.GetAtk(SingletonJsonData<UserData>.Entity.CurrentJobKey, true)
            + SingletonExcelData<EquipmentData>.Entity.GetCurrentEquipmentAtk();
    }

    public override int GetCurrentHP()
    {
        return DungeonData.PlayerHP;
    }

    public override int GetMaxHP()
    {
        int maxHP = SingletonExcelData<JobData>.Entity.GetHP(SingletonJsonData<UserData>.Entity.CurrentJobKey);

        if (SingletonJsonData<UserData>.Entity.CurrentJobKey != "Ninja")
        {
            // Every counted kill adds 1 max HP except for Ninja, and the total is capped at
            // PLAYER_MAX_HP.
            maxHP += DungeonData.BustEnemyNum;
        }

        return Mathf.Min(maxHP, GameDataFormat.PLAYER_MAX_HP);
    }

    public bool ShouldAttack(DirectionType directionType)
    {
        MapPosition mapPosition = CurrentMapPostion;
        mapPosition.Advance(directionType);

        // Matches on planned next squares, so an enemy about to step into the square is attacked
        // and one stepping out of it is not.
        _attackTarget = MapManager.Instance.CharacterChunk.GetOthersInMapPosition(mapPosition, this);

        if (_attackTarget != null)
        {
            // Only Enemy targets are expected; the name is stored for the kill message.
            _attackTargetName = EnemyData.Entity.GetName((_attackTarget as Enemy).Key);
            _nextActionType = ActionType.Attack;

            return true;
        }

        return false;
    }
}
