/*
 * An enemy configured by key. SetKey builds its directional animations, places it in a sorting
 * layer, and reads attack, HP, move type, attack type and range from EnemyData. Each turn
 * DetermineNextAction asks EnemyAcitonDeterminer for the next action. An attack always targets the
 * player; when the animation ends, the turn continues while the player has HP and otherwise passes
 * to TurnManager.DeadPlayer. Golem and Skeleton can guard. Death records the enemy and, after a
 * short delay, plays effects and may leave a coin, gate, artifact or bat before the object is
 * destroyed.
 */
using UnityEngine;
using System;

public class Enemy : Character
{

    [SerializeField]
    private int _maxHP = 1;
    [SerializeField]
    private int _currentHP = 1;
    [SerializeField]
    private int _atk = 1;

    private EnemyMoveType _moveType;
    private AttackType _attackType;

    private string _key = "Ghost";
	private int _attackRange = 1;

    public int CurrentHP
    {
        get { return _currentHP; }
    }

    public string Key
    {
        get { return _key; }
    }
 
    public bool IsDragon
    {
        get { return _key.Contains("Dragon"); }
    }

    public EnemyMoveType MoveType
    {
        get { return _moveType; }
    }

    public AttackType AttackType
    {
        get { return _attackType; }
    }

	public int AttackRange
	{
		get { return _attackRange; }
	}
    
	public override void Init ()
	{
        _key = LevelData.Entity.GetEnemyKeyAtRandom();
        // Passing -1 for HP asks SetKey to start the enemy at full HP.
        SetKey(_key, -1, EnumUtility.GetRandom<DirectionType>());
	}

    public void SetKey(string key, int currentHP, DirectionType initialDirectionType)
    {
        // base.Init adds the SpriteAnimator used below, so it must run first.
        base.Init();

        _key = key;
        _currentHP = currentHP;

        // Set renderer 
        if (_key.AnyEqual(new string[] { "Ghost", "Lich" }) == false)
        {
            GetComponent<SpriteRenderer>().sortingLayerName = "Player";
        }
        else
        {
            GetComponent<SpriteRenderer>().sortingLayerName = "FrontWall";
        }
        
        string enemyName = _key;
        // All dragon keys share the one "Dragon" sprite set.
        if (IsDragon)
        {
            enemyName = "Dragon";
        }

        foreach (DirectionType directionType in Enum.GetValues(typeof(DirectionType)))
        {
            // Example: key "Golem" facing Bottom gives "Golem_Bottom_{0}", with {0} left for
            // CreateClip to fill.
            string path = enemyName + "_" + directionType.ToString() + "_{0}";
            bool flipAnimation = false;

            // Create reversed animation instead of Right Dirrection
            if(directionType == DirectionType.Right)
            {
                // Right reuses the Left frames flipped, so no Right sprites are needed.
                path = enemyName + "_" + DirectionType.Left.ToString() + "_{0}";
                flipAnimation = true;
            }
            _spriteAnimator.CreateClip(directionType.ToString(), path, 1, 2, flipAnimation, false, 0.1666f);
        }

        _spriteAnimator.Play(initialDirectionType.ToString());

        ChangeDirection(initialDirectionType);

        var data = SingletonExcelData<EnemyData>.Entity.GetItemData(_key);

        _atk = int.Parse(data.DataList[EnemyDataKeyNo.ATK]);
        _maxHP = int.Parse(data.DataList[EnemyDataKeyNo.HP]);
        // The earlier assignment of currentHP is overwritten here; -1 is replaced by the max HP
        // from the data.
        _currentHP = currentHP == -1 ? _maxHP : currentHP;

        _moveType = EnemyData.Entity.GetMoveType(_key);
        _attackType = EnemyData.Entity.GetAttackType(_key);
		_attackRange = EnemyData.Entity.GetAttackRange(_key);
    }

    public override void ChangeCurrentHP(int value)
    {
        // Example: 3 HP taking 5 damage clamps to 0, and healing cannot go past _maxHP.
        _currentHP = Mathf.Clamp(_currentHP + value, 0, _maxHP);
    }

    public override int GetAtk()
    {
        return _atk;
    }

    public override int GetCurrentHP()
    {
        return _currentHP;
    }

    public override int GetMaxHP()
    {
        return _maxHP;
    }

