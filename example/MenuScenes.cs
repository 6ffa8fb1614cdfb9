/*
 * Registers the scenes that come before the levels: the splash at index 0, the night menu at index
 * 1 and three environment scenes at indexes 11 to 13, each built by a lambda given to Host. The
 * menu builder creates its objects first and then hands them to MenuGUIManager, MenuTutorial and
 * LevelController as fields. Much of the menu starts hidden. The menu's objects and the tutorial's
 * objects are gathered into two arrays for MenuTutorial.
 */
using UnityEngine;
using UnityEngine.UI;

// The start: the splash, the night menu with its settings, level map, loading bar and controls tutorial, and the three environment scenes the levels load first.
public static partial class Scenes
{
	static void RegisterMenus()
	{
		// splash: the menu 4 s later; DontDestroy keeps the two old environments and switches them by level
		Host.AddScene(0, "splash", () => {
			Ads();
			Obj<splash>("splash");
			// The two environment holders are children of DontDestroy and are built in the splash,
			// before the menu.
			DontDestroy d = Obj<DontDestroy>("DontDestroy");
			d.bootCamp = Obj("bootCamp", d.gameObject);
			d.millitaryBase = Obj("millitaryBase", d.gameObject);
		});

		// the night menu: its panels, the loading screen LevelController keeps, the soldier rig (pistol held) and the tutorial's
		// steps (text, hand and OK grouped by child index: 7 touch, 8 gamepad), the fly-through camera and the decorations
		Host.AddScene(1, "NightMenuScene", () => {
			Ads();
			Obj<MenuTimeScale>("MenuTimeScale");
			Obj<MyAudioSettings>("MyAudioSettings");
			Obj<AudioSource>("PlaySound").gameObject.AddComponent<PlaySound>().buttonClickSound = new AudioClip { name = "click" };
			GameObject ui = Obj("MenuCanvas");
			MenuGUIManager m = Obj<MenuGUIManager>("MenuGUIManager");
			m.LiveView = Panel("LiveView", ui, true);
			m.MapView = Panel("MapView", ui, false);
			m.SettingsPanel = Panel("SettingsPanel", ui, false);
			m.QuitPanel = Panel("QuitPanel", ui, false);
			// The quit panel carries the AdMob interstitial action.
			m.QuitPanel.AddComponent<CallSelectedAd>().action = CallSelectedAd.PerformThis.CallAdMobInterstitial;
			// Each of the four panels gets an Image as its backdrop.
			foreach (GameObject p in new[] { m.LiveView, m.MapView, m.SettingsPanel, m.QuitPanel })
				p.AddComponent<Image>();
			m.musicOn = Obj<Button>("MusicOn", m.SettingsPanel).gameObject;
			m.musicOff = Obj<Button>("MusicOff", m.SettingsPanel).gameObject;
			m.soundOn = Obj<Button>("SoundOn", m.SettingsPanel).gameObject;
			m.soundOff = Obj<Button>("SoundOff", m.SettingsPanel).gameObject;
			m.removeAds = Obj<Button>("RemoveAds", m.LiveView).gameObject;
			m.VR_Ad_PopUp = Obj<Image>("VR_Ad_PopUp", m.LiveView).gameObject;
			GameObject bg = Obj<Image>("SettingsBg", ui).gameObject;
			GameObject description = Label("MapDescription", ui, "Select a mission").gameObject;
			bg.SetActive(false);
			description.SetActive(false);
			// The settings backdrop and the map description start hidden and are handed to
			// components on the settings and map panels.
			m.SettingsPanel.AddComponent<Enableactive>().Bg = bg;
			m.MapView.AddComponent<TextActivation>().Description = description;
			Obj<Text>("Logger", ui).gameObject.AddComponent<MyLogger>();
			GameObject shine = Obj<ShineEffect>("Shine", m.LiveView).gameObject;
			// Three stars under the shine effect, all hidden.
			for (int i = 0; i < 3; i++)
				Obj<Image>("Star" + i, shine).gameObject.SetActive(false);

			GameObject loading = Panel("LoadingScreen", null, false);
			// The loading bar sits hidden inside a hidden screen, and its slider is shared: the
			// menu manager and LevelController hold the same Slider.
			m.LevelLoader = Obj<Slider>("LoadingSlider", Panel("LoadingBar", loading, false));
			Obj<LevelController>("LevelController").loadingSlider = m.LevelLoader;
			Obj<GUIlevelManager>("GUIlevelManager");

			m.soldier = Panel("Soldier", null, false);
			MenuTutorial t = Obj<MenuTutorial>("MenuTutorial");
			t.player = Obj("Player", m.soldier).transform;
			t.inputControl = t.player.gameObject.AddComponent<InputControl>();
			// The menu soldier's input starts locked.
			t.inputControl.lockControls = true;
			t.fpsRigidBodyWalker = t.player.gameObject.AddComponent<FPSRigidBodyWalker>();
			t.FPSplayerComponenet = t.player.gameObject.AddComponent<FPSPlayer>();
			t.smoothMouseLook = Obj<SmoothMouseLook>("MouseLook", t.player.gameObject);
			t.mainCamera = Obj<Camera>("PlayerCamera", t.smoothMouseLook.gameObject);
			t.weaponCamera = Obj<Camera>("WeaponCamera", t.mainCamera.gameObject);
			t.playerWeapons = Obj<PlayerWeapons>("Weapons", t.weaponCamera.gameObject);
			t.Knife = Obj("Knife", t.playerWeapons.gameObject);
			t.knifeWeaponBehaviour = t.Knife.AddComponent<WeaponBehavior>();
			t.knifeWeaponBehaviour.haveWeapon = true;
			// Slot 0 is the knife and slot 1 the pistol. currentWeapon = 1 picks the pistol and
			// the knife object is hidden, matching the rig that holds the pistol.
			t.playerWeapons.weaponOrder = new[] { t.Knife, Obj<WeaponBehavior>("Pistol", t.playerWeapons.gameObject).gameObject };
			t.playerWeapons.currentWeapon = 1;
			t.Knife.SetActive(false);

			GameObject tut = Panel("TutorialCanvas", null, false);
			// Builds a hidden step group of 3n children in a fixed order. For n = 7 that is Text0
			// to Text6 (reading "Step 1" to "Step 7") at child indexes 0 to 6, Hand0 to Hand6 at 7
			// to 13, and OK0 to OK6 at 14 to 20. The cast to Component gives the two conditional
			// branches one type.
			System.Func<string, int, GameObject> steps = (name, n) => {
				GameObject p = Obj(name, tut);
				for (int i = 0; i < 3 * n; i++) {
					Component c = i < n ? Label("Text" + i, p, "Step " + (i + 1)) : i < 2 * n ? (Component)Obj<Image>("Hand" + i % n, p) : Obj<Button>("OK" + i % n, p);
					c.gameObject.SetActive(false);
				}
				return p;
			};
			t.tutHandParent = steps("TutHands", 7);
			t.tutHandParentPad = steps("TutHandsPad", 8);
			joystickControls stick = Obj<joystickControls>("Joystick", tut);
			stick.js = stick.gameObject.AddComponent<Joystick>();
			stick.player = t.inputControl;
			t.Joystick = stick.gameObject;
			t.text = Label("KeyText", tut);
			t.sample = Label("Sample", tut);
			t.NextBtn = Obj<Button>("NextBtn", tut).gameObject;
			t.completeDialog = Label("CompleteDialog", tut, "Tutorial complete").gameObject;
			t.InterruptDialog = Label("InterruptDialog", tut).gameObject;
			t.GamePadImage = Obj<Image>("GamePadImage", tut).gameObject;
			t.NextBtnPad = Obj<Button>("NextBtnPad", t.GamePadImage).gameObject;
			t.axesBoxes = Obj("AxesBoxes", tut);
			foreach (GameObject go in new[] { t.Joystick, t.completeDialog, t.InterruptDialog, t.GamePadImage, t.axesBoxes })
				go.SetActive(false);

			GameObject fly = Obj<Camera>("FlyCam", null, "MainCamera").gameObject;
			fly.AddComponent<FlyCam>();
			fly.AddComponent<RotationLerp>();
			fly.transform.position = new Vector3(0, 20, -30);
			GameObject wp = Obj<WaypointCam>("Waypoints").gameObject;
			for (int i = 0; i < 4; i++)
				Obj("Waypoint" + i, wp).transform.position = new Vector3(i == 1 || i == 2 ? 60 : 0, 20, i < 2 ? 0 : 60);
			// Two groups handed to MenuTutorial: the menu canvas with the fly camera, and the
			// tutorial canvas with its two Next buttons.
			t.menuObjs = new[] { ui, fly };
			t.tutObjs = new[] { tut, t.NextBtn, t.NextBtnPad };
			GameObject tiger = Obj<StartHeliAnim>("Tiger").gameObject;
			tiger.transform.localPosition = new Vector3(0, 15, -3.64f);
			TigerRotorRotation rotor = Obj<TigerRotorRotation>("TigerRotor", tiger);
			rotor.speed = 1000;
			rotor.y = true;
			Obj<MeshRenderer>("Glow").gameObject.AddComponent<ColorChanger>();
			DemoScene demo = Obj<Animation>("DemoScene").gameObject.AddComponent<DemoScene>();
			// Three named clips, Idle, Run and Fire, with a label on the menu canvas as
			// DisplayText.
			demo.anim = new[] { new AnimationClip { name = "Idle" }, new AnimationClip { name = "Run" }, new AnimationClip { name = "Fire" } };
			demo.DisplayText = Label("AnimName", ui);
			Obj<testeeee>("testeeee");
		});

		// the environments the levels stand in (LevelController: 11 boot camp, 12 military base, 13 the new base); Env survives
		// the level's load and LevelController shows its child 0
		string[] envs = { "BootCamp", "MilitaryBase", "MilitaryBaseNew" };
		// Registers BootCampEnv, MilitaryBaseEnv and MilitaryBaseNewEnv at indexes 11, 12 and 13.
		// env is declared inside the loop body, so each lambda captures its own name.
		for (int i = 0; i < envs.Length; i++) {
			string env = envs[i];
			Host.AddScene(11 + i, env + "Env", () => {
				Ads();
				DontDestroy d = Obj<DontDestroy>("Env");
				// Switching is turned off on this holder, unlike on the splash's DontDestroy.
				d.EnableEnvSwitching = false;
				// the terrain tool's markers on the ground, a tree and a billboard
				GameObject ground = Panel(env, d.gameObject, false);
				ground.AddComponent<T4MPartSC>();
				Obj<T4MPlantObjSC>("Tree", ground);
				T4MBillBObjSC bill = Obj<T4MBillBObjSC>("Billboard", ground);
				bill.Render = bill.gameObject.AddComponent<Renderer>();
				bill.Transf = bill.transform;
				Obj("Lights", d.gameObject);
			});
		}
	}
}
