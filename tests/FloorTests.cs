/*
 * Drives the dungeon scene through the engine host: starting from Title and tapping to play,
 * jumping straight to far floors by raising the floor count and loading the scene, and quitting
 * mid-run to check that the saved floor comes back. Floor() turns the map chunks into one sorted
 * string, so two builds of a floor compare as equal strings. The last test checks MapPosition and
 * MapSize arithmetic without any scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The dungeon floor: built from Title, its bosses, its screen, and rebuilt after quitting.</summary>
public class FloorTests
{
	/// <summary>Tap to play (the first artifact held, so no first-time event) and wait for the floor.</summary>
	static void TapToPlay()
	{
		// The artifact is saved before the tap, so the tap goes straight to the dungeon; two
		// seconds let the scene change finish before the map is read.
		SingletonJsonData<UserData>.Entity.SaveArtifact(SingletonJsonData<UserData>.Entity.CurrentJobKey, "Artifact0");
		EngineHost.Tap(GameObject.Find("TapToPlay"));
		EngineHost.Run(2f);
	}

	[Fact]
	public void TapToPlayBuildsFloorOneAndShowsItsStatus()
	{
		TestApp.Start();
		TapToPlay();

		var map = MapManager.Instance;
		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.Equal(1, DungeonData.CurrentHerarchy);
		Assert.Contains(map.MapTipChunk.InfoList, tip => tip.IsWall);
		Assert.Contains(map.MapTipChunk.InfoList, tip => !tip.IsWall);
		Assert.True(map.MapSize.IsInRange(map.CharacterChunk.Player.CurrentMapPostion));
		Assert.NotEmpty(map.CharacterChunk.EnemyList);
		Assert.NotNull(map.RideObjectChunk.Stairs);
		// Traps appear on the floor exactly when the level row asks for some; on floor 1 that
		// count is 0.
		Assert.Equal(SingletonExcelData<LevelData>.Entity.GetTrapNum() > 0, map.RideObjectChunk.TrapInfoList.Count > 0);
		Assert.NotEmpty(map.FacilityChunk.TreasureInfoList);

		// The status bar pads the floor to two digits, coins to four and durability to two, so a
		// fresh run shows 01, 0000 and 00.
		Assert.Equal("01", TestApp.Text("DungeonHerarchyText"));
		Assert.Equal(DungeonData.PlayerHP.ToString("D2"), TestApp.Text("CurrentHP"));
		Assert.Equal("0000", TestApp.Text("DungeonCoinText"));
		Assert.Equal(SingletonExcelData<JobData>.Entity.GetAtk(SingletonJsonData<UserData>.Entity.CurrentJobKey, true).ToString(), TestApp.Text("JobAtk"));
		Assert.Equal("00", TestApp.Text("WeaponDcy"));
	}

	[Fact]
	public void DragonFloorAndTheFloorPastFiftyGetTheirBosses()
	{
		TestApp.Start();
		// The run data is reset and the floor count raised straight to 30 without play; loading
		// Dungeon then builds that floor, and one frame lets it start.
		DungeonData.Reset(false);
		while (DungeonData.CurrentHerarchy < 30) DungeonData.IncreaseHerarchy();
		SceneManager.LoadScene("Dungeon");
		EngineHost.Frame();

		Assert.Equal(MapType.Dragon, MapManager.Instance.CurrentMapType);
		Assert.Contains(MapManager.Instance.CharacterChunk.EnemyList, enemy => enemy.Key == "Dragon30");
		Assert.NotEmpty(MapManager.Instance.FacilityChunk.StatueInfoList);   // every third floor

		// The magic gate of floor 50 leads on to the last boss.
		while (DungeonData.CurrentHerarchy < 51) DungeonData.IncreaseHerarchy();
		SceneManager.LoadScene("Dungeon");
		EngineHost.Frame();

		// Floor 51 uses the Borudofu map type with the last boss and warp gates.
		Assert.Equal(MapType.Borudofu, MapManager.Instance.CurrentMapType);
		Assert.NotNull(MapManager.Instance.CharacterChunk.GetLastBoss());
		Assert.NotEmpty(MapManager.Instance.RideObjectChunk.WarpGateList);
	}

	/// <summary>What makes a floor the same floor: tiles, player, enemies, stairs, traps and treasure boxes where they were.</summary>
	static string Floor()
	{
		var map = MapManager.Instance;
		// Each part joins a key or sprite with its position, and an enemy also with its HP;
		// ordinal sorting makes the result independent of list order, so only content counts.
		var parts = map.MapTipChunk.InfoList.Select(tip => tip.Position + tip.SpriteName)
			.Concat(map.CharacterChunk.EnemyList.Select(enemy => enemy.Key + enemy.CurrentMapPostion + enemy.CurrentHP))
			.Concat(map.RideObjectChunk.TrapInfoList.Select(trap => trap.Key + trap.Position))
			.Concat(map.FacilityChunk.TreasureInfoList.Select(box => box.TreasureKey + box.Position))
			.OrderBy(part => part, StringComparer.Ordinal);
		// Floor number, player position and stairs position lead, as there is one of each.
		return DungeonData.CurrentHerarchy + " " + map.CharacterChunk.Player.CurrentMapPostion + " " + map.RideObjectChunk.Stairs.Postion + " " + string.Join(" ", parts);
	}

	[Fact]
	public void QuittingInTheDungeonAndStartingAgainRebuildsTheSameFloor()
	{
		TestApp.Start();
		TapToPlay();
		// A magic gate and an artifact are added on random cells away from the player before
		// saving, so the rebuilt floor must bring them back too.
		MapManager.Instance.CreateMagicGate(MapPostionCalculator.GetRandomPositionNotSamePlayer());
		MapManager.Instance.CreateArtifact(MapPostionCalculator.GetRandomPositionNotSamePlayer());
		SingletonJsonData<ResumeData>.Entity.SaveInDungeon();   // as each turn's end does
		var floor = Floor();

		// Restart quits and boots on the same save folder; the start resumes in Dungeon instead of
		// Title.
		TestApp.Restart();

		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.Equal(floor, Floor());
		// The cells held are those where the restored stairs, switch, gate, artifact and traps stand.
		var chunk = MapManager.Instance.RideObjectChunk;
		// The chunk's PositionList must hold each cell of a child RideObject once, and nothing
		// else.
		Assert.Equal(chunk.GetComponentsInChildren<RideObject>().Select(ride => ride.Postion).Distinct().OrderBy(p => p.ToString()), chunk.PositionList.OrderBy(p => p.ToString()));
		Assert.False(TmpData.Entity.IsRegeneratingMap);   // the next floor is a new one
	}

	[Fact]
	public void EveryNewFloorGetsAllItsFacilities()
	{
		TestApp.Start();
		DungeonData.Reset(false);
		// A hundred loads, one frame each, sample enough random layouts to catch one that places
		// fewer facilities than FacilityNum.
		for (int i = 0; i < 100; i++)
		{
			SceneManager.LoadScene("Dungeon");
			EngineHost.Frame();
			Assert.Equal(FacilityCreator.FacilityNum, MapManager.Instance.FacilityChunk.FacilityList.Count);
		}
	}

	[Fact]
	public void MapPositionAndSizeGiveDirectionDistanceAdjacencyAndRangeAsEnemiesUseThem()
	{
		var position = new MapPosition(2, 2);
		// From (2,2), (5,3) has an X gap of 3 and a Y gap of 1 and counts as Right; (2,0) lies
		// below, so Bottom. Distance adds both gaps, 3 + 1 = 4.
		Assert.Equal(DirectionType.Right, position.GetDirection(new MapPosition(5, 3)));
		Assert.Equal(DirectionType.Bottom, position.GetDirection(new MapPosition(2, 0)));
		Assert.Equal(4, position.GetDistance(new MapPosition(5, 3)));
		// Only side cells are adjacent: (2,3) touches (2,2), while the diagonal (3,3) does not.
		Assert.True(position.IsWithAdjacent(new MapPosition(2, 3)));
		Assert.False(position.IsWithAdjacent(new MapPosition(3, 3)));
		// Top raises Y by one, turning (2,2) into (2,3).
		position.Advance(DirectionType.Top);
		Assert.Equal(new MapPosition(2, 3), position);
		// A world point offset by 0.2 and -0.3 from a cell still maps back to that cell.
		Assert.Equal(position, MapPosition.WorldPoistionToMapPosition(position.ToWorldPoistion() + new Vector3(0.2f, -0.3f, 0)));

		var size = new MapSize { Width = 10, Height = 8 };
		// Width and Height themselves are in range, so (10,8) fits a 10 by 8 size, while 11 or a
		// negative coordinate does not.
		Assert.True(size.IsInRange(new MapPosition(10, 8)));
		Assert.False(size.IsInRange(new MapPosition(11, 8)));
		Assert.False(size.IsInRange(new MapPosition(0, -1)));
	}
}
