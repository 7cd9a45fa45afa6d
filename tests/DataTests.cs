/*
 * Checks the game's data tables through their own lookup classes, each test first resetting the
 * engine and save data and starting a run on floor 1 through NewRun. Names and texts are compared
 * in Japanese and English after switching the setting, and every text key is checked for matching
 * placeholders. Floor rows are walked from floor 1 to 51 by raising the floor count and sampling
 * the random picks many times. Job rows are checked for equipment rights, level costs, attack and
 * drug amounts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The data tables (Resources/Data) read through the game's own classes: language, floor rows, random picks, job rules.</summary>
public class DataTests
{
	/// <summary>Fresh engine and fresh save data on an empty folder, a new run started as the given job on floor 1.</summary>
	static void NewRun(string jobKey)
	{
		// Reset comes first so the job key lands in fresh save data read from a new empty folder;
		// DungeonData.Reset runs after the key is set, and the run's starting HP is then checked
		// against that job's HP.
		TestApp.Reset();
		UserData.Entity.CurrentJobKey = jobKey;
		DungeonData.Reset(false);
	}

	static void SetLanguage(LanguageType languageType)
	{
		_ = SettingData.Entity.LanguageType; // the first read takes the OS language; the set below wins
		SettingData.Entity.LanguageType = languageType;
	}

	[Fact]
	public void NamesAndTextsFollowTheChosenLanguage()
	{
		NewRun(JobKey.SWORD_MAN);

		SetLanguage(LanguageType.Japanese);
		Assert.Equal("剣士", JobData.Entity.GetName(JobKey.SWORD_MAN));
		Assert.Equal("はい", TextData.Entity.Get(TextKey.YES));
		Assert.Equal("ダガー", EquipmentData.Entity.GetName(EquipmentKey.DAGGER));
		Assert.Equal("なし", EquipmentData.Entity.GetName(string.Empty));
		Assert.Equal("ドラゴン", EnemyData.Entity.GetName(GameDataFormat.DRAGON_KEY));
		Assert.Equal("遊び方", EventData.Entity.GetTitle(GameDataFormat.HOW_TO_PLAY_EVENT_KEY));

		SetLanguage(LanguageType.English);
		Assert.Equal("Swordsman", JobData.Entity.GetName(JobKey.SWORD_MAN));
		Assert.Equal("YES", TextData.Entity.Get(TextKey.YES));
		Assert.Equal("Dagger", EquipmentData.Entity.GetName(EquipmentKey.DAGGER));
		// With English chosen, the blessing text's two placeholders take the statue's floor count
		// and its info, so the expected string fixes both values for FightBlessing.
		Assert.Equal("For 5 floors: ATK +3", string.Format(TextData.Entity.Get(TextKey.BLESSING_OR_CURSE),
			StatueData.Entity.GetFloorNum(StatueEffectType.FightBlessing), StatueData.Entity.GetInfo(StatueEffectType.FightBlessing)));

		// Every text key has a row, and both languages take the same placeholders.
		foreach (var key in typeof(TextKey).GetFields().Select(f => (string)f.GetValue(null)))
		{
			// Each key's row must exist, since DataList is read straight away.
			var row = TextData.Entity.GetItemData(key).DataList;
			// Holders reduces a text to its distinct single-digit markers, sorted: "{1} got {0},
			// {0}" gives "{0},{1}". The two languages may reorder or repeat placeholders but must
			// use the same set.
			string Holders(string text) => string.Join(",", Regex.Matches(text, @"\{\d\}").Select(m => m.Value).Distinct().OrderBy(v => v));
			Assert.Equal(Holders(row[TextDataKeyNo.JP]), Holders(row[TextDataKeyNo.EN]));
		}
	}

	[Fact]
	public void EachFloorGetsItsOwnEnemiesTrapsAndTreasures()
	{
		NewRun(JobKey.SWORD_MAN);
		Assert.Equal(JobData.Entity.GetHP(JobKey.SWORD_MAN), DungeonData.PlayerHP);
		Assert.Equal(0, LevelData.Entity.GetTrapNum());
		Assert.False(LevelData.Entity.ShouldSetSwitch());

		// The step clause raises the floor after each pass, so the loop sees floors 1 to 51, one
		// past the last floor checked for a dragon row.
		for (int floor = 1; floor <= 51; floor++, DungeonData.IncreaseHerarchy())
		{
			Assert.Equal(floor, DungeonData.CurrentHerarchy);
			Assert.True(LevelData.Entity.GetEnemyNum() >= 0 && LevelData.Entity.GetTreasureNum() > 0);
			// Every tenth floor, 10 through 50, must have a dragon row keyed by its number, such
			// as Dragon30.
			if (floor % 10 == 0) Assert.NotNull(EnemyData.Entity.GetItemData("Dragon" + floor));
			// A hundred random draws sample the trap keys a floor can give; each must have a
			// POP_HIERARCHY no higher than the floor, and on floor 10 the monster-calling trap
			// must be among them.
			var trapKeys = Enumerable.Range(0, 100).Select(_ => LevelData.Entity.GetTrapKeyAtRandom()).Distinct().ToList();
			Assert.All(trapKeys, key => Assert.True(int.Parse(TrapData.Entity.GetItemData(key).DataList[TrapDataKeyNo.POP_HIERARCHY]) <= floor));
			if (floor == 10) Assert.Contains(TrapKey.CALL_MONSTER, trapKeys);
			for (int i = 0; i < 20; i++)
			{
				if (floor <= 50)
				{
					// The enemy FLOOR column holds a range such as "11-20"; split on '-', the
					// floor must lie within it, so floor 15 passes. Draws past floor 50 are not
					// checked.
					var range = EnemyData.Entity.GetItemData(LevelData.Entity.GetEnemyKeyAtRandom()).DataList[EnemyDataKeyNo.FLOOR].Split('-');
					Assert.InRange(floor, int.Parse(range[0]), int.Parse(range[1]));
				}
				// Treasure draws must match the asked type; drug keys are checked through the drug
				// table instead.
				Assert.Equal(ItemType.Weapon, EquipmentData.Entity.GetItemType(LevelData.Entity.GetTreasureKeyAtRandom(ItemType.Weapon)));
				Assert.Equal(ItemType.Scroll, EquipmentData.Entity.GetItemType(LevelData.Entity.GetTreasureKeyAtRandom(ItemType.Scroll)));
				Assert.NotNull(DrugData.Entity.GetItemData(LevelData.Entity.GetTreasureKeyAtRandom(ItemType.Drug)));
			}
		}
	}

	[Fact]
	public void JobRowsDecideEquipmentCostsAndDrugs()
	{
		NewRun(JobKey.SWORD_MAN);
		Assert.True(JobData.Entity.CanEquip(JobKey.SWORD_MAN, ItemType.Weapon));
		Assert.False(JobData.Entity.CanEquip(JobKey.SWORD_MAN, ItemType.Scroll));
		Assert.False(JobData.Entity.CanEquip(JobKey.WITCH, ItemType.Weapon));
		Assert.True(JobData.Entity.CanEquip(JobKey.RANGER, ItemType.Scroll));
		Assert.Equal(100, JobData.Entity.GetLvUpCost(JobKey.WITCH)); // locked: the unlock price
		// Nine raises take the swordsman to the maximum level 10, and attack grows by one a raise,
		// 3 + 9 = 12.
		for (int i = 0; i < 9; i++) UserData.Entity.IncreaseLv(JobKey.SWORD_MAN);
		Assert.Equal(0, JobData.Entity.GetLvUpCost(JobKey.SWORD_MAN)); // level 10 is the max
		Assert.Equal(3 + 9, JobData.Entity.GetAtk(JobKey.SWORD_MAN));

		// DRUG1 heals 5 plainly, 10 once LifeBlessing is set, and 20 when the job switches to the
		// ranger with the blessing still set.
		Assert.Equal(5, DrugData.Entity.GetQuantity(DrugKey.DRUG1));
		DungeonData.SetStatueEffect(StatueEffectType.LifeBlessing);
		Assert.Equal(10, DrugData.Entity.GetQuantity(DrugKey.DRUG1));
		UserData.Entity.CurrentJobKey = JobKey.RANGER;
		Assert.Equal(20, DrugData.Entity.GetQuantity(DrugKey.DRUG1));
	}
}
