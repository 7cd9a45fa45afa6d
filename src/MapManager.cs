/*
 * Builds a dungeon floor on initialisation and gives other code its four object layers and its
 * size. Init finds the layers among its children, takes the size from resume data when a saved
 * floor is being rebuilt or from the level sheet otherwise, then runs the creators in order:
 * tiles, facilities, characters, floor objects. It then clears the rebuild flag and saves the new
 * floor. The Create methods let play add objects at a given position.
 */
using UnityEngine;

/// <summary>
/// ダンジョンのフロアを管理する
/// </summary>
public class MapManager : SingletonMonoBehaviour<MapManager>
{
    private CharacterChunk _characterChunk;
    private RideObjectChunk _rideObjectChunk;
    private FacilityChunk _facilityChunk;
    private MapTipChunk _mapTipChunk;
    private MapSize _mapSize;

    public CharacterChunk CharacterChunk { get { return _characterChunk; } }
    public RideObjectChunk RideObjectChunk { get { return _rideObjectChunk; } }
    public FacilityChunk FacilityChunk { get { return _facilityChunk; } }
    public MapTipChunk MapTipChunk { get { return _mapTipChunk; } }
    public MapSize MapSize { get { return _mapSize; } }

    /// <summary>
    /// ドラゴンのいる階層（10階ごと）
    /// </summary>
    public bool IsDragonHerarchy { get { return DungeonData.CurrentHerarchy % 10 == 0; } }

    /// <summary>
    /// ラストボスの階層（50階の魔法陣の先）
    /// </summary>
    public bool IsLastBossHerarchy { get { return DungeonData.CurrentHerarchy > 50; } }

    /// <summary>
    /// フロアの見た目の種類
    /// </summary>
    public MapType CurrentMapType
    {
        get
        {
            // The last-boss check comes first, so floors above 50 that are multiples of 10, such
            // as 60, still get the last-boss look.
            if (IsLastBossHerarchy) { return MapType.Borudofu; }
            // A dragon floor overrides the area look; other floors cycle, e.g. area 5 gives (5 -
            // 1) % 3 = 1, the second MapType.
            if (IsDragonHerarchy) { return MapType.Dragon; }
            // エリア番号（1から）の順に3種類の見た目をくり返す
            return EnumUtility.NoToType<MapType>((SingletonExcelData<LevelData>.Entity.GetCurrentNum(LevelDataKeyNo.AREA_NO) - 1) % 3);
        }
    }

    /// <summary>
    /// フロアを作る（再開中ならセーブしたフロアを作り直す）
    /// </summary>
    protected override void Init()
    {
        base.Init();

        _characterChunk = GetComponentInChildren<CharacterChunk>();
        _rideObjectChunk = GetComponentInChildren<RideObjectChunk>();
        _facilityChunk = GetComponentInChildren<FacilityChunk>();
        _mapTipChunk = GetComponentInChildren<MapTipChunk>();

        // While set, the size comes from the saved resume data so the rebuilt floor has the saved
        // dimensions.
        if (TmpData.Entity.IsRegeneratingMap)
        {
            _mapSize = SingletonJsonData<ResumeData>.Entity.MapSize;
        }
        else
        {
            // 正方形のマップ
            int size = SingletonExcelData<LevelData>.Entity.GetCurrentNum(LevelDataKeyNo.MAP_SIZE);
            _mapSize = new MapSize { Width = size, Height = size };
        }

        // 角の数は置く施設の数だけ必要
        MapCreator.Create(_mapTipChunk, _mapSize, FacilityCreator.FacilityNum);
        // 施設を先に置く（キャラクターや床のオブジェクトに角を取られないように）
        FacilityCreator.Create(_facilityChunk);
        CharacterCreator.Create(_characterChunk);
        RideObjectCreator.Create(_rideObjectChunk);

        // 作り直しは一度だけ（次のフロアは新しく作る）
        TmpData.Entity.IsRegeneratingMap = false;

        // できたフロアをセーブしておく
        SingletonJsonData<ResumeData>.Entity.SaveInDungeon();
    }

    /// <summary>
    /// These wrappers hand the stored layer to the creator, so callers need only a position.
    /// </summary>
    public void CreateAllArtifact(MapPosition mapPosition)
    {
        RideObjectCreator.CreateAllArtifact(_rideObjectChunk, mapPosition);
    }

    public void CreateArtifact(MapPosition mapPosition)
    {
        RideObjectCreator.CreateArtifact(_rideObjectChunk, mapPosition);
    }

    public void CreateMagicGate(MapPosition mapPosition)
    {
        RideObjectCreator.CreateMagicGate(_rideObjectChunk, mapPosition);
    }

    public void CreateVampireBat(MapPosition mapPosition)
    {
        CharacterCreator.CreateVampireBat(_characterChunk, mapPosition);
    }
}
