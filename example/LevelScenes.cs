/*
 * Builds each commando level scene from code. RegisterLevels registers one builder per level, and
 * BuildLevel assembles the player rig, the intro, the HUD, the mission trigger, the enemies, the
 * climbing aids and a few extras for particular levels, wiring components to one another by direct
 * field assignment. The helpers LevelArt, LevelAt and LevelTrigger make named placeholder sprites,
 * place objects at world positions and add trigger colliders. Objects are created before anything
 * that takes a reference to them: the weapons exist before the intro and HUD read them, and the
 * radar exists before level 5 replaces the starter's list. The level number n picks the goal text,
 * the kind of joystick and which extra content is built.
 */
using UnityEngine;
using UnityEngine.UI;

// The commando levels: Level1 to Level9 (build indexes 2 to 10), one builder parameterised by the level number.
public static partial class Scenes
{
	/// <summary>
	/// Goal text for each level, read as levelGoals[n - 1], so the nine entries line up with Level1
	/// to Level9: BuildLevel(1) uses the first entry and BuildLevel(9) the last.
	/// </summary>
	static readonly string[] levelGoals = { "Eliminate the enemy patrol", "Reach the extraction point", "Reach the extraction point",
		"Clear the guards, then reach the extraction point", "Plant the bombs before the timer runs out", "Destroy the supply crates",
		"Reach the extraction point", "Reach the extraction point", "Reach the helipad" };

	/// <summary>
	/// Registers nine scenes: level n gets build index n + 1 and the name "Level" + n, so Level1 is
	/// index 2 and Level9 is index 10.
	/// </summary>
	static void RegisterLevels()
	{
		for (int n = 1; n <= 9; n++) {
			// The copy is needed because every lambda made in a for loop shares the loop's
			// variable. Capturing n directly would make every builder run with the value left
			// after the loop ends, 10, and levelGoals[9] would be out of range.
			int level = n;
			Host.AddScene(level + 1, "Level" + level, () => BuildLevel(level));
		}
	}

	// placeholders named after the art they stand for
	static Sprite[] LevelArt(params string[] names)
	{
		// Each sprite is new and empty except for its name, and the array keeps the order of the
		// names, which callers index into.
		Sprite[] art = new Sprite[names.Length];
		for (int i = 0; i < names.Length; i++)
			art[i] = new Sprite { name = names[i] };
		return art;
	}

