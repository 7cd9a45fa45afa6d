/*
 * Holds the map objects a character can step onto, parents each one and tracks which cells are
 * occupied. Add also keeps direct references to the stairs, stairs switch, magic gate and
 * artifact, plus a list of warp gates and a saveable TrapInfo for each trap. When a character
 * lands on a cell, ExtractFromCharacter gathers the objects there. GetExtractionObject then hands
 * them out one at a time until it returns null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
// 罠の情報をセーブするための構造体
public struct TrapInfo
{
    public MapPosition Position;
    public string Key;

    public TrapInfo(TrapTrigger trapTrigger)
    {
        Position = trapTrigger.Postion;
        Key = trapTrigger.Key;
    }
}

public class RideObjectChunk : MonoBehaviour
{

    private Stairs _stairs;

    private StairsSwitch _stairsSwitch;

    private MagicGate _magicGate;

    private Artifact _artifact;

    private List<RideObject> _rideObjectList = new List<RideObject>();

    private List<RideObject> _extractList = new List<RideObject>();

    private List<MapPosition> _positionList = new List<MapPosition>();

    private List<WarpGate> _warpGateList = new List<WarpGate>();

    private List<TrapInfo> _trapInfoList = new List<TrapInfo>();


    public List<MapPosition> PositionList { get { return _positionList; } }

    public Stairs Stairs { get { return _stairs; } }

    public StairsSwitch StairsSwitch { get { return _stairsSwitch; } }

    public MagicGate MagicGate { get { return _magicGate; } }

    public List<WarpGate> WarpGateList { get { return _warpGateList; } }

    public Artifact Artifact { get { return _artifact; } }

    public List<TrapInfo> TrapInfoList { get { return _trapInfoList; } }


    /// <summary>
    /// A linear scan comparing each object's cell; the result is a new list and is empty when
    /// nothing stands there.
    /// </summary>
    public List<RideObject> GetListFromMapPostion(MapPosition mapPostion)
    {
        List<RideObject> searchList = new List<RideObject>();
        foreach (var target in _rideObjectList)
        {
            if (target.Postion == mapPostion)
            {
                searchList.Add(target);
            }
        }
        return searchList;
    }

    public void ExtractFromCharacter(Character character)
    {
        // Replaces any objects left over from an earlier extraction.
        _extractList = GetListFromMapPostion(character.CurrentMapPostion);
        foreach (var target in _extractList)
        {
            target.SetTarget(character);
        }
    }

    public RideObject GetExtractionObject()
    {
        if (_extractList.Count == 0)
        {
            return null;
        }
        // リストから1つ抜き出す
        RideObject resultRideObject = _extractList[_extractList.Count - 1];
        // The last element is taken, so objects come out in the reverse of their order in the
        // object list.
        _extractList.Remove(resultRideObject);
        return resultRideObject;
    }

    //----------//
    public void Add<T>(T t) where T : RideObject
    {
        // The type checks below use the compile-time T, not the runtime type, so a Stairs passed
        // as a RideObject is listed but not stored in the stairs field.
        t.transform.SetParent(transform);
        _rideObjectList.Add(t);
        // Postion must be set before Add, since the occupied-cell list records it here.
        if (!_positionList.Contains(t.Postion))
        {
            _positionList.Add(t.Postion);
        }

        if (typeof(T) == typeof(Stairs))
        {
            _stairs = t as Stairs;
        }
        else if (typeof(T) == typeof(StairsSwitch))
        {
            _stairsSwitch = t as StairsSwitch;
        }
        else if (typeof(T) == typeof(MagicGate))
        {
            _magicGate = t as MagicGate;
        }
        else if (typeof(T) == typeof(WarpGate))
        {
            _warpGateList.Add(t as WarpGate);
        }
        else if (typeof(T) == typeof(Artifact))
        {
            _artifact = t as Artifact;
        }
        else if (typeof(T) == typeof(TrapTrigger))
        {
            TrapTrigger trapTrigger = t as TrapTrigger;
            _trapInfoList.Add(new TrapInfo(trapTrigger));
        }
    }

    //----------//
    public void Remove<T>(T t) where T : RideObject
    {
        // Only the trap entry is reversed here; the single-object fields and the warp gate list
        // keep their values.
        _rideObjectList.Remove(t);
        // The cell's entry goes only when no other object still stands on it.
        if (GetListFromMapPostion(t.Postion).Count == 0)
        {
            _positionList.Remove(t.Postion);
        }

        if (typeof(T) == typeof(TrapTrigger))
        {
            TrapTrigger trapTrigger = t as TrapTrigger;
            // A new TrapInfo matches the stored one because struct equality compares the cell and
            // key. This requires both to be unchanged since Add.
            _trapInfoList.Remove(new TrapInfo(trapTrigger));
        }
    }
}
