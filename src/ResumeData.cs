/*
 * Snapshots everything needed to reopen a game: the last scene, event key and result, and, from
 * SaveInDungeon, the map layout, the player, enemies, floor objects and the DungeonData state.
 * Unity's JsonUtility writes the [SerializeField] fields and the public tile list. The statue
 * effect table is a Dictionary, so it travels as a JSON string filled in OnBeforeSerialize and
 * read back by DungeonData.Resume. After each scene fade-in, FinishedFadeIn refreshes the scene
 * name, dungeon state, event key and result, so JsonManager.Save stores current values even
 * outside the dungeon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム再開時のデータ
/// </summary>
[Serializable]
public class ResumeData : SingletonJsonData<ResumeData>, ISerializationCallbackReceiver {
    [SerializeField] private string _lastSceneName = "Title";
    [SerializeField] private string _eventKey = string.Empty;
    /// <summary>
    /// The field initializers give the values used when no save file exists: the "Title" scene and
    /// the GameOver result.
    /// </summary>
    [SerializeField] private ResultType _resultType = ResultType.GameOver;

    /// <summary>
    /// This field is private without SerializeField, so it is never saved; it only caches the
    /// manager for SaveInDungeon.
    /// </summary>
    private MapManager _mapManager;

    [SerializeField] private MapSize _mapSize;
    [SerializeField] private MapPosition _playerPosition;
    [SerializeField] private DirectionType _playerDirection;
    [SerializeField] private List<EnemyInfo> _enemyInfoList = new List<EnemyInfo>();
    [SerializeField] private StairsState _stairsState;
    [SerializeField] private SwitchState _switchState;
    [SerializeField] private MagicGateState _magicGateState;
    [SerializeField] private List<MapPosition> _warpGatePositionList = new List<MapPosition>();
    [SerializeField] private ArtifactState _artifactState;
    [SerializeField] private DungeonDataStruct _dataStruct;
    [SerializeField] private List<TrapInfo> _trapInfoList = new List<TrapInfo>();
    [SerializeField] private List<TreasureInfo> _treasureInfoList = new List<TreasureInfo>();
    [SerializeField] private List<StatueInfo> _statueInfoList = new List<StatueInfo>();
    [SerializeField] private string _statueEffectTimeDictJson = string.Empty;

    /// <summary>
    /// Public, so JsonUtility saves it like the [SerializeField] fields.
    /// </summary>
    public List<MapTipInfo> MapTipInfoList = new List<MapTipInfo>();

    /// <summary>
    /// Hooked here too: a ResumeData made without a save file is never deserialized.
    /// </summary>
    public ResumeData() { SceneNavigator.Instance.OnFinishedFadeIn += FinishedFadeIn; }

    public string LastSceneName { get { return _lastSceneName; } }
    public string EventKey { get { return _eventKey; } }
    public ResultType ResultType { get { return _resultType; } }
    public MapSize MapSize { get { return _mapSize; } }
    public MapPosition PlayerPosition { get { return _playerPosition; } }
    public DirectionType PlayerDirection { get { return _playerDirection; } }
    public List<EnemyInfo> EnemyInfoList { get { return _enemyInfoList; } }
    public StairsState StairsState { get { return _stairsState; } }
    public SwitchState SwitchState { get { return _switchState; } }
    public MagicGateState MagicGateState { get { return _magicGateState; } }
    public List<MapPosition> WarpGatePositionList { get { return _warpGatePositionList; } }
    public ArtifactState ArtifactState { get { return _artifactState; } }
    public DungeonDataStruct DataStruct { get { return _dataStruct; } }
    public List<TrapInfo> TrapInfoList { get { return _trapInfoList; } }
    public List<TreasureInfo> TreasureInfoList { get { return _treasureInfoList; } }
    public List<StatueInfo> StatueInfoList { get { return _statueInfoList; } }
    public string StatueEffectTimeDictJson { get { return _statueEffectTimeDictJson; } }

    /// <summary>
    /// データをjsonに変換する直前の処理
    /// </summary>
    public void OnBeforeSerialize()
    {
        // Runs whenever the object is turned into JSON, so the saved table is DungeonData's table
        // at save time, not at SaveInDungeon time.
        _statueEffectTimeDictJson = SerializeUtility.Serialize(DungeonData.StatueEffectTimeDict);
    }

    /// <summary>
    /// jsonデータをクラスに変換した後の処理
    /// </summary>
    public void OnAfterDeserialize()
    {
        // Removed first, so the constructor's handler and this one are not both subscribed.
        SceneNavigator.Instance.OnFinishedFadeIn -= FinishedFadeIn;
        SceneNavigator.Instance.OnFinishedFadeIn += FinishedFadeIn; // コルーチンの中から発火されていたので直接追加
    }

    /// <summary>
    /// 初期化完了時
    /// </summary>
    private void FinishedFadeIn()
    {
        // Reads TmpData and DungeonData at this moment, so the values set before the fade-in
        // finishes are the ones that get saved.
        _lastSceneName = SceneNavigator.Instance.CurrentSceneName;
        _dataStruct = DungeonData.DataStruct;   // ClearSceneからでも再開できるように
        _eventKey = TmpData.Entity.EventKey;
        _resultType = TmpData.Entity.ResultType;
    }

    /// <summary>
    /// ダンジョン内でセーブすべきデータを格納する
    /// </summary>
    public void SaveInDungeon()
    {
        // MapManager.Instance is looked up once and kept for later saves.
        if (_mapManager == null){ _mapManager = MapManager.Instance; }

        // マップサイズ
        _mapSize = _mapManager.MapSize;
        // The tile, trap, treasure and statue lists are copied into new lists, so later adds or
        // removals in the map's lists don't change the snapshot.
        MapTipInfoList = new List<MapTipInfo>(_mapManager.MapTipChunk.InfoList);   // マップタイル

        // プレイヤーの位置
        _playerPosition = _mapManager.CharacterChunk.Player.CurrentMapPostion;                     // プレイヤーの位置
        _playerDirection = _mapManager.CharacterChunk.Player.CurrentDirection;                     // プレイヤーの向き

        // 敵の情報
        _enemyInfoList = _mapManager.CharacterChunk.GetEnemyInfoList();

        // 下り階段
        _stairsState.Position = _mapManager.RideObjectChunk.Stairs.Postion;
        _stairsState.CanSee = _mapManager.RideObjectChunk.Stairs.CanSee;

        // スイッチ
        _switchState.Exists = _mapManager.RideObjectChunk.StairsSwitch != null;
        // Position is only written when the switch exists; otherwise the previous position stays
        // while Exists is false, so readers need to check Exists first.
        if (_switchState.Exists)
        {
            _switchState.Position = _mapManager.RideObjectChunk.StairsSwitch.Postion;
            _switchState.IsPressed = _mapManager.RideObjectChunk.StairsSwitch.IsPressed;
        }

        // 魔法陣
        _magicGateState.Exists = _mapManager.RideObjectChunk.MagicGate != null;
        if (_magicGateState.Exists) { _magicGateState.Position = _mapManager.RideObjectChunk.MagicGate.Postion; }

        // ワープゲートの状態
        _warpGatePositionList = new List<MapPosition>();
        // The list is rebuilt from scratch on each save, so removed gates drop out of it.
        foreach (WarpGate w in _mapManager.RideObjectChunk.WarpGateList) { _warpGatePositionList.Add(w.Postion); }

        // 秘宝
        _artifactState.Exists = _mapManager.RideObjectChunk.Artifact != null;
        if (_artifactState.Exists) { _artifactState.Position = _mapManager.RideObjectChunk.Artifact.Postion; }

        // ダンジョンデータ
        _dataStruct = DungeonData.DataStruct;

        // その他状態
        _trapInfoList = new List<TrapInfo>(_mapManager.RideObjectChunk.TrapInfoList);
        _treasureInfoList = new List<TreasureInfo>(_mapManager.FacilityChunk.TreasureInfoList);
        _statueInfoList = new List<StatueInfo>(_mapManager.FacilityChunk.StatueInfoList);
    }
}
