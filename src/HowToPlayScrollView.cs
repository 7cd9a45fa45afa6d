/*
 * Fills each Text in order with How To Play event text, keyed HowToPlay1 for the first, HowToPlay2
 * for the second, and so on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HowToPlayScrollView : MonoBehaviour
{
    [SerializeField]
    private List<Text> _textList = new List<Text>();

    private void Awake()
    {
        for (int i = 0; i < _textList.Count; i++)
        {
            _textList[i].text = SingletonExcelData<EventData>.Entity.GetText("HowToPlay" + (i + 1).ToString());
        }
    }
}