	/// <summary>
	/// Sets the world position, not the local one, even for a child, and returns the same object so
	/// the call can be chained with Obj and AddComponent.
	/// </summary>
	static GameObject LevelAt(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Adds a collider of type T marked as a trigger and sets its radius for sphere and capsule
	/// colliders; any other collider type keeps its default size and the radius argument is
	/// ignored.
	/// </summary>
	static T LevelTrigger<T>(GameObject go, float radius) where T : Collider
	{
		T c = go.AddComponent<T>();
		c.isTrigger = true;
		if (c is SphereCollider) (c as SphereCollider).radius = radius;
		if (c is CapsuleCollider) (c as CapsuleCollider).radius = radius;
		return c;
	}

	static void BuildLevel(int n)
	{
		Ads();
		Obj<PlaySound>("PlaySound").gameObject.AddComponent<AudioSource>();
		// a level loaded straight from the host gets the loader that the menu keeps across scenes
		if (!LevelController.instance) {
			LevelController loader = Obj<LevelController>("LevelController");
			// The slider sits two levels deep, LoadingScreen > LoadingPanel > LoadingSlider, which
			// is what parent.parent on the next line relies on to hide the whole LoadingScreen.
			loader.loadingSlider = Obj<Slider>("LoadingSlider", Obj("LoadingPanel", Obj("LoadingScreen")));
			loader.loadingSlider.transform.parent.parent.gameObject.SetActive(false);
		}

		// the player rig: walker, input hub, health, touch controls; camera holder, main camera, weapons
		GameObject player = Obj("Player", null, "Player");
		// Kinematic, so physics forces and gravity do not move the player body.
		player.AddComponent<Rigidbody>().isKinematic = true;
		player.AddComponent<SphereCollider>();
		InputControl input = player.AddComponent<InputControl>();
		FPSRigidBodyWalker walker = player.AddComponent<FPSRigidBodyWalker>();
		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		// The chained assignment starts the player at full health by setting both fields to 1000.
		fps.hitPoints = fps.maximumHitPoints = 1000;
		PlayerGUIControls touch = player.AddComponent<PlayerGUIControls>();
		// The skin gets six empty styles up front, so every entry of the array holds a style
		// rather than null.
		touch.guiSkin = new GUISkin { name = "CommandoSkin", customStyles = new GUIStyle[6] };
		for (int i = 0; i < 6; i++)
			touch.guiSkin.customStyles[i] = new GUIStyle();
		player.AddComponent<PickUpButtonStatic>();
		SmoothMouseLook look = Obj<SmoothMouseLook>("CameraHolder", player);
		// Eye height: the camera holder sits 1.6 above the player's origin.
		look.transform.localPosition = new Vector3(0, 1.6f, 0);
		GameObject cam = Obj("MainCamera", look.gameObject, "MainCamera");
		Camera camera = cam.AddComponent<Camera>();
		PlayerWeapons pw = Obj<PlayerWeapons>("Weapons", cam, "gun");
		cam.AddComponent<CameraKick>().weaponObj = pw.gameObject;
		// The two arrays are indexed together, and the index is also the weapon's slot in
		// weaponOrder; the intro below reads slot 1 as the knife.
		string[] weapons = { "Unarmed", "Knife", "Pistol", "Shotgun", "MP5", "AK47", "M4", "Sniper" };
		int[] clips = { 0, 0, 12, 8, 30, 30, 30, 10 };
		pw.weaponOrder = new GameObject[weapons.Length];
		for (int i = 0; i < weapons.Length; i++) {
			WeaponBehavior w = Obj<WeaponBehavior>(weapons[i], pw.gameObject);
			// Only Unarmed (index 0) and Pistol (index 2) start owned.
			w.haveWeapon = i == 0 || i == 2;
			// The chained assignment gives a full clip: the Pistol gets 12 loaded, 12 per clip and
			// 12 to reload, with 36 in reserve from the next line; Unarmed and Knife get 0
			// everywhere.
			w.bulletsLeft = w.bulletsPerClip = w.bulletsToReload = clips[i];
			w.ammo = clips[i] * 3;
			// The knife (index 1) hits for 35 and every other slot for 20.
			w.damage = i == 1 ? 35 : 20;
			pw.weaponOrder[i] = w.gameObject;
			// Only the Unarmed object starts active, so the player begins empty-handed.
			w.gameObject.SetActive(i == 0);
		}

		LevelControl control = Obj<LevelControl>("LevelControl");
		Obj<PlayerProfile>("PlayerProfile");
		GameObject instructions = Obj("Instructions");
		instructions.AddComponent<InstructionsManager>();
		// Five hidden labels under Instructions, each named by its id. The mission label shows the
		// level's goal (for n = 5, "Plant the bombs before the timer runs out"); the others show
		// their id with underscores turned into spaces, such as "all bombs planted".
		foreach (string id in new[] { "mission_" + n, "what_to_do", "explosive_material", "all_bombs_planted", "mission_complete" })
			Label(id, instructions, id == "mission_" + n ? levelGoals[n - 1] : id.Replace('_', ' ')).gameObject.SetActive(false);
		Obj<GHQCommunication>("GHQ", instructions).gameObject.AddComponent<AudioSource>();
		GameScores scores = Obj<GameScores>("GameScores");

		// the intro: the soldier hands over the radio; skipping it starts the level
		LevelRestartManager intro = Obj<LevelRestartManager>("LevelRestartManager");
		intro.soldier = Obj("Soldier", intro.gameObject);
		intro.soldier.AddComponent<Animator>();
		intro.soldier.AddComponent<AnimationController>();
		// The hand is a child of the soldier, so it moves with the soldier object.
		intro.throwWeapon = Obj<ThrowWeapon>("SoldierHand", intro.soldier);
		intro.Wireless = Obj("Wireless", intro.gameObject);
		intro.AnimationCamera = Obj<Camera>("AnimationCamera", intro.gameObject).gameObject;
		intro.AnimationGUI = Obj("AnimationGUI", intro.gameObject);
		Obj<Button>("SkipButton", intro.AnimationGUI);
		intro.SpawnPoint = Obj("SpawnPoint", intro.gameObject);
		intro.pw = pw;
		intro.sml = look;
		intro.player = player;
		intro.playerCamera = camera;
		// weaponOrder[1] is the Knife built above, and the same WeaponBehavior is handed to the
		// pickup below, so the intro and the pickup refer to one weapon.
		intro.knifeWeapon = pw.weaponOrder[1].GetComponent<WeaponBehavior>();
		// The knife pickup stands in the world at (2.3, 1, 4.6) and is tagged PickUp, with a
		// sphere collider added on the next line.
		intro.knife = LevelAt(Obj("KnifePickup", null, "PickUp"), 2.3f, 1, 4.6f);
		intro.knife.AddComponent<SphereCollider>();
		intro.knife.AddComponent<WeaponPickup>().weapon = intro.knifeWeapon;
		pickUpButton knifeIcon = Obj<pickUpButton>("KnifeIcon", intro.knife);
		knifeIcon.playerCamera = cam.transform;
		// The icon floats one unit above the pickup and is given the player's camera transform.
		knifeIcon.transform.localPosition = Vector3.up;
		// A small trigger, radius 0.3, on the icon's Button child.
		LevelTrigger<SphereCollider>(Obj("Button", knifeIcon.gameObject), 0.3f);
		StartScenceManager starter = Obj<StartScenceManager>("StartScenceManager");

		// the HUD: play controls, health and armour, a stick (the older touch stick in Level1), dialogs, shop, map
		GameObject hud = Obj("HUD");
		GUIUpdatePlayMode gui = hud.AddComponent<GUIUpdatePlayMode>();
		HealthScript health = hud.AddComponent<HealthScript>();
		hud.AddComponent<PlayerControlsSwitch>();
		GameObject play = Obj("PlayDialog", hud);
		gui.btn_zoom = Obj<Button>("ZoomButton", play);
		gui.btn_reload = Obj<Button>("ReloadButton", play);
		gui.btn_stand = Obj<Button>("StandButton", play).gameObject;
		gui.btn_crouch = Obj<Button>("CrouchButton", play).gameObject;
		gui.btn_climb = Obj<Button>("ClimbButton", play);
		gui.btn_climb.gameObject.AddComponent<GUIEvents>();
		gui.btn_Silencer = Obj<Button>("SilencerButton", play);
		gui.btn_Silencer.gameObject.AddComponent<Image>();
		Label("SilencerBullets", gui.btn_Silencer.gameObject);
		gui.btn_Silencer_Normal = Color.white;
		gui.btn_Silencer_Disabled = new Color(0.5f, 0.5f, 0.5f);
		gui.sldr_reload = Obj<Slider>("ReloadBar", play);
		gui.btn_taptopick = Obj<Button>("TapToPick", play).gameObject;
		gui.text_taptopickPad = Label("PickWithPad", play, "Press A to pick up").gameObject;
		gui.Guns = LevelArt("Knife", "Pistol", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Unarmed");
		gui.currentWeapon = Obj<Image>("WeaponImage", play);
		gui.txt_ammo = Label("Ammo", play);
		gui.txt_Timer = Label("BombTimerText", play);
		gui.txt_Timer.gameObject.SetActive(false);
		gui.playerWeapons = pw;
		gui.fpsRigidBodyWalker = walker;
		gui.btnBomb = Obj<Button>("BombButton", play).gameObject;
		// Five health stages from full to empty; three armour stages follow below.
		health.healthImages = LevelArt("Health100", "Health75", "Health50", "Health25", "Health0");
		health.currentIndicator = Obj<Image>("HealthImage", play);
		health.playerHealthScript = fps;
		health.armorImages = LevelArt("Armor1", "Armor2", "Armor3");
		health.armor = Obj<Image>("ArmorImage", play);
		health.armorText = Label("ArmorText", health.armor.gameObject);
		// The recovery panel starts hidden and is shared: HealthScript and LevelControl hold the
		// same object.
		health.HealthRecoveryPanel = Panel("HealthRecovery", hud, false);
		Obj<Slider>("SavedHealth", Obj("Panel", health.HealthRecoveryPanel));
		control.HealthRecoveryDialog = health.HealthRecoveryPanel;
		control.playDialog = play;
		control.joystick = Obj("Joystick", hud);
		// Both branches hand the stick the player's single InputControl, so either stick drives
		// the same input hub.
		if (n == 1) {
			joystickControls stick = control.joystick.AddComponent<joystickControls>();
			stick.js = control.joystick.AddComponent<Joystick>();
			stick.player = input;
		} else {
			JoystickControlsNew moveStick = Obj<JoystickControlsNew>("MovementJoystick", control.joystick);
			moveStick.MovementJoystick = moveStick.gameObject.AddComponent<CNAbstractController>();
			moveStick.inputControl = input;
		}
		control.pauseDialog = Panel("PauseDialog", hud, false);
		GameObject shop = Obj("Shop", control.pauseDialog);
		ShopProducts products = shop.AddComponent<ShopProducts>();
		products.maxLevels = 5;
		// Names and prices are paired by index: Knife damage costs 100, Sniper magazine 200 and
		// the three other magazines 150 each.
		string[] upgrades = { "Knife damage", "Sniper magazine", "MP5 magazine", "M4 magazine", "AK47 magazine" };
		int[] prices = { 100, 200, 150, 150, 150 };
		products.upgrades = new Product[upgrades.Length];
		ShopLockManager shopLock = shop.AddComponent<ShopLockManager>();
		shopLock.pw = pw;
		shopLock.shopBG = shop.AddComponent<Image>();
		shopLock.items = Obj("Items", shop);
		shopLock.upgrades = Panel("Upgrades", shop, false);
		shopLock.itemsSprite = LevelArt("ShopItemsTab")[0];
		shopLock.upgradesSprite = LevelArt("ShopUpgradesTab")[0];
		// The shop opens on the items tab, so its background starts with the items sprite.
		shopLock.shopBG.sprite = shopLock.itemsSprite;
		shopLock.upgradesPrice = new Text[upgrades.Length];
		for (int i = 0; i < upgrades.Length; i++) {
			products.upgrades[i] = new Product { productName = upgrades[i], productPrice = prices[i] };
			// Each price label is named after its upgrade with spaces removed, so "Knife damage"
			// becomes "Knifedamage"; a label and its product share index i.
			shopLock.upgradesPrice[i] = Label(upgrades[i].Replace(" ", ""), shopLock.upgrades);
		}
		shopLock.BundleObj = Panel("Bundle", shop, false);
		shopLock.BundleBtn = Obj<Button>("BundleButton", shop).gameObject;
		control.clearDialog = Panel("ClearDialog", hud, false);
		scores.clearTimeText = Label("ClearTime", control.clearDialog);
		control.failedDialog = Panel("FailedDialog", hud, false);
		scores.failedTimeText = Label("FailedTime", control.failedDialog);
		control.videoDialog = Panel("VideoDialog", hud, false);
		control.videoDialogStatusText = Label("VideoStatus", control.videoDialog, "Watch a video to continue");
		control.CoinsDialog = Panel("CoinsDialog", hud, false);
		control.Radar = Obj("Radar", hud);
		// The radar is the single start object here; level 5 replaces this array further down to
		// add the bomb timer.
		starter.startObjects = new[] { control.Radar };
		MapEnemyIndication radar = control.Radar.AddComponent<MapEnemyIndication>();
		radar.player = player.transform;
		radar.playerIndicator = Obj<RectTransform>("PlayerMarker", control.Radar);
		control.Map = Panel("Map", hud, false);
		// Deactivated only after the radar component and its player marker are set up, so the
		// radar starts hidden while staying listed in the starter's start objects.
		control.Radar.SetActive(false);
		InventoryCommando inventory = Obj<InventoryCommando>("Inventory");

		// the mission: the level end trigger, with what each Mission_N coroutine waits for
		MissionCompletionHandler mission = LevelAt(Obj("LevelEnd"), 0, 1.5f, 30).AddComponent<MissionCompletionHandler>();
		mission.levelCounter = n;
		mission.trigger = true;
		mission.missionStartInst = new Instruction { instructionID = "mission_" + n };
		mission.missionCompleteInst = new Instruction { instructionID = "mission_complete" };
		// A capsule trigger of radius 3. It and the marker below are turned off in levels 4 and 5,
		// whose goals begin with another task (clearing guards, planting bombs).
		LevelTrigger<CapsuleCollider>(mission.gameObject, 3).enabled = n != 4 && n != 5;
		mission.levelEnd = LevelAt(Obj("LevelEndMarker"), 0, 1, 30);
		// LevelAt sets the world position after parenting, so the beacon lands at (0, 4, 30),
		// three above the marker.
		LevelAt(Obj("Beacon", mission.levelEnd), 0, 4, 30).AddComponent<ParticleRenderer>();
		// Child 0 of the marker is the Beacon just created, its only child.
		mission.levelEnd.transform.GetChild(0).gameObject.AddComponent<IndicatorDistance>();
		mission.levelEnd.SetActive(n != 4 && n != 5);

		// enemies: shown near the player, one patrolling, cover points to take
		GameObject enemyGroup = Obj("Enemies");
		EnemiesController enemies = Obj<EnemiesController>("EnemiesController");
		enemies.visibleDistance = 60;
		enemies.respawnDistance = 80;
		enemies.enemies = new GameObject[3];
		// Start positions by index: Enemy1 at (12, 0, 20), Enemy2 at (-15, 0, 45) and Enemy3 at
		// (0, 0, 100).
		float[] ex = { 12, -15, 0 }, ez = { 20, 45, 100 };
		for (int i = 0; i < 3; i++) {
			GameObject enemy = LevelAt(Obj("Enemy" + (i + 1), enemyGroup), ex[i], 0, ez[i]);
			// Each enemy's soldier child gets the player's transform as its Player.
			Obj<EnemyAI>("Soldier" + (i + 1), enemy).Player = player.transform;
			Obj<SpriteRenderer>("Marker", enemy).gameObject.AddComponent<IndicatorDistance>();
			enemies.enemies[i] = enemy;
		}
		// Enemy2 patrols. Its first point is its own start, (-15, 0, 45), and its second is 15
		// further along z, with delay bounds of 1 and 2.
		PatrolBehavior patrol = enemies.enemies[1].AddComponent<PatrolBehavior>();
		patrol.patrolPoints = new[] { LevelAt(Obj("PatrolPoint1"), -15, 0, 45).transform, LevelAt(Obj("PatrolPoint2"), -15, 0, 60).transform };
		patrol.delayAtPatrolPointMin = 1;
		patrol.delayAtPatrolPointMax = 2;
		// The mission handler gets the same array, so it and the controller hold the same three
		// enemies.
		mission.Enemies = enemies.enemies;
		GameObject cover = Obj("Points", Obj<EnemiesCoverPointsManager>("CoverPoints").gameObject);
		for (int i = 0; i < 2; i++) {
			// Cover1 is at (10, 0, 35) and Cover2 at (-10, 0, 50). Each gets a Safe child 1
			// further along z and a Fire child 1 nearer, both placed from the point's world
			// position.
			GameObject point = LevelAt(Obj("Cover" + (i + 1), cover), i == 0 ? 10 : -10, 0, 35 + 15 * i);
			LookAtTarget aim = point.AddComponent<LookAtTarget>();
			// The aim starts with an empty target list and is disabled.
			aim.target = new Transform[0];
			aim.enabled = false;
			LevelAt(Obj("Safe", point), point.transform.position.x, 0, point.transform.position.z + 1);
			LevelAt(Obj("Fire", point), point.transform.position.x, 0, point.transform.position.z - 1);
		}

		// a ladder up to a ledge (its first child is the climbing camera) and a flight of stairs
		GameObject ladder = Obj("Ladder");
		// The climbing camera's own Camera is added disabled, so it does not render alongside the
		// player camera.
		CameraClimber climber = LevelAt(Obj("LadderCamera", ladder), 0, 1.6f, 15).AddComponent<CameraClimber>();
		climber.director = false;
		climber.gameObject.AddComponent<Camera>().enabled = false;
		climber.gameObject.AddComponent<Animator>();
		// The climb runs from (0, 0, 13) at the bottom to (0, 3, 18.5) at the top.
		climber.targetUp = LevelAt(Obj("LadderTopPoint", ladder), 0, 3, 18.5f).transform;
		climber.targetDown = LevelAt(Obj("LadderBottomPoint", ladder), 0, 0, 13).transform;
		for (int i = 0; i < 2; i++) {
			// With i = 0 this is LadderBottom at (0, 0, 15) with goUp true; with i = 1 it is
			// LadderTop at (0, 3, 18) with goUp false. Each is a trigger of radius 1.
			CameraClimber end = LevelAt(Obj(i == 0 ? "LadderBottom" : "LadderTop", ladder), 0, 3 * i, 15 + 3 * i).AddComponent<CameraClimber>();
			end.goUp = i == 0;
			LevelTrigger<SphereCollider>(end.gameObject, 1);
		}
		// Stairs at (0, 0, 22) with a trigger of radius 1.5.
		LevelTrigger<SphereCollider>(LevelAt(Obj("Stairs"), 0, 0, 22), 1.5f).gameObject.AddComponent<AutoClimbStairs>();

		if (n == 5) {
			// the bomb kit to pick up, the bombs to plant and their timer, started with the level
			inventory.bomb = inventory.total = 2;
			inventory.counter = inventory.gameObject.AddComponent<Text>();
			// The bomb kit repeats the knife pickup's layout: tagged PickUp, a sphere collider,
			// and an icon one unit up with a 0.3 trigger button.
			GameObject kit = LevelAt(Obj("BombKit", null, "PickUp"), 0, 1, 10);
			kit.AddComponent<SphereCollider>();
			kit.AddComponent<DrinkPickup>();
			pickUpButton kitIcon = Obj<pickUpButton>("BombKitIcon", kit);
			kitIcon.playerCamera = cam.transform;
			kitIcon.transform.localPosition = Vector3.up;
			LevelTrigger<SphereCollider>(Obj("Button", kitIcon.gameObject), 0.3f);
			CountDown timer = Obj<CountDown>("BombTimer");
			timer.minutClock = Obj<Slider>("Minutes", timer.gameObject);
			timer.secondClock = Obj<Slider>("Seconds", timer.gameObject);
			// Both dials range up to 59, and the minute dial is set to 3.
			timer.minutClock.maxValue = timer.secondClock.maxValue = 59;
			timer.minutClock.value = 3;
			timer.gameObject.SetActive(false);
			// Replaces the radar-only array so the hidden timer object is listed alongside the
			// radar.
			starter.startObjects = new[] { control.Radar, timer.gameObject };
		}
		if (n == 6)
			for (int i = 0; i < 3; i++)
				LevelAt(Obj("Crate" + (i + 1), null, "cub"), 6 * i - 6, 0, 40).AddComponent<BoxCollider>();
		if (n == 9) {
			GameEndSceneManager end = Obj<GameEndSceneManager>("GameEndSceneManager");
			// The end scene panel starts hidden and holds its own camera and title label.
			end.endScene = Panel("EndScene", end.gameObject, false);
			Obj<Camera>("EndCamera", end.endScene);
			Label("EndTitle", end.endScene, "The helicopter lifts off");
		}
	}
}
