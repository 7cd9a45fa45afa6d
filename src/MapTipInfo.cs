/*
 * Captures one map tile: its grid position from its world position, its sprite name, and whether
 * it sits in the Wall sorting layer.
 */
using UnityEngine;


[System.Serializable]
public struct MapTipInfo
{
	public MapPosition Position;
	public string SpriteName;
	public bool IsWall;

    public MapTipInfo(GameObject target)
    {
        Position = MapPosition.WorldPoistionToMapPosition(target.transform.position);
        // Needs target to have a SpriteRenderer with a sprite assigned.
        SpriteName = target.GetComponent<SpriteRenderer>().sprite.name;
		IsWall = target.GetComponent<SpriteRenderer> ().sortingLayerName == "Wall";
    }
}