    protected override void BeginAttackAction()
    {
        int damage = GetAtk();
        AttackType attackType = _attackType;

        // The last boss hits an adjacent target directly with full ATK; from farther away it keeps
        // its data attack type but deals only 1.
        if (_key == "Borudofu")
        {
            if (CurrentMapPostion.GetDistance(_attackTarget.CurrentMapPostion) == 1)
            {
                attackType = AttackType.Direct;
            }
            else
            {
                damage = 1;
            }
        }

        if (attackType == AttackType.Direct)
        {
            DirectAttackAction.Begin(this.gameObject, _attackTarget, damage, FinishedAttackAction);
        }
        else if(attackType == AttackType.ThrowStraight)
        {
            ThrowStraightAttackAction.Begin(this.gameObject, _attackTarget, damage, FinishedAttackAction);
        }
    }

    protected override void FinishedAttackAction()
    {
        base.FinishedAttackAction();
        // The player's HP decides the outcome. If the player is alive, the enemy's skill runs and
        // _attackCallback continues the turn. If the player is dead, this enemy's name is stored
        // as the killer and TurnManager.DeadPlayer takes over without a callback.
        if (SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.GetCurrentHP() > 0)
        {
            EnemySkillExecutor.Execute(this);
            _attackCallback();
        }
        else
        {
            DungeonData.EnemyNameOfBustPlayer = EnemyData.Entity.GetName(_key);
            TurnManager.Instance.DeadPlayer();
        }

    }

    protected override bool DetermineGuard()
    {
        if(_key == "Golem" || _key == "Skeleton")
        {
            // Rerolled with a 20 percent chance on every attack against these keys; other keys
            // keep _isGuard false.
            _isGuard = ProbabilityCalclator.DetectFromPercent(20);
        }

        return _isGuard;
    }

    public override void ApplyDamage(int damage, Vector3 attackerPostion)
    {
        if (_isGuard)
        {
            // A guard turns the damage into 0, but base.ApplyDamage still shows the 0 label and
            // shakes.
            damage = 0;
            string infoText = string.Format(TextData.Entity.Get("Guard"), EnemyData.Entity.GetName(_key));
            DungeonInfoWindowManager.Instance.SetInfo(infoText);
        }

        base.ApplyDamage(damage, attackerPostion);
    }

    protected override void Die()
    {
        base.Die();

		if (_key.Contains ("Dragon")) {
			// All dragons share one book entry.
			UserData.Entity.RegisterBook (BookType.Enemy, "Dragon");
		} else {
			UserData.Entity.RegisterBook (BookType.Enemy, _key);
		}

		// Removed from the chunk and set to Wait at once, so it neither blocks squares nor acts
		// while the delayed effects play.
		MapManager.Instance.CharacterChunk.RemoveEnemy (this);
		_nextActionType = ActionType.Wait;


		StartCoroutine(this.DelayMethod( 0.4f ,()=>{

			// The last boss keeps its object and hands its death to LastBossAnimation instead of
			// exploding.
			if(_key == "Borudofu")
			{
				_spriteAnimator.Stop();
				var animation = this.gameObject.AddComponent<LastBossAnimation>();
				animation.PlayDie();
				return;
				
			}

            var effect = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/ExplosionEffect"));
            effect.transform.position = this.transform.position;


            var enemyCoin = Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/EnemyCoin"));
            enemyCoin.transform.position = this.transform.position;
			enemyCoin.GetComponent<EnemyCoin> ().PlayAnimation (EnemyData.Entity.GetHaveCoin (_key));

            SEManager.Instance.PlaySE("SE_GetCoin");

            if(_key.Contains("Dragon"))
			{
				BGMSwitcher.Instance.RestoreDungeonBGM();
                
				// A dragon on floor 50 leaves a magic gate; on other floors it leaves an artifact.
				if(DungeonData.CurrentHerarchy == 50)
				{
					MapManager.Instance.CreateMagicGate(CurrentMapPostion);
				}
				else
				{
					MapManager.Instance.CreateArtifact(CurrentMapPostion);
				}
			}
			else if (_key == "Vampire")
			{
				MapManager.Instance.CreateVampireBat(CurrentMapPostion);
			}

			Destroy(this.gameObject);

		}));
    }

    public void DetermineNextAction()
    {
        ResetNextAction();

        _nextActionType = EnemyAcitonDeterminer.DetermineNextAction(this);

        if (_nextActionType == ActionType.Attack)
        {
            _attackTarget = MapManager.Instance.CharacterChunk.Player;
            // Faces the square the player is about to occupy, not the one the player stands on
            // now.
            ChangeDirection(CurrentMapPostion.GetDirection(_attackTarget.NextMapPostion));
        }
    }
}
