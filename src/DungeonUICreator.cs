/*
 * Spawns a damage number prefab under this object, places it at the screen point of a world
 * position as seen by the main camera, and plays it with the damage value.
 */
using UnityEngine;

/// <summary>
/// ダンジョンシーンのUIの生成を行います。
/// </summary>
public class DungeonUICreator : SingletonMonoBehaviour<DungeonUICreator>
{

    private Vector2 WorldToScreenPoint(Vector3 worldPoint)
    {
       return RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);
    }

    private void SetPostion(GameObject target, Vector3 worldPoint)
    {
        // Parenting with worldPositionStays false keeps the prefab's local layout before the
        // screen point is written as its position.
        target.transform.SetParent(transform,false);
        target.transform.position = WorldToScreenPoint(worldPoint);
    }

    public void CreateDamageLabel(int damage, Vector3 targetPosition)
    {
        GameObject ui = Instantiate(Resources.Load("Prefabs/UI/DamageText")) as GameObject;
        SetPostion(ui, targetPosition);
        ui.GetComponent<DamageText>().Play(damage);
    }
}
