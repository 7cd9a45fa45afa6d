/*
 * Boots the app as a fresh process would, through TestApp, and checks what survives a quit and
 * restart: best score and coins on Title, the scene to resume at, language, mute and colour-mode
 * settings, levels and statue effects. Save files are found by fixed names in the save folder and
 * read back with the AES key and IV that decrypt them. Links, sharing, ranking and ads are checked
 * by capturing what the host prints to the console while a button is tapped. The last test records
 * the scene navigator's events to check the order of one scene move.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start (Load to Title), the Title and Option screens, and the save data, through the host's boot.</summary>
public class StartTests
{
	/// <summary>
	/// Two seconds after each tap let a screen's fade finish before the next step.
	/// </summary>
	static void Tap(string name)
	{
		EngineHost.Tap(TestApp.Find(name));
		EngineHost.Run(2);
	}

	/// <summary>
	/// Console output goes to a StringWriter for the action only; the finally restores the old
	/// writer even if the action throws, so later output is printed normally.
	/// </summary>
	static string Printed(Action action)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>Moves to the game-over screen with the result, as the dungeon does at a run's end.</summary>
	static void ToGameOver(ResultType result)
	{
		// The result is stored before the move, because the game-over screen shows it when built;
		// three seconds cover the fade out and back in.
		TmpData.Entity.ResultType = result;
		SceneNavigator.Instance.MoveScene("GameOver", 999);
		EngineHost.Run(3);
	}

	/// <summary>
	/// Save files live in one subfolder of the save folder under fixed names.
	/// </summary>
	static string SavePath(string file) => Path.Combine(TestApp.SaveFolder, "ptuNKGgyXYKEATEYBewW", file);

	/// <summary>
	/// Writes a private field by name through the host kit, so a test can seed values that play
	/// would otherwise have to build up.
	/// </summary>
	static void SetField(object target, string field, object value) => Host.Kit.Set(target, field, value);

	[Fact]
	public void StartReachesTitleWithItsMusicBestScoreAndCoins()
	{
		TestApp.Start();
		// Best score and coins are set directly, then the restart must write and read them back:
		// 12 shows as 0012 and 345 as 00345.
		SetField(UserData.Entity, "_bestScore", 12);
		SetField(UserData.Entity, "_haveCoin", 345);
		TestApp.Restart();

		Assert.Equal("Title", SceneNavigator.Instance.CurrentSceneName);
		Assert.Equal("0012", TestApp.Find("TitleBestScoreText").GetComponent<Text>().text);
		Assert.Equal("00345", TestApp.Find("TitleHaveCoinText").GetComponent<Text>().text);
		var music = BGMManager.Instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("BGM_01_Title", music.clip.name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void StartResumesAtTheSavedScene()
	{
		TestApp.Start();
		ToGameOver(ResultType.GameOver);
		// The game-over scene was saved as the resume point, so the next boot lands there instead
		// of Title.
		TestApp.Restart();

		Assert.Equal("GameOver", SceneNavigator.Instance.CurrentSceneName);
	}

	[Fact]
	public void OptionLanguageSwitchChangesTheFontsAndIsKept()
	{
		TestApp.Reset();
		// Japanese is set before Boot, so the later switch to English is a real change.
		SettingData.Entity.LanguageType = LanguageType.Japanese;
		Host.Program.Boot();
		EngineHost.Run(3);
		Tap("OptionButton");

		Tap("EnglishButton");
		Assert.Equal(LanguageType.English, SettingData.Entity.LanguageType);
		// The button for the language already chosen is disabled.
		Assert.False(TestApp.Find("EnglishButton").GetComponent<Button>().interactable);
		Tap("BackButton");

		// Back on Title the text uses the English font, and a fresh read of the same folder still
		// gives English, so the choice was saved.
		Assert.Equal("EN_Font2", TestApp.Find("TitleBestScoreText").GetComponent<Text>().font.name);
		TestApp.Reset(TestApp.SaveFolder);
		Assert.Equal(LanguageType.English, SettingData.Entity.LanguageType);
	}

	[Fact]
	public void MutingStopsTheMusicAndSoundsAndIsKept()
	{
		TestApp.Start();
		Tap("OptionButton");

		Tap("BGMOffButton");
		Tap("SEOffButton");
		// Both mutes survive the restart: the music stays stopped and both managers report mute.
		Assert.False(BGMManager.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.True(SEManager.Instance.IsMute);
		TestApp.Restart();
		Assert.True(BGMManager.Instance.IsMute);
		Assert.False(BGMManager.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.True(SEManager.Instance.IsMute);
	}

	[Fact]
	public void ColourModeButtonIsHiddenUntilPaidAndThenSwitchesTheSprites()
	{
		TestApp.Start();
		Tap("OptionButton");
		// Before payment the colour-mode button is missing or inactive.
		Assert.DoesNotContain(EngineHost.AllObjects, o => o.name == "ChangeColorModeButton" && o.activeInHierarchy);

		// With the paid flag set, leaving and reopening Option builds it again with the button
		// shown.
		UserData.Entity.IsVariableColorMode = true;
		Tap("BackButton");
		Tap("OptionButton");
		// The logo sprite is kept before switching, so NotSame shows that the sprite manager now
		// returns another one.
		var oneBit = SpriteManager.Instance.GetSprite("TitleLogo");
		Tap("ChangeColorModeButton");
		Assert.True(UserData.Entity.IsColorMode);
		Assert.NotSame(oneBit, SpriteManager.Instance.GetSprite("TitleLogo"));
		Assert.Equal("ThreeBitButton", TestApp.Find("ChangeColorModeButton").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void SaveDataIsWrittenEncryptedOnPauseEscapeAndQuit()
	{
		TestApp.Start();
		var userData = SavePath("SkXcbRnUwQmtLPyTeKSu");
		Assert.True(File.Exists(userData)); // written on the fade-out to Title
		// The file shows no field name in plain text; decoding its Base64 and decrypting it with
		// AES-CBC does show one.
		Assert.DoesNotContain("_haveCoin", File.ReadAllText(userData));
		// AES with a fixed key and IV, so that the next start (a new cipher) reads it
		var aes = System.Security.Cryptography.Aes.Create();
		aes.Key = System.Text.Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
		Assert.Contains("\"_haveCoin\"", System.Text.Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(File.ReadAllText(userData)), System.Text.Encoding.UTF8.GetBytes("YOUR_AES_IV_16BY"))));

		// Pause, a 0.1-second Escape key and quit must each write the user file; it is deleted
		// before each, so only that event can have written it again.
		foreach (Action save in new Action[] { () => EngineHost.ApplicationPause(true), () => Host.Program.Command("key Escape 0.1"), EngineHost.ApplicationQuit })
		{
			File.Delete(userData);
			save();
			Assert.True(File.Exists(userData));
		}
		// Quit also asks the engine to stop, and the other two save files exist as well.
		Assert.True(EngineHost.QuitRequested);
		Assert.True(File.Exists(SavePath("rdEnjxTrEAPyfUcucreG")) && File.Exists(SavePath("juBsFAABRZxuQrNSaQTA")));
	}

	[Fact]
	public void SaveDataReadsBackWithLevelsAndStatueEffects()
	{
		TestApp.Start();
		// A Knight level, SE mute and a three-floor LifeBlessing are saved on quit; the effect is
		// then cleared in memory, so the value checked after the start can only come from the
		// file.
		UserData.Entity.IncreaseLv("Knight");
		SettingData.Entity.IsMuteSE = true;
		DungeonData.StatueEffectTimeDict[StatueEffectType.LifeBlessing] = 3;
		EngineHost.ApplicationQuit();
		DungeonData.StatueEffectTimeDict.Clear();
		TestApp.Start(TestApp.SaveFolder); // LoadToTitle resumes the dungeon data

		Assert.Equal(1, UserData.Entity.GetLv("Knight"));
		Assert.True(SettingData.Entity.IsMuteSE);
		Assert.Equal(3, DungeonData.StatueEffectTimeDict[StatueEffectType.LifeBlessing]);
	}

	[Fact]
	public void DeveloperLinksOpenTheUrlsAndTheMailer()
	{
		TestApp.Start();
		Tap("OptionButton");

		// All four taps are captured together, and each must print its OpenURL line.
		var printed = Printed(() => { foreach (var link in new[] { "AllAppButton", "ReviewButton", "TwitterButton", "MailButton" }) Tap(link); });

		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=sample.dev", printed);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", printed);
		Assert.Contains("OpenURL: https://twitter.com/sample_dev", printed);
		Assert.Contains("OpenURL: mailto:support@developer.example?subject=", printed);
	}

	[Fact]
	public void RankingSendsTheScoreAndShowsTheLeaderboard()
	{
		TestApp.Start();
		// The run's 77 coins become the best score through SaveResult, and the ranking tap must
		// report 77.
		DungeonData.FluctuateCoin(77);
		UserData.Entity.SaveResult();

		var printed = Printed(() => Tap("RankingButton"));

		Assert.Equal(77, UserData.Entity.BestScore);
		// Only output after the first "leaderboards" is searched, so a 77 printed earlier does not
		// count.
		Assert.Contains("77", printed.Substring(printed.IndexOf("leaderboards")));
	}

	[Fact]
	public void ShareSendsTheMessageWithItsUrl()
	{
		TestApp.Start();
		ToGameOver(ResultType.GameOver);

		// A game-over share writes a screenshot into the save folder and prints its path after the
		// share URL.
		var image = Path.Combine(TestApp.SaveFolder, "image.png");
		var printed = Printed(() => Tap("ShareButton"));

		Assert.Contains("[Share]", printed);
		Assert.Contains(ExternalServiceConfig.SHARE_URL + " image: " + image, printed);
		Assert.True(File.Exists(image));

		// A give-up shares without the screenshot.
		TmpData.Entity.ResultType = ResultType.GiveUp;
		Assert.DoesNotContain("image:", Printed(() => Tap("ShareButton")));
	}

	[Fact]
	public void EveryGameOverInASessionShowsItsInterstitialOnReturn()
	{
		TestApp.Start();
		// Two passes check that every return from game over shows an interstitial, not just the
		// first in the session.
		for (int i = 0; i < 2; i++)
		{
			ToGameOver(ResultType.GiveUp);
			Assert.Contains("AdfurikunController.showIntersAd(", Printed(() => Tap("ReturnButton")));
		}
	}

	[Fact]
	public void MoveSceneFadesOutLoadsAndFadesInInOrder()
	{
		TestApp.Start();
		var navigator = SceneNavigator.Instance;
		var events = new List<string>();
		// Each handler records the current scene name as well, so the list shows the order of
		// events and when the scene changed.
		navigator.OnBeginMoveScene += name => events.Add("begin " + name + " from " + navigator.CurrentSceneName);
		navigator.OnFinishedFadeOut += () => events.Add("faded out");
		navigator.OnLoadedScene += no => events.Add("loaded " + navigator.CurrentSceneName);
		navigator.OnFinishedFadeIn += () => events.Add("faded in " + navigator.IsFading);

		// The second MoveScene comes during the fade and is ignored: only the move to Option is
		// recorded.
		navigator.MoveScene("Option");
		navigator.MoveScene("Book");
		Assert.True(navigator.IsFading);
		EngineHost.Run(2);

		// "faded in False" shows that IsFading is already cleared when the fade-in event fires.
		Assert.Equal(new[] { "begin Option from Title", "faded out", "loaded Option", "faded in False" }, events);
		Assert.False(navigator.IsFading);
	}
}
