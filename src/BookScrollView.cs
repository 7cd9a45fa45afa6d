/*
 * Builds the whole book list once on wake, one row per entry, in a fixed order: the how-to-play
 * story, the other stories, artifacts, equipment and then enemies. Each row is stacked below the
 * one before it and counted in _partsNum. That count then sets the height of the scrolling
 * content.
 */
using UnityEngine;
using System.Collections.Generic;

public class BookScrollView : VerticalScrollView {

	private int _partsNum = 0;

	void Awake()
	{
		CreateParts(BookType.Story, "HowToPlay");
		List<string> storyKeyList = SingletonExcelData<EventData>.Entity.ExtractList(EventDataKeyNo.KEY);
		foreach (string key in storyKeyList)
		{
            // Keys containing "HowToPlay" are skipped because that entry was already added as the
            // first row.
            if (key.Contains("HowToPlay"))
			{
				continue;
			}
			CreateParts(BookType.Story, key);
		}
        

        foreach(string key in GameDataFormat.ARTIFACT_KEY_LIST)
        {
            CreateParts(BookType.Artifact, key);
        }

        List<string> equipmentKeyList = SingletonExcelData<EquipmentData>.Entity.ExtractList(EquipmentDataKeyNo.KEY);
        foreach(string key in equipmentKeyList)
        {
        	CreateParts (BookType.Equipment, key);
        }

        List<string> enemyKeyList = SingletonExcelData<EnemyData>.Entity.ExtractList(EnemyDataKeyNo.KEY);
		foreach (string key in enemyKeyList)
		{
			// Every key containing "Dragon" collapses into one "Dragon" row, which is added when
			// "Dragon10" comes up.
			if(key.Contains("Dragon"))
			{
				if(key == "Dragon10")
				{
					CreateParts(BookType.Enemy, "Dragon");
				}
				continue;
			}
			CreateParts(BookType.Enemy, key);
		}

        // The content height is 100 per row; for example, 40 rows give 4000.
        SetContentSize(_partsNum * 100);
        ResetPosition(-144.3f);
	}

    void CreateParts(BookType bookType, string key)
    {
        GameObject parts = Instantiate(Resources.Load<GameObject>("Prefabs/UI/BookScrollParts"));
        parts.transform.SetParent(_content.transform);
        parts.GetComponent<BookScrollParts>().Init(bookType, key);
        RectTransform rect = parts.GetComponent<RectTransform>();
        // Row n sits at minus n times its own height; for example, with height 100 the third row
        // (n = 2) goes to y = -200.
        rect.anchoredPosition = new Vector2(0, -rect.sizeDelta.y * _partsNum);
        rect.localScale = Vector3.one;
        _partsNum++;
    }
}
