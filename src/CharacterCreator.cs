/*
 * Fills a CharacterChunk with the player and the enemies for a floor. When the map is being
 * regenerated, Create rebuilds the player and every enemy from the saved resume data. Otherwise it
 * places a new player at a random movable cell and spawns the dragon, the last boss and
 * level-driven counts of plain enemies, ghosts and liches. Every enemy comes from the same Enemy
 * prefab and gets its type through SetKey or Init. CreateEnemysNearPlayer reads the player from
 * MapManager's chunk, so that player must already exist, and it returns its enemies without adding
 * them to any chunk.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CharacterCreator
{
    /// <summary>
    /// キャラクタの作成
    /// </summary>
    /// <param name="chunk"> 追加するチャンク </param>
    public static void Create(CharacterChunk chunk)
    {
        // プレイヤーの追加
        chunk.AddPlayer(CreatePlayer());

        // 再生成中か
        if (TmpData.Entity.IsRegeneratingMap)
        {
            // On regeneration each saved entry restores its key, HP, direction and position. The
            // dragon and last-boss branches are skipped here, so any boss on the floor comes back
            // only through this list.
            var enemyInfoList = SingletonJsonData<ResumeData>.Entity.EnemyInfoList;
            foreach (var enemyInfo in enemyInfoList)
            {
                var enemy = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();
                enemy.SetKey(enemyInfo.Key, enemyInfo.HP, enemyInfo.Direction);
                enemy.CurrentMapPostion = enemyInfo.Position;

                chunk.AddEnemy(enemy);
            }
        }
        else
        {
            // ドラゴンフロアで
            if (SingletonMonoBehaviour<MapManager>.Instance.IsDragonHerarchy && !DungeonData.IsDeadDragon)
            {
                // The dragon is only created while DungeonData says it is not dead, so a slain
                // dragon is not spawned again on a fresh generation of that floor.
                chunk.AddEnemy(CreateDragon());
            }

            // ラストフロアの場合
            if (SingletonMonoBehaviour<MapManager>.Instance.IsLastBossHerarchy)
            {
                // Unlike the dragon, the last boss has no defeat check here.
                chunk.AddEnemy(CreateLastBoss());
            }

            // 追加するぶんを作成（敵）
            var enemyNum = SingletonExcelData<LevelData>.Entity.GetEnemyNum();
            // Each count comes from LevelData, and a count of zero or less skips its loop. Plain
            // enemies pass no key, so CreateEnemy sets them up with Init; ghosts and liches pass a
            // fixed key.
            for (int i = 0; i < enemyNum; i++)
            {
                chunk.AddEnemy(CreateEnemy());
            }

            // 追加するぶんを作成（ゴースト）
            var ghostNum = SingletonExcelData<LevelData>.Entity.GetGhostNum();
            for (int i = 0; i < ghostNum; i++)
            {
                chunk.AddEnemy(CreateEnemy("Ghost"));
            }

            // 追加するぶんを作成（リッチ）
            var lichNum = SingletonExcelData<LevelData>.Entity.GetLichNum();
            for (int i = 0; i < lichNum; i++)
            {
                chunk.AddEnemy(CreateEnemy("Lich"));
            }
        }
    }

    /// <summary>
    /// プレイヤーの作成
    /// </summary>
    /// <returns> プレイヤー </returns>
    private static Player CreatePlayer()
    {
        // なりたて魔法使いスプライトの生成
        var player = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Player")).GetComponent<Player>();
        player.Init();

        // 再生成中なら
        if (TmpData.Entity.IsRegeneratingMap)
        {
            // A resumed player gets back its saved position and facing. A new player starts at a
            // random movable cell facing Bottom.
            player.CurrentMapPostion = SingletonJsonData<ResumeData>.Entity.PlayerPosition;
            player.ChangeDirection(SingletonJsonData<ResumeData>.Entity.PlayerDirection);
        }
        else
        {
            // ランダムな移動可能位置に設定
            player.CurrentMapPostion = MapPostionCalculator.GetRandomMovablePosition();

            // 向きを設定
            player.ChangeDirection(DirectionType.Bottom);
        }

        return player;
    }

    /// <summary>
    /// ヴァンパイアバットの作成
    /// </summary>
    /// <param name="chunk"> 追加するチャンク </param>
    /// <param name="targetPosition"> コウモリになる人の座標 </param>
    public static void CreateVampireBat(CharacterChunk chunk, MapPosition targetPosition)
    {
        // ターゲットポジションから近い座標を取得
        var positionList = MapPostionCalculator.GetNearPositionList(targetPosition, 3);

        // 3匹作成
        for (int i = 0; i < 3; i++)
        {
            // Indexing positionList[0..2] relies on GetNearPositionList returning at least three
            // positions.
            var enemy = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();

            // コウモリにする
            enemy.SetKey("Bat", -1, EnumUtility.GetRandom<DirectionType>());

            // ポジション登録
            enemy.CurrentMapPostion = positionList[i];

            // The explosion effect is placed at each bat's world position and is not added to the
            // chunk.
            var effect = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effect/ExplosionEffect"));
            effect.transform.position = enemy.CurrentMapPostion.ToWorldPoistion();

            // 追加
            chunk.AddEnemy(enemy);
        }
    }

    /// <summary>
    /// プレイヤーの周囲に敵を生成する
    /// </summary>
    /// <param name="num"> 敵の数 </param>
    /// <param name="range"> 半径 </param>
    public static List<Enemy> CreateEnemysNearPlayer(int num, int range)
    {
        // プレイヤーの座標
        var playerPosition = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player.CurrentMapPostion;

        // 敵の座標を取得
        var positionList = MapPostionCalculator.GetRandomNearPositionList(playerPosition, num, range);

        var enemyList = new List<Enemy>();

        // One enemy is made per returned position, so the list's length follows positionList
        // rather than num. The random position CreateEnemy assigns is then replaced by the
        // near-player one.
        foreach (var position in positionList)
        {
            var enemy = CreateEnemy();
            enemy.CurrentMapPostion = position;

            enemyList.Add(enemy);
        }

        return enemyList;
    }

    /// <summary>
    /// 敵の作成
    /// </summary>
    /// <param name="key"> キー </param>
    /// <returns> 敵 </returns>
    private static Enemy CreateEnemy(string key = "")
    {
        var enemy = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();

        // キーが設定されていない場合
        if (string.IsNullOrEmpty(key))
        {
            enemy.Init();
        }
        else
        {
            enemy.SetKey(key, -1, EnumUtility.GetRandom<DirectionType>());
        }

        // ランダムな移動可能位置に設定
        enemy.CurrentMapPostion = MapPostionCalculator.GetRandomMovablePosition();

        return enemy;
    }

    /// <summary>
    /// ドラゴンの作成
    /// </summary>
    /// <returns> ドラゴン </returns>
    private static Enemy CreateDragon()
    {
        var dragon = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();

        // The key is built from the floor number, for example floor 5 gives "Dragon5".
        dragon.SetKey($"Dragon{DungeonData.CurrentHerarchy}", -1, EnumUtility.GetRandom<DirectionType>());

        // ランダムな移動可能位置に設定
        dragon.CurrentMapPostion = MapPostionCalculator.GetRandomPositionForAwayPlayer();

        return dragon;
    }

    /// <summary>
    /// ラストボスの作成
    /// </summary>
    /// <returns> ラストボス </returns>
    private static Enemy CreateLastBoss()
    {
        var lastBoss = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();

        lastBoss.SetKey("Borudofu", -1, EnumUtility.GetRandom<DirectionType>());

        // ランダムな移動可能位置に設定
        lastBoss.CurrentMapPostion = MapPostionCalculator.GetRandomPositionForAwayPlayer();

        return lastBoss;
    }
}
