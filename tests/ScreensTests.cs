/*
 * Opens each menu screen directly by loading Load and then the target scene through the host's
 * scene builder, so the managers made in Load exist first. The screens are driven with taps and a
 * one-axis touch drag. The helpers share the static save data through User and Jobs, read job keys
 * by row order, and set coins by adding the difference. Each test seeds the save data before Open,
 * because the screen reads it when built, then taps and checks both the data and the shown texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Job select, book, event, charging, game over and game clear, built by the host after the Load scene's managers.</summary>
public class ScreensTests
{
	static UserData User => SingletonJsonData<UserData>.Entity;
	static JobData Jobs => SingletonExcelData<JobData>.Entity;
	/// <summary>
	/// Job(n) is the KEY column of the n-th job row, so the tests follow the table's order, not
	/// fixed names.
	/// </summary>
	static string Job(int no) => Jobs.ItemList[no].DataList[JobDataKeyNo.KEY];

	/// <summary>The Load scene (MainManager makes the managers), then the scene, as the host builds them.</summary>
	static void Open(string scene)
	{
		// Only the engine is reset here, so the save data a test set beforehand is what the screen
		// reads.
		EngineHost.Reset();
		EngineHost.SceneBuilder = Host.Scenes.Build;
		SceneManager.LoadScene(SceneName.LOAD);
		SceneManager.LoadScene(scene);
		EngineHost.Run(0.2f);
	}

	static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>Taps the object after checking that nothing the game ran so far threw.</summary>
	static void Tap(string name, float seconds = 0.5f)
	{
		// Checking before each tap reports an exception at the step that led to it, not at a later
		// assertion.
		Assert.Empty(EngineHost.Exceptions);
		EngineHost.Tap(TestApp.Find(name));
		EngineHost.Run(seconds);
	}

	/// <summary>
	/// A horizontal drag at mid height: press at fromX, a frame, move to toX, a frame, then
	/// release; equal ends make a plain tap.
	/// </summary>
	static void Touch(float fromX, float toX)
	{
		var y = Screen.height / 2f;
		EngineHost.SetPointer(true, new Vector3(fromX, y, 0));
		EngineHost.Frame();
		EngineHost.SetPointer(true, new Vector3(toX, y, 0));
		EngineHost.Frame();
		EngineHost.SetPointer(false, new Vector3(toX, y, 0));
		EngineHost.Run(0.1f);
	}

	/// <summary>
	/// FluctuateCoin takes a change, so adding the difference sets an exact total: with 30 held and
	/// 107 wanted it adds 77.
	/// </summary>
	static void SetCoin(int coin) => User.FluctuateCoin(coin - User.HaveCoin);

	[Fact]
	public void JobSelectScrollsToALockedJobAndReleasesItWithCoinsOnlyWhenTheyAreEnough()
	{
		TestApp.Reset();
		User.CurrentJobKey = Job(0);
		// The all-clear flag on the first job lights its crown, which is checked right after
		// opening.
		User.SetAllClearFlag(Job(0));
		var cost = Jobs.GetLvUpCost(Job(1));
		Open(SceneName.JOB_SELECT);
		Assert.Equal(Job(0), JobSelectScroll.Instance.CurrentJobKey);
		Assert.True(TestApp.Find("Crown").GetComponent<Image>().enabled);

		var center = Screen.width / 2f;
		// Dragging 250 pixels left scrolls to the next job; the scroll's job changes, but the job
		// chosen in the save stays until the new one is unlocked.
		Touch(center, center - 250);
		Assert.Equal(Job(1), JobSelectScroll.Instance.CurrentJobKey);
		Assert.Equal(Job(0), User.CurrentJobKey);
		Assert.True(TestApp.Find("Lock").GetComponent<Image>().enabled);
		Assert.False(TestApp.Find("Crown").GetComponent<Image>().enabled);

		// Short of coins: the button refuses.
		Assert.False(TestApp.Find("JobLvUpButton").GetComponent<Button>().interactable);
		Tap("JobLvUpButton");
		Assert.Equal(0, User.GetLv(Job(1)));

		// Cost plus 7 leaves exactly 7 after unlocking, shown padded to five digits as 00007; the
		// frame lets the button see the new balance first.
		SetCoin(cost + 7);
		EngineHost.Frame();
		Tap("JobLvUpButton", 1.5f);
		Assert.Equal(1, User.GetLv(Job(1)));
		Assert.Equal(7, User.HaveCoin);
		Assert.Equal(Job(1), User.CurrentJobKey);
		Assert.Equal("00007", TestApp.Text("JobSelectCoinText"));
	}

	[Fact]
	public void JobSelectResetRefundsFiveCoinsALevelAfterTheConfirmWindow()
	{
		TestApp.Reset();
		User.CurrentJobKey = Job(0);
		// From level 4 the reset returns to level 1 and refunds 5 coins for each of the 3 levels,
		// 15 in all.
		User.LvDict[Job(0)] = 4;
		Open(SceneName.JOB_SELECT);

		// A tap on the centred job's image opens its artifact window, which holds the reset button.
		var center = Screen.width / 2f;
		Touch(center, center);
		EngineHost.Run(0.5f);
		Assert.True(ArtifactWindow.Instance.IsOpened);
		Tap("JobLvResetButton", 1f);
		Assert.True(JobLvResetWindow.Instance.IsOpened);

		Tap("YesButton", 2f);
		Assert.Equal(1, User.GetLv(Job(0)));
		Assert.Equal(15, User.HaveCoin);
		Assert.Equal(string.Format(SingletonExcelData<TextData>.Entity.Get("ReturnCoin"), 15), CommonMessageWindow.Instance.GetComponentInChildren<Text>(true).text);
	}

	[Fact]
	public void BookShowsRegisteredEntriesByNameAndOpensAStory()
	{
		TestApp.Reset();
		// One non-dragon enemy and one story are registered, so exactly two rows show names and
		// every other row shows the ?????? mask.
		var enemy = SingletonExcelData<EnemyData>.Entity.ExtractList(EnemyDataKeyNo.KEY).First(key => !key.Contains("Dragon"));
		User.RegisterBook(BookType.Enemy, enemy);
		User.RegisterBook(BookType.Story, "AskedKing");
		Open(SceneName.BOOK);

		var rows = UnityEngine.Object.FindObjectsOfType<BookScrollParts>().Select(row => row.GetComponentInChildren<Text>().text).ToList();
		Assert.Contains(SingletonExcelData<EnemyData>.Entity.GetName(enemy), rows);
		Assert.Equal(rows.Count - 2, rows.Count(text => text == "??????"));

		Tap("DetailButton");
		Assert.True(BookEventViewr.Instance.IsOpend);
		Assert.Equal(SingletonExcelData<EventData>.Entity.GetTitle("AskedKing"), TestApp.Text("TitleText"));
		// The first BackButton closes the story viewer; the second leaves Book for Title once its
		// fade ends.
		Tap("BackButton");
		Assert.False(BookEventViewr.Instance.IsOpend);
		Tap("BackButton", 1.5f);
		Assert.Equal(SceneName.TITLE, Scene);
	}

	[Fact]
	public void EventHowToPlayLeadsToTheKingThenTheDungeon()
	{
		TestApp.Reset();
		TmpData.Entity.EventKey = "HowToPlay";
		Open(SceneName.EVENT);
		Assert.False(TestApp.Find("EventScrollSwitcher").transform.Find("EventScrollView").gameObject.activeSelf);

		// HowToPlay leads to the AskedKing event, whose button leads into the dungeon and
		// registers that story in the book.
		Tap("HowToPlayButton", 1.5f);
		Assert.Equal("AskedKing", TmpData.Entity.EventKey);
		Tap("EventButton", 1.5f);
		Assert.Equal(SceneName.DUNGEON, Scene);
		Assert.True(User.IsRegisteredBook(BookType.Story, "AskedKing"));
	}

	[Fact]
	public void WinLeadsToAndThenTheClearWithTheJobImageThenTheResult()
	{
		TestApp.Reset();
		DungeonData.Reset(false);
		TmpData.Entity.EventKey = "Win";
		Open(SceneName.EVENT);
		// Win leads to the And event, and And leads to Game Clear with the result set to
		// GameClear.
		Tap("EventButton", 1.5f);
		Assert.Equal("And", TmpData.Entity.EventKey);
		Tap("EventButton", 1.5f);
		Assert.Equal(SceneName.GAME_CLEAR, Scene);
		Assert.Equal(ResultType.GameClear, TmpData.Entity.ResultType);
		// The clear image is named from the current job key plus _Bottom_NoWeapon_1.
		Assert.Equal(User.CurrentJobKey + "_Bottom_NoWeapon_1", TestApp.Find("GameClearJobImage").GetComponent<Image>().sprite.name);
		// TheEnd moves on to the game-over screen.
		Tap("TheEndButton", 1.5f);
		Assert.Equal(SceneName.GAME_OVER, Scene);
	}

	[Fact]
	public void ChargingPurchaseIsAnsweredUnpaidAndOnlyABoughtColourModeIsRestored()
	{
		TestApp.Reset();
		Open(SceneName.CHARGING);
		// The test store answers the purchase as unpaid, so the colour mode stays off and the
		// failure text is shown.
		Tap("ChargingBeerButton");
		Assert.False(User.IsVariableColorMode);
		Assert.Equal(SingletonExcelData<TextData>.Entity.Get("PurchaseFailure"), CommonMessageWindow.Instance.GetComponentInChildren<Text>(true).text);

		// Once the store holds the colour mode as bought, the next start's automatic restore grants it.
		UnityEngine.Purchasing.FakeStore.SetOwnedForTest("ColorMode");
		// The finally clears the owned flag even when an assertion fails, since the store's flag
		// is static and would reach later tests.
		try
		{
			// Resetting on the same folder reads the save again as a new start would; opening the
			// charging screen then runs the restore.
			TestApp.Reset(TestApp.SaveFolder);
			Open(SceneName.CHARGING);
			Assert.True(User.IsVariableColorMode);
		}
		finally { UnityEngine.Purchasing.FakeStore.SetOwnedForTest("ColorMode", false); }
	}

	[Fact]
	public void GameOverSavesTheResultOnceAndNotOnAResumedGameOver()
	{
		TestApp.Reset();
		DungeonData.Reset(false);
		// The run earned 30 while the save holds 100, so game over adds them to 130 and the best
		// score becomes 30, shown as SCORE_30.
		DungeonData.FluctuateCoin(30);
		SetCoin(100);
		TmpData.Entity.ResultType = ResultType.GameOver;
		TmpData.Entity.IsStartingGameOver = false;
		Open(SceneName.GAME_OVER);
		Assert.Equal(130, User.HaveCoin);
		Assert.Equal(30, User.BestScore);
		Assert.Equal("SCORE_30", TestApp.Text("ScoreText"));
		Assert.Contains(Jobs.GetName(User.CurrentJobKey), TestApp.Text("InfoText"));
		// The high-score leaderboard gets the same 30.
		Assert.Equal(30, GooglePlayManager.Instance.Scores[ExternalServiceConfig.RANKINGY_KEY_DICT[ExternalServiceConfig.RankingType.HighScore]]);

		// A resumed game over must not add the 30 again, and the flag is false afterwards.
		TmpData.Entity.IsStartingGameOver = true;
		Open(SceneName.GAME_OVER);
		Assert.Equal(130, User.HaveCoin);
		Assert.False(TmpData.Entity.IsStartingGameOver);
		Tap("ReturnButton", 1.5f);
		Assert.Equal(SceneName.TITLE, Scene);
	}
}
