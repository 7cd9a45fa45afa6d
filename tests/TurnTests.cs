/*
 * Plays the dungeon through the host's commands. Play boots, taps to play as a job and optionally
 * jumps to a far floor; Clear then removes every ordinary monster, so each test places its own.
 * Line finds a straight row of free cells and puts the hero at its start, and At, Ahead and Back
 * give cells and directions relative to the hero, so the tests work on any random layout.
 * Monsters, traps, boxes and statues are made from prefabs and added to the map chunks by hand.
 * Go, Key and Wait then pass turns, and the engine runs long enough for each animation to finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Playing the dungeon: the turn loop driven by the host's keys, swipes and presses, and the run's end.</summary>
public class TurnTests
{
	static MapManager Map => MapManager.Instance;
	static Player Hero => MapManager.Instance.CharacterChunk.Player;

	/// <summary>The real start, tap to play as the job, then the given floor with only its boss left on it.</summary>
	static void Play(int floor = 1, string job = "SwordMan")
	{
		TestApp.Start();
		SingletonJsonData<UserData>.Entity.CurrentJobKey = job;
		SingletonJsonData<UserData>.Entity.SaveArtifact(job, "Artifact0");
		EngineHost.Tap(TestApp.Find("TapToPlay"));
		EngineHost.Run(2f);
		// Past floor 1 the floor count is raised directly and the scene reloaded without play; one
		// second lets the new floor build.
		if (floor > 1)
		{
			while (DungeonData.CurrentHerarchy < floor) DungeonData.IncreaseHerarchy();
			SceneManager.LoadScene("Dungeon");
			EngineHost.Run(1f);
		}
		Clear();
	}

	/// <summary>Takes the floor's monsters away, all but a dragon or the last boss.</summary>
	static void Clear()
	{
		// ToList takes a copy first, so removing enemies does not alter the sequence being walked;
		// dragons and the last boss stay for the boss tests.
		foreach (var enemy in Map.CharacterChunk.EnemyList.Where(e => !e.IsDragon && e.Key != "Borudofu").ToList())
		{
			Map.CharacterChunk.RemoveEnemy(enemy);
			Object.Destroy(enemy.gameObject);
		}
		// The position list is rebuilt after the removals, and a frame passes so the destroyed
		// objects are gone.
		Map.CharacterChunk.UpdateCharacterPositionList();
		EngineHost.Frame();
	}

	/// <summary>
	/// A free cell is walkable and holds no facility, ride object or enemy, so stepping onto it
	/// only moves the hero.
	/// </summary>
	static bool Free(MapPosition p) => Map.MapTipChunk.MovablePositionList.Contains(p) && Map.FacilityChunk.GetInMapPosition(p) == null
		&& Map.RideObjectChunk.GetListFromMapPostion(p).Count == 0 && !Map.CharacterChunk.EnemyList.Any(e => e.CurrentMapPostion == p);

	/// <summary>Puts the hero at the start of n free cells in a row; returns the row's direction.</summary>
	static DirectionType Line(int n)
	{
		// Cells are tried by X, then by Y while Y stays under 100, and directions in enum order,
		// so the same layout always gives the same row. Offset 0 is included, so the start cell
		// counts as one of the n cells.
		foreach (var start in Map.MapTipChunk.MovablePositionList.OrderBy(p => p.X * 100 + p.Y))
			foreach (DirectionType d in Enum.GetValues(typeof(DirectionType)))
				if (Enumerable.Range(0, n).All(i => Free(Ahead(start, d, i))))
				{
					// The hero is placed by setting its position and refreshing the chunk's list,
					// so no turn passes.
					Hero.CurrentMapPostion = start;
					Map.CharacterChunk.UpdateCharacterPositionList();
					return d;
				}
		throw new InvalidOperationException("no free row");
	}

	static MapPosition Ahead(MapPosition p, DirectionType d, int cells)
	{
		for (int i = 0; i < cells; i++) p.Advance(d);
		return p;
	}

	static MapPosition At(int cells, DirectionType d) => Ahead(Hero.CurrentMapPostion, d, cells);

	/// <summary>
	/// Gives the opposite direction; any value other than Top, Bottom or Left falls to Left, which
	/// is the opposite of Right.
	/// </summary>
	static DirectionType Back(DirectionType d) => d == DirectionType.Top ? DirectionType.Bottom : d == DirectionType.Bottom ? DirectionType.Top : d == DirectionType.Left ? DirectionType.Right : DirectionType.Left;

	static void Go(DirectionType d, float seconds = 2f)
	{
		// The host's swipe and key commands call the vertical directions Up and Down, so Top and
		// Bottom are renamed while Left and Right pass through.
		Host.Program.Command("swipe " + (d == DirectionType.Top ? "Up" : d == DirectionType.Bottom ? "Down" : d.ToString()));
		EngineHost.Run(seconds);
	}

	/// <summary>
	/// Holds the arrow key for 0.05 seconds and runs no frames, so the caller decides how long the
	/// engine runs afterwards.
	/// </summary>
	static void Key(DirectionType d) => Host.Program.Command("key " + (d == DirectionType.Top ? "Up" : d == DirectionType.Bottom ? "Down" : d.ToString()) + "Arrow 0.05");

	/// <summary>Holds the touch still: one wait step.</summary>
	static void Wait()
	{
		// The touch is held half a second, then 1.5 seconds let the monsters' turn play out.
		Host.Program.Command("press 0.5");
		EngineHost.Run(1.5f);
	}

	static void Yes()
	{
		// A first second lets the confirm window open before its left button is tapped; three more
		// seconds cover what follows.
		EngineHost.Run(1f);
		EngineHost.Tap(TestApp.Find("LeftButton"));
		EngineHost.Run(3f);
	}

	/// <summary>
	/// Searches every active Text in the scene, so a message counts wherever it is shown.
	/// </summary>
	static bool Shown(string text) => EngineHost.AllObjects.Any(o => o.activeInHierarchy && o.GetComponent<Text>() != null && o.GetComponent<Text>().text.Contains(text));

	static string T(string key) => SingletonExcelData<TextData>.Entity.Get(key);

	static Enemy Monster(string key, MapPosition at)
	{
		// The enemy is made from the prefab, keyed, set facing down, placed and added to the
		// chunk; callers refresh the position list when needed.
		var enemy = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Sprite/Enemy")).GetComponent<Enemy>();
		enemy.SetKey(key, -1, DirectionType.Bottom);
		enemy.CurrentMapPostion = at;
		Map.CharacterChunk.AddEnemy(enemy);
		return enemy;
	}

	static T Place<T>(string path, MapPosition at) where T : Component
	{
		var thing = Object.Instantiate(Resources.Load<GameObject>(path)).GetComponent<T>();
		// Ride objects and facilities each set their cell through their own SetPostion; any other
		// component is left where it spawned.
		if (thing is RideObject ride) ride.SetPostion(at);
		if (thing is Facility facility) facility.SetPostion(at);
		return thing;
	}

	static void Trap(string key, MapPosition at)
	{
		var trap = Place<TrapTrigger>("Prefabs/RideObject/TrapTrigger", at);
		trap.SetKey(key);
		Map.RideObjectChunk.Add(trap);
	}

	static TreasureBox Box(ItemType type, string key, MapPosition at)
	{
		var box = Place<TreasureBox>("Prefabs/Facility/TreasureBox", at);
		box.SetTreasure(type, key);
		Map.FacilityChunk.Add(box);
		return box;
	}

	/// <summary>
	/// ChangeCurrentHP takes a change, so adding the difference sets an exact value: from 30 to 10
	/// it passes -20.
	/// </summary>
	static void SetHeroHP(int hp) => Hero.ChangeCurrentHP(hp - DungeonData.PlayerHP);

	[Fact]
	public void HeroMovesByKeysAndSwipesIsStoppedByWallsAndHoldingStillWaitsATurn()
	{
		Play();
		var d = Line(2);
		var start = Hero.CurrentMapPostion;
		// The skeleton's cell is at least five steps away and has a free neighbour, so it can move
		// once a turn passes.
		var far = Map.MapTipChunk.MovablePositionList.First(p => Free(p) && p.GetDistance(start) >= 5 && Enum.GetValues(typeof(DirectionType)).Cast<DirectionType>().Any(n => Free(Ahead(p, n, 1))));
		var skeleton = Monster("Skeleton", far);

		Go(d);
		// One swipe moves one cell, and an arrow key the other way returns to the start.
		Assert.Equal(Ahead(start, d, 1), Hero.CurrentMapPostion);
		Key(Back(d));
		EngineHost.Run(1f);
		Assert.Equal(start, Hero.CurrentMapPostion);

		// A wall stops the hero and no turn passes.
		var wall = Enum.GetValues(typeof(DirectionType)).Cast<DirectionType>().First(w => Map.MapTipChunk.ExistsWallInMapPosition(At(1, w)));
		var monsterAt = skeleton.CurrentMapPostion;
		Go(wall);
		Assert.Equal(start, Hero.CurrentMapPostion);
		Assert.Equal(monsterAt, skeleton.CurrentMapPostion);
		Assert.Equal(TurnManager.TurnState.InputWait, TurnManager.Instance.State);

		// Holding still passes one turn: the hero stays, the tracking monster comes on.
		Wait();
		Assert.Equal(start, Hero.CurrentMapPostion);
		Assert.NotEqual(monsterAt, skeleton.CurrentMapPostion);
	}

	[Fact]
	public void MovingIntoAMonsterAttacksItAndAKillPaysCoinsAndMaxHPBeforeItCanStrike()
	{
		Play();
		var d = Line(2);
		var start = Hero.CurrentMapPostion;
		// The slime is placed in the next cell of the row, so moving that way attacks it instead
		// of moving.
		var slime = Monster("Slime", At(1, d));
		int hp = DungeonData.PlayerHP, maxHP = Hero.GetMaxHP();

		// Only a tenth of a second runs, so the damage number, equal to the hero's attack, is read
		// while it is shown.
		Go(d, 0.1f);
		Assert.Equal(Hero.GetAtk().ToString(), Object.FindObjectOfType<DamageText>().GetComponent<Text>().text);
		EngineHost.Run(3f);

		Assert.Equal(start, Hero.CurrentMapPostion);
		Assert.DoesNotContain(slime, Map.CharacterChunk.EnemyList);
		Assert.Equal(hp, DungeonData.PlayerHP);   // the hero strikes first; the dead slime does not strike back
		Assert.Equal(1, DungeonData.BustEnemyNum);
		// The kill raises max HP by one and pays the slime's coin value into the run.
		Assert.Equal(maxHP + 1, Hero.GetMaxHP());
		Assert.Equal(SingletonExcelData<EnemyData>.Entity.GetHaveCoin("Slime"), DungeonData.HaveCoin);
		Assert.True(Shown(string.Format(T("DefeatedEnemy"), SingletonExcelData<EnemyData>.Entity.GetName("Slime"))));
		Assert.True(Shown(T("UpMaxHP")));
	}

	[Fact]
	public void MonstersThrowInALineTrackTheHeroAndStrikeWhenAdjacent()
	{
		Play();
		var d = Line(4);
		// The kobold, three cells away in line, hits by throwing without moving.
		var kobold = Monster("Kobold", At(3, d));
		int hp = DungeonData.PlayerHP;
		Wait();
		EngineHost.Run(1f);   // the thrown weapon flies half a second a cell
		Assert.Equal(At(3, d), kobold.CurrentMapPostion);
		Assert.Equal(hp - kobold.GetAtk(), DungeonData.PlayerHP);
		Clear();

		// The skeleton closes one cell a turn, from 3 to 2 to 1, then stays next to the hero and
		// strikes for its attack.
		var skeleton = Monster("Skeleton", At(3, d));
		Wait();
		Assert.Equal(At(2, d), skeleton.CurrentMapPostion);
		Wait();
		Assert.Equal(At(1, d), skeleton.CurrentMapPostion);
		hp = DungeonData.PlayerHP;
		Wait();
		Assert.Equal(At(1, d), skeleton.CurrentMapPostion);
		Assert.Equal(hp - skeleton.GetAtk(), DungeonData.PlayerHP);
	}

	[Fact]
	public void AGhostInTheTopRightCornerStepsAlongTheMapsEdge()
	{
		Play();
		// Width and Height are themselves valid cells, so this is the top-right corner, and the
		// ghost can only step left or down.
		var corner = new MapPosition(Map.MapSize.Width, Map.MapSize.Height);
		var ghost = Monster("Ghost", corner);
		Wait();
		Assert.Contains(ghost.CurrentMapPostion, new[] { new MapPosition(corner.X - 1, corner.Y), new MapPosition(corner.X, corner.Y - 1) });
	}

	[Fact]
	public void EquipmentWearsWithEachAttackAndBreaks()
	{
		Play();
		var d = Line(2);
		// WoodenStick's durability is worn down to 2, so the first hit leaves 1 and the second
		// breaks it.
		DungeonData.ChangeEquipment("WoodenStick");
		while (DungeonData.EquipmentDcy > 2) DungeonData.DecreaseEquipmentDcy();
		var ogre = Monster("Ogre", At(1, d));

		Go(d, 3f);
		Assert.Equal(1, DungeonData.EquipmentDcy);
		Assert.True(ogre.CurrentHP < ogre.GetMaxHP());
		Go(d, 3f);
		// A broken weapon empties the equipment key and shows the broken-weapon text.
		Assert.Equal(string.Empty, DungeonData.EquipmentKey);
		Assert.True(Shown(T("BrokenWeapon")));
	}

	[Fact]
	public void TreasureBoxesGiveEquipmentSellWhatTheJobCannotUseAndHeal()
	{
		Play();
		var d = Line(2);
		// Stepping onto the weapon box asks first, and yes equips the dagger and spends the box.
		var box = Box(ItemType.Weapon, "Dagger", At(1, d));
		Go(d);
		Yes();
		Assert.Equal("Dagger", DungeonData.EquipmentKey);
		Assert.False(box.IsValid);

		// A swordsman cannot use scrolls: the box opens unasked and the scroll is sold.
		Map.FacilityChunk.Remove(box);
		Object.Destroy(box.gameObject);
		box = Box(ItemType.Scroll, "FireBall", At(1, d));
		// No yes is given: the scroll is sold for its sale price, which is then all the run's
		// coins.
		Go(d, 4f);
		Assert.Equal(SingletonExcelData<EquipmentData>.Entity.GetSale("FireBall"), DungeonData.HaveCoin);
		Assert.Equal("Dagger", DungeonData.EquipmentKey);

		Map.FacilityChunk.Remove(box);
		Object.Destroy(box.gameObject);
		Box(ItemType.Drug, "Drug1", At(1, d));
		// HP is set to 10, so the result can be checked as 10 plus the drug's quantity.
		SetHeroHP(10);
		Go(d);
		Yes();
		Assert.Equal(10 + SingletonExcelData<DrugData>.Entity.GetQuantity("Drug1"), DungeonData.PlayerHP);
	}

	[Fact]
	public void StatuesGiveTheirBlessingOrCurseForTheirFloors()
	{
		Play();
		var d = Line(2);
		// The run holds 20 coins so the goddess's price shows: 20 less 2 leaves 18.
		DungeonData.FluctuateCoin(20);
		var goddess = Place<GoddessStatue>("Prefabs/Facility/GoddessStatue", At(1, d));
		goddess.SetEffectType(StatueEffectType.FightBlessing);
		Map.FacilityChunk.Add(goddess);
		Go(d);
		Yes();
		Assert.True(DungeonData.IsEnabledStatueEffect(StatueEffectType.FightBlessing));
		Assert.Equal(18, DungeonData.HaveCoin);   // a tenth of the coins
		Assert.DoesNotContain(goddess, Map.FacilityChunk.FacilityList);

		var devil = Place<DevilStatue>("Prefabs/Facility/DevilStatue", At(1, d));
		devil.SetEffectType(StatueEffectType.RunawayCurse);
		Map.FacilityChunk.Add(devil);
		Go(d);
		Yes();
		Assert.True(DungeonData.IsEnabledStatueEffect(StatueEffectType.RunawayCurse));
		Assert.DoesNotContain(Map.FacilityChunk.StatueInfoList, s => s.Position == devil.Postion);   // a used statue leaves the save

		// The blessing lasts its floors, each one loaded (the curse's end is told on its own), and the next floor says it is gone.
		int floors = SingletonExcelData<StatueData>.Entity.GetFloorNum(StatueEffectType.FightBlessing);
		// The loop raises the floor one time fewer than the blessing lasts, loading each floor;
		// with 5 floors, 4 raises keep it and the fifth ends it.
		for (int i = 1; i < floors; i++) { DungeonData.IncreaseHerarchy(); SceneManager.LoadScene("Dungeon"); EngineHost.Frame(); }
		Assert.True(DungeonData.IsEnabledStatueEffect(StatueEffectType.FightBlessing));
		DungeonData.IncreaseHerarchy();
		Assert.False(DungeonData.IsEnabledStatueEffect(StatueEffectType.FightBlessing));
		SceneManager.LoadScene("Dungeon");
		EngineHost.Run(1f);
		Assert.True(Shown(T("ExpireBlessing")));
	}

	[Fact]
	public void TrapsHurtWithinLimitsCallMonstersAndARangerSensesThem()
	{
		Play();
		var d = Line(3);
		Trap("Needle", At(1, d));
		int hp = DungeonData.PlayerHP;
		Go(d, 3f);
		// A needle hurts 10% of max HP, rounded and kept between 1 and HP minus 1: with max HP 30
		// and HP 30 that is 3, and a trap never kills.
		Assert.Equal(hp - Mathf.Clamp(Mathf.RoundToInt(Hero.GetMaxHP() * 10 / 100f), 1, hp - 1), DungeonData.PlayerHP);
		// A sprung trap leaves the saved trap list.
		Assert.DoesNotContain(Map.RideObjectChunk.TrapInfoList, t => t.Key == "Needle");

		// A trap never kills: 20% of max HP leaves 1 of 2.
		SetHeroHP(2);
		Trap("Rockfall", At(1, d));
		Go(d, 3f);
		Assert.Equal(1, DungeonData.PlayerHP);

		// The monster-calling trap one cell back brings the cleared floor to 3 enemies.
		Trap("CallMonster", At(1, Back(d)));
		Go(Back(d), 3f);
		Assert.Equal(3, Map.CharacterChunk.EnemyList.Count);
		Clear();

		// As a ranger the hero senses the rockfall: HP stays at 1 and the sense message is shown.
		SingletonJsonData<UserData>.Entity.CurrentJobKey = "Ranger";
		Trap("Rockfall", At(1, d));
		Go(d, 3f);
		Assert.Equal(1, DungeonData.PlayerHP);
		Assert.True(Shown(T("SenseTrap")));
	}

	[Fact]
	public void TheSwitchShowsTheStairsThatLeadToTheNextFloorWithTheHeroKept()
	{
		Play();
		var d = Line(3);
		var stairs = Map.RideObjectChunk.Stairs;
		// The stairs move two cells ahead and are hidden, with the switch between them, so the
		// first step presses the switch and the second reaches the stairs.
		stairs.SetPostion(At(2, d));
		stairs.Hide();
		var stairsSwitch = Place<StairsSwitch>("Prefabs/RideObject/StairsSwitch", At(1, d));
		Map.RideObjectChunk.Add(stairsSwitch);
		// Coins, weapon and HP are set before going down, to check that the next floor keeps 15
		// coins, the dagger and 20 HP.
		DungeonData.FluctuateCoin(15);
		DungeonData.ChangeEquipment("Dagger");
		SetHeroHP(20);

		Go(d);
		Assert.True(stairsSwitch.IsPressed);
		Assert.True(stairs.CanSee);
		Go(d);
		Yes();
		EngineHost.Run(2f);

		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.Equal(2, DungeonData.CurrentHerarchy);
		Assert.Equal(15, DungeonData.HaveCoin);
		Assert.Equal(20, DungeonData.PlayerHP);
		Assert.Equal("Dagger", DungeonData.EquipmentKey);
		Assert.Equal("02", TestApp.Text("DungeonHerarchyText"));
	}

	[Fact]
	public void AWarpGateMovesTheHeroToAnotherGate()
	{
		Play();
		var d = Line(2);
		var far = Map.MapTipChunk.MovablePositionList.First(p => Free(p) && p.GetDistance(Hero.CurrentMapPostion) >= 4);
		var gate = At(1, d);

		// A lone gate has nowhere to lead: the hero stays and the turn goes on.
		Map.RideObjectChunk.Add(Place<WarpGate>("Prefabs/RideObject/WarpGate", gate));
		Go(d);
		// Yes runs on a worker task with a 30-second limit, so a turn that never returns to input
		// fails the assertion instead of stalling the test run.
		Assert.True(System.Threading.Tasks.Task.Run(Yes).Wait(TimeSpan.FromSeconds(30)));
		Assert.Equal(gate, Hero.CurrentMapPostion);
		Assert.Equal(TurnManager.TurnState.InputWait, TurnManager.Instance.State);

		// A second, distant gate gives the first one somewhere to lead; stepping off and back on
		// triggers it.
		Map.RideObjectChunk.Add(Place<WarpGate>("Prefabs/RideObject/WarpGate", far));
		Go(Back(d));
		Go(d);
		Yes();
		EngineHost.Run(3f);
		Assert.NotEqual(gate, Hero.CurrentMapPostion);
		Assert.Contains(Hero.CurrentMapPostion, Map.RideObjectChunk.WarpGateList.Select(g => g.Postion));
		Assert.Equal(TurnManager.TurnState.InputWait, TurnManager.Instance.State);
	}

	static void KillBossAhead(Enemy boss, float seconds)
	{
		var d = Line(2);
		// The boss is moved next to the hero in a free row and left with 1 HP, so one attack kills
		// it; the given seconds cover its death and what it leaves.
		boss.CurrentMapPostion = At(1, d);
		Map.CharacterChunk.UpdateCharacterPositionList();
		boss.ChangeCurrentHP(1 - boss.CurrentHP);
		Go(d, seconds);
	}

	[Fact]
	public void ADragonLeavesItsArtifactAndOnFloorFiftyTheMagicGate()
	{
		Play(10);
		var dragon = Map.CharacterChunk.EnemyList.Single(e => e.IsDragon);
		KillBossAhead(dragon, 4f);
		// After the attack the hero faces the dead dragon's cell, where the artifact appears, and
		// stepping there takes it.
		var d = Hero.CurrentDirection;
		Assert.Equal(1, DungeonData.DeadDragonNum);
		Assert.Equal(At(1, d), Map.RideObjectChunk.Artifact.Postion);
		Go(d, 3f);
		// Floor 10's dragon gives the swordsman the artifact keyed for floor 10.
		Assert.True(SingletonJsonData<UserData>.Entity.HasArtifact("SwordMan", GameDataFormat.GetArtifactKey(10)));

		while (DungeonData.CurrentHerarchy < 50) DungeonData.IncreaseHerarchy();
		SceneManager.LoadScene("Dungeon");
		EngineHost.Run(1f);
		// Clear keeps the dragon, so the floor-50 dragon is the only enemy left.
		Clear();
		KillBossAhead(Map.CharacterChunk.EnemyList.Single(e => e.IsDragon), 4f);
		Assert.NotNull(Map.RideObjectChunk.MagicGate);

		// Without every artifact the gate ends the run unachieved.
		Go(Hero.CurrentDirection);
		Yes();
		EngineHost.Run(2f);
		Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
		Assert.Equal(ResultType.Unacheved, TmpData.Entity.ResultType);
	}

	[Fact]
	public void TheLastBossEndsInItsEventAndTheGameClear()
	{
		Play(51);
		// The long run covers the last boss's end and the move into the Event scene with the Win
		// key.
		KillBossAhead((Enemy)Map.CharacterChunk.GetLastBoss(), 14f);
		Assert.Equal("Event", SceneManager.GetActiveScene().name);
		Assert.Equal("Win", TmpData.Entity.EventKey);

		// Two taps pass Win and then And, reaching Game Clear.
		for (int i = 0; i < 2; i++)
		{
			EngineHost.Tap(TestApp.Find("EventButton"));
			EngineHost.Run(3f);
		}
		Assert.Equal("GameClear", SceneManager.GetActiveScene().name);
	}

	static void DieToAnOgre()
	{
		// With 1 HP and an ogre next to the hero, one waited turn lets the ogre strike and kill.
		var d = Line(2);
		SetHeroHP(1);
		Monster("Ogre", At(1, d));
		Wait();
		EngineHost.Run(1f);
	}

	[Fact]
	public void DyingShowsTheTombstoneAndTheContinueWindowACoinContinueOnceThenGameOver()
	{
		Play();
		DieToAnOgre();
		Assert.Equal(TurnManager.TurnState.DeadPlayer, TurnManager.Instance.State);
		Assert.Equal("Tombstone", Hero.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(DungeonContinueWindow.Instance.IsOpened);

		// Too few coins for the continue: nothing is taken and the window stays.
		EngineHost.Tap(TestApp.Find("RightButton"));
		EngineHost.Run(1f);
		Assert.False(DungeonData.DataStruct.IsContinued);
		Assert.True(DungeonContinueWindow.Instance.IsOpened);

		// With 50 coins the continue goes through and 40 remain, so it costs 10; HP refills to
		// max.
		DungeonData.FluctuateCoin(50);
		EngineHost.Tap(TestApp.Find("RightButton"));
		EngineHost.Run(3f);
		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.True(DungeonData.DataStruct.IsContinued);
		Assert.Equal(40, DungeonData.HaveCoin);
		Assert.Equal(Hero.GetMaxHP(), DungeonData.PlayerHP);

		Clear();
		// The run was already continued once, so the second death leads to game over.
		DieToAnOgre();
		EngineHost.Run(2f);
		Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
		Assert.Equal(ResultType.GameOver, TmpData.Entity.ResultType);
	}

	[Fact]
	public void ARunLeftDeadComesBackAsATombstoneAskingToContinue()
	{
		Play();
		DieToAnOgre();

		// The death was saved with the run, so the restart resumes in the dungeon with the
		// tombstone and the continue window.
		TestApp.Restart();
		EngineHost.Run(1f);
		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.Equal("Tombstone", Hero.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(DungeonContinueWindow.Instance.IsOpened);
	}

	[Fact]
	public void DecliningToContinueEndsInGameOver()
	{
		Play();
		DieToAnOgre();
		// With no tap at all, the run reaches game over within eight seconds.
		EngineHost.Run(8f);
		Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
		Assert.Equal(ResultType.GameOver, TmpData.Entity.ResultType);
	}

	[Fact]
	public void AMovieContinuesThenTheMenuGivesUpOnlyWhileInputIsAwaited()
	{
		Play();
		DieToAnOgre();
		// The left button continues after a movie, and the run goes on marked as continued.
		EngineHost.Tap(TestApp.Find("LeftButton"));
		EngineHost.Run(3f);
		Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
		Assert.True(DungeonData.DataStruct.IsContinued);

		Clear();
		var d = Line(2);
		// A key starts a move; while the state is Move, the menu button's first child is inactive.
		Key(d);
		Assert.Equal(TurnManager.TurnState.Move, TurnManager.Instance.State);
		Assert.False(TestApp.Find("DungeonMenuButton").transform.GetChild(0).gameObject.activeSelf);
		EngineHost.Run(1f);
		// Once the move ends, a tap on the menu collider opens the artifact window that holds the
		// give-up button.
		EngineHost.Tap(TestApp.Find("MenuCollider"));
		EngineHost.Run(1f);
		Assert.True(ArtifactWindow.Instance.IsOpened);

		EngineHost.Tap(TestApp.Find("DungeonGiveupButton"));
		Yes();
		Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
		Assert.Equal(ResultType.GiveUp, TmpData.Entity.ResultType);
	}
}
