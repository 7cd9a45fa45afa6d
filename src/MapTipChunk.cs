/*
 * Parents map tile objects and indexes them by the map cell their world position falls in, also
 * recording a MapTipInfo for each added tile. A cell counts as a wall when any of its tiles
 * renders on the "Wall" sorting layer. That rule drives the movable-cell list, the single-cell
 * wall check and the corner test. MovablePositionList reflects added tiles only after
 * UpdateMovablePositionList runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapTipChunk : MonoBehaviour
{

    private Dictionary<MapPosition, List<GameObject>> _mapTipListDict = new Dictionary<MapPosition, List<GameObject>>();

    private List<MapPosition> _movablePositionList = new List<MapPosition>();

    private List<MapTipInfo> _infoList = new List<MapTipInfo>();

    public List<MapPosition> MovablePositionList { get { return _movablePositionList; } }

    public List<MapTipInfo> InfoList { get { return _infoList; } }

    /// <summary>
    /// Lookups create an empty list for an unseen cell, so querying any cell also adds it to the
    /// dictionary.
    /// </summary>
    private void UpdateDictIfneeded(MapPosition mapPostion)
    {
        if (!_mapTipListDict.ContainsKey(mapPostion))
        {
            _mapTipListDict[mapPostion] = new List<GameObject>();
        }
    }

    public List<GameObject> Get(MapPosition mapPostion)
    {
        UpdateDictIfneeded(mapPostion);
        return _mapTipListDict[mapPostion];
    }

    //----------//
    // タイル追加
    public void Add(GameObject target)
    {
        // The cell comes from the tile's current world position, so a tile must be placed before
        // it is added.
        MapPosition mapPostion = MapPosition.WorldPoistionToMapPosition(target.transform.position);
        UpdateDictIfneeded(mapPostion);
        _mapTipListDict[mapPostion].Add(target);
        target.transform.SetParent(transform);

        _infoList.Add(new MapTipInfo(target));
    }

    public void Add(List<GameObject> targetList)
    {
        foreach (var target in targetList)
        {
            Add(target);
        }
    }

    //----------//
    // 移動可能マップの更新
    public void UpdateMovablePositionList()
    {
        // Rebuilds from scratch. A cell with an empty list, such as one only ever looked up, has
        // no wall and is therefore listed as movable.
        _movablePositionList = new List<MapPosition>();
        foreach (var element in _mapTipListDict)
        {
            bool existWall = false;
            foreach (var target in element.Value)
            {
                if (target.GetComponent<SpriteRenderer>().sortingLayerName == "Wall")
                {
                    existWall = true;
                }
            }
            if (existWall == false)
            {
                _movablePositionList.Add(element.Key);
            }
        }
    }

    //----------//
    // 指定したマップ上に壁があるか
    public bool ExistsWallInMapPosition(MapPosition mapPosition)
    {
        foreach (var target in Get(mapPosition))
        {
            if (target.GetComponent<SpriteRenderer>().sortingLayerName == "Wall")
            {
                return true;
            }
        }
        return false;
    }

    //----------//
    // 角に位置しているか
    public bool IsCorner(MapPosition mapPosition)
    {
        int adjoinWallNum = 0;
        for (int i = 0; i < EnumUtility.GetTypeNum<DirectionType>(); ++i)
        {
            DirectionType targetDirection = EnumUtility.NoToType<DirectionType>(i);
            MapPosition targetMapPosition = mapPosition;
            targetMapPosition.Advance(targetDirection);
            // A missing neighbour gets an empty entry here, which a later
            // UpdateMovablePositionList counts as movable.
            UpdateDictIfneeded(targetMapPosition);
            foreach (var target in _mapTipListDict[targetMapPosition])
            {
                if (target.GetComponent<SpriteRenderer>().sortingLayerName == "Wall")
                {
                    ++adjoinWallNum;
                    // Stops at the first wall tile so that a neighbour with several wall tiles
                    // counts once.
                    break;
                }
            }
        }
        // Only exactly three walled neighbours make a corner; two, or more than three, do not.
        return (adjoinWallNum == 3);
    }
}
