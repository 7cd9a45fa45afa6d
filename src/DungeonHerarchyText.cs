/*
 * Fills this Text once at start with the current dungeon hierarchy text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonHerarchyText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Text>().text = DungeonData.CurrentHerarchyText;
    }
}
