/*
 * Keeps the player and enemies of the current map under one parent object and answers queries
 * about them. Adding a character reparents it and rebuilds PositionList from current positions,
 * with the player first. Occupancy checks use each character's planned next square, not its
 * current one, so a character stepping away frees its square. EnemyInfo turns an enemy into a
 * serializable snapshot of its position, facing, key and HP.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct EnemyInfo
{
	public MapPosition Position;
	public DirectionType Direction;
	public string Key;
	public int HP;

	public EnemyInfo(Enemy enemy)
	{
		Position = enemy.CurrentMapPostion;
		Direction = enemy.CurrentDirection;
		Key = enemy.Key;
		HP = enemy.CurrentHP;
	}
}

public class CharacterChunk : MonoBehaviour {
    private Player _player;
    private List<Enemy> _enemyList = new List<Enemy>();
    private List<MapPosition> _positionList = new List<MapPosition>();

    public Player Player
    {
        get { return _player; }
	}

    public List<Enemy> EnemyList
    {
        get { return _enemyList; }
    }

    public List<MapPosition> PositionList
    {
        get { return _positionList; }
    }

    public bool IsExistingDragon
    {
        get
        {
            // True when any enemy key contains "Dragon", so every dragon variant counts.
            foreach(var enemy in _enemyList)
            {
                if (enemy.Key.Contains("Dragon"))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsExistingLastBoss
    {
        get { return GetLastBoss() != null; }
    }

	public void AddPlayer(Player player)
	{
        _player = player;

        // Add characatr as chunk children
        player.transform.SetParent(transform);
        UpdateCharacterPositionList();
    }

    public void AddEnemy(Enemy enemy)
    {
        _enemyList.Add(enemy);

        // Add characatr as chunk children
        enemy.transform.SetParent(transform);
        UpdateCharacterPositionList();
    }

    public void UpdateCharacterPositionList()
    {
        // Rebuilt from scratch each time; only AddPlayer and AddEnemy call it, so after
        // RemoveEnemy the list changes only at the next add.
        _positionList = new List<MapPosition>();
        if (_player != null)
        {
            _positionList.Add(_player.CurrentMapPostion);
        }

        foreach (var enemy in _enemyList)
        {
            _positionList.Add(enemy.CurrentMapPostion);
        }
    }

    public Character GetOthersInMapPosition(MapPosition mapPosition, Character target)
    {
        // Expects a player to be set. The player is checked before enemies, and target itself is
        // skipped so a character never finds itself. Example: an enemy planning to Move onto (3,4)
        // is returned for (3,4) while it still stands on its old square.
        if(target != _player && _player.NextMapPostion == mapPosition)
        {
            return _player;
        }

        foreach(var enemy in _enemyList)
        {
            if (target != enemy && enemy.NextMapPostion == mapPosition)
            {
                return enemy;
            }
        }

        return null;
    }

	public List<EnemyInfo> GetEnemyInfoList()
	{
		// A fresh list of struct snapshots; later changes to the enemies do not alter it.
		List<EnemyInfo> infoList = new List<EnemyInfo> ();

		foreach(Enemy enemy in EnemyList)
		{
			infoList.Add (new EnemyInfo(enemy));
		}
		return infoList;
	}


	public Character GetLastBoss()
	{
        foreach (var enemy in _enemyList)
		{
			// The last boss is the enemy keyed "Borudofu"; the result is null once it is gone.
			if (enemy.Key == "Borudofu")
			{
				return enemy;
			}
		}

		return null;
	}

    public void RemoveEnemy(Enemy enemy)
    {
        _enemyList.Remove(enemy);
    }
}
