/*
 * Drives the night menu through the test host: it loads scenes, runs simulated seconds, and sends
 * key, touch and "call object method args" commands. It then asserts on shown objects, PlayerPrefs
 * and the log text that Out captures. MenuTest puts the audio statics back to on before and after
 * each test, and clears the gamepad flag afterwards, so no test inherits another's switches.
 * Menu() gives every test the same starting point, which is the menu scene after 0.1 s of frames.
 * MenuTests follows whole flows, while MenuRuleTests pins single rules such as saved keys, locks
 * and ignored input.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menus' tests start as a new game does: sound and music on, as MyAudioSettings' statics are on a fresh start.
public abstract class MenuTest : HostTest, IDisposable
{
	protected MenuTest()
	{
		// Set before any scene loads, so the menu's first frames read both switches as on.
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
	}

	/// <summary>
	/// An explicit implementation can't be called by its simple name, so the Dispose() below
	/// resolves to the base class's method, which runs after the statics are reset.
	/// </summary>
	void IDisposable.Dispose()
	{
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		PlayerControlsSwitch.isGamePadStatus = false;
		Dispose();
	}

	// the menu after its first frames, as the player first sees it
	protected static void Menu()
	{
		Load("NightMenuScene");
		Host.Run(0.1f);
	}
}

public class MenuTests : MenuTest
{
	[Fact]
	public void SplashStartsAdsAndAnalyticsThenLoadsTheMenu()
	{
		// At 3.8 s the splash is still the loaded scene, and the log must already show four hidden
		// banners and analytics started with the device id.
		string log = Out(() => { Load("splash"); Host.Run(3.8f); });
		Assert.Equal(4, log.Split('\n').Count(l => l.StartsWith("BannerView") && l.Contains("hidden")));
		Assert.Contains("FirebaseAnalytics: collection enabled", log);
		Assert.Contains("FirebaseAnalytics: user id " + SystemInfo.deviceUniqueIdentifier, log);
		Assert.Equal("splash", Application.loadedLevelName);
		// The switch to the menu falls within the next 0.5 s, so it happens between 3.8 s and 4.3
		// s.
		Host.Run(0.5f);
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
		Assert.True(Shown("bootCamp") && Shown("DontDestroy"));
		// The menu adds no second AdsManager to the one the splash created.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AdsManager>());
	}

	[Fact]
	public void MenuButtonsAndEscapeSwitchThePanels()
	{
		Menu();
		// The first Escape plus one frame closes the VR ad popup and leaves LiveView.
		Do("key Escape");
		Host.Frame();
		Assert.False(Shown("VR_Ad_PopUp"));
		Assert.True(Shown("LiveView"));
		// A second Escape opens the quit panel and logs an ad show and the quit event; a third
		// Escape brings LiveView back.
		string log = Out(() => Do("key Escape"));
		Assert.True(Shown("QuitPanel") && !Shown("LiveView"));
		Assert.Contains("Advertisement: show", log);
		Assert.Contains("event Quite_dialog", log);
		log = Out(() => Do("key Escape"));
		Assert.True(Shown("LiveView") && !Shown("QuitPanel"));
		Assert.Contains("TopRight): shown", log);
		Assert.Contains("event Main_menu", log);
		log = Out(() => Do("call MenuGUIManager MenuSettingsButton_Click"));
		Assert.True(Shown("SettingsPanel") && !Shown("LiveView"));
		Assert.Contains("event Setting_menu", log);
		// Back returns to LiveView, so Start opens the map from the main panel.
		Do("call MenuGUIManager MenuBackButton_Click");
		log = Out(() => Do("call MenuGUIManager MenuStartButton_Click"));
		Assert.True(Shown("MapView") && !Shown("LiveView"));
		Assert.Contains("event Level_menu", log);
		Assert.Contains("TopRight): shown", log);
		Do("key Escape");
		Assert.True(Shown("LiveView") && !Shown("MapView"));
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedAndSurviveARestart()
	{
		// The time scale is zeroed beforehand to show that loading the menu restores it to 1.
		Time.timeScale = 0;
		Menu();
		Assert.Equal(1, Time.timeScale);
		AudioSource music = Find<AudioSource>("PlaySound");
		Assert.True(music.isPlaying);
		Do("call MenuGUIManager MenuSettingsButton_Click");
		// A false argument switches music or sound off, which stops the playing source and saves 0
		// under its key.
		Do("call MenuGUIManager MenuMusic_click false");
		Do("call MenuGUIManager MenuSound_click false");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
		Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
		Assert.True(Shown("MusicOff") && !Shown("MusicOn") && Shown("SoundOff"));

		// This simulates a restart: the host is reset, the scenes are registered again and the
		// statics are put back to on. Only the saved PlayerPrefs can carry the off state across.
		Host.Quit();
		Host.Reset();
		Scenes.Register();
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		Menu();
		Do("call MenuGUIManager MenuSettingsButton_Click");
		Assert.True(Shown("MusicOff") && Shown("SoundOff") && !Shown("SoundOn"));
		music = Find<AudioSource>("PlaySound");
		Assert.False(music.isPlaying);
		// Switching music on again starts the new scene's source and saves 1.
		Do("call MenuGUIManager MenuMusic_click true");
		Assert.True(music.isPlaying && Shown("MusicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("BackgroundSound"));
	}

	[Fact]
	public void AnUnlockedLevelLoadsThroughItsEnvironmentWithTheLoadingBar()
	{
		Menu();
		Do("call MenuGUIManager MenuStartButton_Click");
		Do("call GUIlevelManager SelectLevel 1");
		Do("call MenuGUIManager MapLoadLevel");
		Assert.True(Shown("LoadingBar") && Shown("LoadingSlider"));
		Host.Run(0.1f);
		// After 0.1 s the loading slider has moved partway, somewhere between 0.1 and 0.5.
		Assert.InRange(Find<Slider>("LoadingScreen/LoadingBar/LoadingSlider").value, 0.1f, 0.5f);
		Host.Run(0.6f);
		// After 0.6 s more, the level with build index 2 is loaded with its environment's first
		// child active, and the loading screen is gone.
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(GameObject.Find("Env").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Shown("LoadingScreen"));
	}

	// the first menu's delayed start load, 8 s in, does not stop a level the player started just before
	[Fact]
	public void ALevelStartedJustBeforeTheDelayedStartLoadStillLoads()
	{
		LevelController.adCallOnlyOnce = true;
		Menu();
		// 7.8 s puts the level start just before the 8 s mark, and the 2 s run that follows
		// carries past it.
		Host.Run(7.8f);
		Do("call GUIlevelManager SelectLevel 1");
		Do("call MenuGUIManager MapLoadLevel");
		Host.Run(2);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheTutorialShowsEachStepThenTheEndDialogAndEndingRestoresTheMenu()
	{
		Menu();
		Do("call MenuTutorial StartDemoPlay");
		Assert.True(Shown("TutorialCanvas") && !Shown("MenuCanvas") && Shown("Joystick"));
		Assert.True(Shown("Knife") && !Shown("Pistol"));
		// a finger on the stick dragged past its top edge
		Do("touch 200 200 Began");
		// 25 Moved events to y 450 push the stick forward, which moves the player beyond z 1.
		for (int i = 0; i < 25; i++)
			Do("touch 200 450 Moved");
		Transform player = GameObject.Find("Soldier/Player").transform;
		Assert.True(player.position.z > 1);
		// Each of the seven steps, 0 to 6, shows its text, hand and OK together. NextControl hides
		// that step, and the complete dialog appears only after the seventh.
		for (int i = 0; i < 7; i++) {
			Assert.True(Shown("Text" + i) && Shown("Hand" + i) && Shown("OK" + i));
			Assert.False(Shown("CompleteDialog"));
			Do("call MenuTutorial NextControl");
			Assert.False(Shown("Text" + i));
		}
		Assert.True(Shown("CompleteDialog") && !Shown("NextBtnPad"));
		Assert.True(Find<InputControl>("Soldier/Player").lockControls);
		Do("call MenuTutorial EndDemoPlay");
		Assert.True(Shown("MenuCanvas") && Shown("LiveView") && !Shown("TutorialCanvas") && !Shown("CompleteDialog"));
		// Ending puts the player back at the origin and reactivates Text0, so a new demo starts at
		// step 0.
		Assert.Equal(Vector3.zero, player.position);
		Assert.True(Go("Text0").activeSelf);
	}

	// a gamepad that does not match the demo's mode ends the demo once, and the menu without a demo is left alone
	[Fact]
	public void AGamepadChangeEndsTheRunningDemoOnce()
	{
		Menu();
		// With no demo running, 2.1 s with a gamepad flagged brings no interrupt dialog.
		PlayerControlsSwitch.isGamePadStatus = true;
		Host.Run(2.1f);
		Assert.False(Shown("InterruptDialog"));
		Do("call MenuTutorial StartDemoPlay");
		// Within 1 s of starting the demo the dialog shows, and 1.1 s later both the demo and the
		// dialog are gone.
		Host.Run(1);
		Assert.True(Shown("InterruptDialog") && Shown("TutorialCanvas"));
		Host.Run(1.1f);
		Assert.True(Shown("MenuCanvas") && !Shown("TutorialCanvas") && !Shown("InterruptDialog"));
		// With the flag matching again, the demo is still running 0.5 s after it starts.
		PlayerControlsSwitch.isGamePadStatus = false;
		Do("call MenuTutorial StartDemoPlay");
		Host.Run(0.5f);
		Assert.True(Shown("TutorialCanvas"));
	}

	[Fact]
	public void TheMenuDecorationsMove()
	{
		Menu();
		Transform tiger = GameObject.Find("Tiger").transform;
		Transform fly = GameObject.Find("FlyCam").transform;
		Quaternion rotor = GameObject.Find("Tiger/TigerRotor").transform.localRotation;
		Material glow = Find<MeshRenderer>("Glow").material;
		Host.Run(1f);
		Assert.InRange(tiger.localPosition.y, 5.5f, 10f);
		Assert.True(fly.position.z > -25);
		Assert.NotEqual(rotor, GameObject.Find("Tiger/TigerRotor").transform.localRotation);
		float a = glow.color.a;
		Assert.InRange(a, 0.35f, 0.95f);
		Host.Run(0.5f);
		Assert.NotEqual(a, glow.color.a);
		// Exactly one of Star0 to Star2 is shown, and the sum of their x scales changes within 0.1
		// s.
		Assert.Single(Enumerable.Range(0, 3), i => Shown("Star" + i));
		Func<float> shine = () => Enumerable.Range(0, 3).Sum(i => Go("Star" + i).transform.localScale.x);
		float s = shine();
		Host.Run(0.1f);
		Assert.NotEqual(s, shine());
		// FlyCam is near x 0 at 1.6 s and past 0.5 by 3.1 s.
		Assert.InRange(fly.position.x, -0.1f, 0.1f);
		Host.Run(1.5f);
		Assert.True(fly.position.x > 0.5f);
	}

	[Fact]
	public void TheMenusSmallScriptsMirrorLogAndPlayClips()
	{
		Menu();
		// The Logger text mirrors MyLogger.log. The log is emptied at the end so later tests start
		// with an empty log.
		MyLogger.log = "|Calling Ads|";
		Do("call MenuGUIManager MenuSettingsButton_Click");
		Assert.True(Shown("SettingsBg"));
		Assert.Equal("|Calling Ads|", Find<Text>("MenuCanvas/Logger").text);
		Do("call MenuGUIManager MenuBackButton_Click");
		Assert.False(Shown("SettingsBg"));
		Do("call MenuGUIManager MenuStartButton_Click");
		Assert.True(Shown("MapDescription"));
		Do("key Escape");
		Assert.False(Shown("MapDescription"));
		// Three Next calls from Idle reach Fire, the fourth clip; Back steps to Run and then Idle.
		for (int i = 0; i < 3; i++)
			Do("call DemoScene Next");
		Assert.Equal("Fire", Find<Text>("MenuCanvas/AnimName").text);
		Assert.True(Find<Animation>("DemoScene").IsPlaying("Fire"));
		Do("call DemoScene Back");
		Assert.Equal("Run", Find<Text>("MenuCanvas/AnimName").text);
		Do("call DemoScene Back");
		Assert.Equal("Idle", Find<Text>("MenuCanvas/AnimName").text);
		Assert.Contains("yes", Out(() => Do("call testeeee entr")));
		Assert.Contains("exit", Out(() => Do("call testeeee exit")));
		MyLogger.log = string.Empty;
	}
}

public class MenuRuleTests : MenuTest
{
	[Theory]
	[InlineData("Level", true)]
	[InlineData("Home", false)]
	public void MenuWindowOpensTheMapOnceWhenALevelAsksForIt(string window, bool map)
	{
		// "Level" opens the map and "Home" does not; either way the key is deleted once read.
		PlayerPrefs.SetString("MenuWindow", window);
		Menu();
		Assert.Equal(map, Shown("MapView"));
		Assert.False(PlayerPrefs.HasKey("MenuWindow"));
	}

	[Fact]
	public void RemoveAdsButtonIsOffOnceBought()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		Menu();
		Assert.False(Find<Button>("MenuCanvas/LiveView/RemoveAds").interactable);
	}

	[Fact]
	public void EscapeIsIgnoredWhileALevelLoads()
	{
		Menu();
		Do("call MenuGUIManager MenuStartButton_Click");
		// The load starts without a selected level, and Escape during it leaves the map in place.
		Do("call MenuGUIManager MapLoadLevel");
		Do("key Escape");
		Assert.True(Shown("MapView") && !Shown("LiveView"));
	}

	// pressing a switch already on keeps it on: the static is set to the opposite before the toggle saves
	[Fact]
	public void ASwitchPressedTwiceStaysWhereItWasPressed()
	{
		Menu();
		Do("call MenuGUIManager MenuSound_click true");
		Do("call MenuGUIManager MenuSound_click true");
		Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
		Assert.Equal(1, MyAudioSettings.soundEffects);
		// Two false presses keep the music off and stopped.
		Do("call MenuGUIManager MenuMusic_click false");
		Do("call MenuGUIManager MenuMusic_click false");
		Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
		Assert.False(Find<AudioSource>("PlaySound").isPlaying);
	}

	// from the splash, as DontDestroy lives from there: it shows the military base for Level4 and Level5 and unpauses
	[Theory]
	[InlineData(4, 12)]
	[InlineData(9, 13)]
	public void EachLevelLoadsItsEnvironmentFirst(int level, int env)
	{
		// currentLevel one below the chosen level makes that level the next to clear, so it is
		// unlocked.
		PlayerPrefs.SetInt("currentLevel", level - 1);
		Load("splash");
		Menu();
		Do("call GUIlevelManager SelectLevel " + level);
		Do("call MenuGUIManager MapLoadLevel");
		// Up to 50 frames are run while the menu, index 1, is still loaded, waiting for the
		// environment scene (12 or 13).
		for (int i = 0; i < 50 && Application.loadedLevel == 1; i++)
			Host.Frame();
		Assert.Equal(env, Application.loadedLevel);
		// Time is stopped before the level arrives, and the level sets it back to 1; the level's
		// index is its number plus one.
		Time.timeScale = 0;
		Host.Run(0.4f);
		Assert.Equal(level + 1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("millitaryBase") == (level == 4) && Shown("bootCamp") == (level != 4));
	}

	// the Env kept across loads is known to the LevelController that the next menu visit adds
	[Fact]
	public void ALevelOfAnotherEnvironmentAfterATripToTheMenuReplacesTheEnvironment()
	{
		PlayerPrefs.SetInt("currentLevel", 3);
		Menu();
		Do("call GUIlevelManager SelectLevel 2");
		Do("call MenuGUIManager MapLoadLevel");
		Host.Run(2);
		// A true argument returns from level 2 to the menu, so the next level 4 load must swap the
		// kept Env for a single military base.
		Do("call LevelControl MenuButton_Click true");
		Host.Run(2);
		Do("call GUIlevelManager SelectLevel 4");
		Do("call MenuGUIManager MapLoadLevel");
		Host.Run(3);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Single(Host.AllObjects(), o => o.name == "Env");
		Assert.True(Shown("MilitaryBase") && !Shown("BootCamp"));
	}

	[Fact]
	public void ALevelPastTheNextToClearIsLocked()
	{
		// With currentLevel 3 the next level to clear is 4, so level 5 stays locked and no loading
		// screen appears.
		PlayerPrefs.SetInt("currentLevel", 3);
		Menu();
		Do("call GUIlevelManager SelectLevel 5");
		Do("call MenuGUIManager MapLoadLevel");
		Host.Run(0.5f);
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
		Assert.False(Shown("LoadingScreen") || Shown("LoadingBar"));
	}
}
