/*
 * Keeps the facilities of the current map under one parent and records serializable summaries of
 * treasure boxes and statues. Add and Remove choose the summary list by the generic type argument,
 * so the compile-time type passed in decides whether a summary is kept. TreasureInfo and
 * StatueInfo are structs, so removals rebuild an equal value from the facility and remove the
 * first entry whose fields all match.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct TreasureInfo
{
    public MapPosition Position;
    public ItemType TreasureType;
    public string TreasureKey;
    public bool ExistsContent;

    public TreasureInfo(TreasureBox treasureBox)
    {
        Position = treasureBox.Postion;
        TreasureType = treasureBox.TreasureType;
        TreasureKey = treasureBox.TreasureKey;
        ExistsContent = true;
    }
}

[System.Serializable]
public struct StatueInfo
{
    public MapPosition Position;
    public StatueEffectType EffectType;
    public bool IsDevil;

    public StatueInfo(Statue statue, bool isDevil)
    {
        Position = statue.Postion;
        EffectType = statue.EffectType;
        IsDevil = isDevil;
    }
}

public class FacilityChunk : MonoBehaviour {
	private List<Facility> _facilityList = new List<Facility>();
	private List<TreasureInfo> _treasureInfoList = new List<TreasureInfo>();
	private List<StatueInfo> _statueInfoList = new List<StatueInfo>();

	public List<Facility> FacilityList{
		get{return _facilityList;}
	}
    
	public List<TreasureInfo> TreasureInfoList{
		get{return _treasureInfoList;}
	}

    public List<StatueInfo> StatueInfoList{
        get{return _statueInfoList;}
    }
    

	public Facility GetInMapPosition(MapPosition mapPosition)
	{
		foreach(var facility in _facilityList)
		{
			// The first facility on the square wins; null when no facility is there.
			if(facility.Postion == mapPosition)
			{
				return facility;
			}
		}

		return null;
	}

    public void Add<T>(T t) where T : Facility
    {
        t.transform.SetParent(transform);
        _facilityList.Add(t);

        // typeof(T) is the static type of the argument, so a TreasureBox passed as Facility adds
        // no TreasureInfo.
        if (typeof(T) == typeof(TreasureBox))
        {
            var treasureBox = t as TreasureBox;
            _treasureInfoList.Add(new TreasureInfo(treasureBox));
        } 
        else if(typeof(T) == typeof(Statue) 
                || typeof(T) == typeof(DevilStatue) 
                || typeof(T) == typeof(GoddessStatue))
        {
            var statue = t as Statue;
            // IsDevil is checked on the runtime object, so a DevilStatue passed as Statue is still
            // marked.
            _statueInfoList.Add(new StatueInfo(statue, statue is DevilStatue));
        }
    }

    public void Remove<T>(T t) where T : Facility
    {
        _facilityList.Remove(t);

        if (typeof(T) == typeof(TreasureBox))
        {
            var treasureBox = t as TreasureBox;
            var info = new TreasureInfo(treasureBox);
            // Struct equality compares every field, so this matches only an entry with the same
            // position, type, key and ExistsContent true.
            _treasureInfoList.Remove(info);

        } 
        else if (typeof(T) == typeof(Statue)
                || typeof(T) == typeof(DevilStatue)
                || typeof(T) == typeof(GoddessStatue))
        {
            var statue = t as Statue;
            var info = new StatueInfo(statue, statue is DevilStatue);
            _statueInfoList.Remove(info);
        }
    }

    public void EmptyTreasureBox(TreasureBox treasureBox)
    {
        var info = new TreasureInfo(treasureBox);
        _treasureInfoList.Remove(info);
		// A struct inside the list cannot be edited in place, so the entry is removed, changed and
		// appended, which moves it to the end.
		info.ExistsContent = false;
		_treasureInfoList.Add(info);
    }

}
