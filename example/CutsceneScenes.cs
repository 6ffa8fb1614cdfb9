using UnityEngine;
using UnityEngine.UI;

// The cutscenes before the helicopter missions: each script switches cameras, targets, fades and objects while TypeWriter types the briefing.
public static partial class Scenes
{
	static void RegisterCutscenes()
	{
		// camRot turns the camera around the base until 18 s; at 20 s it follows the player and the "cub" targets go
		Host.AddScene(21, "GamePlay1nCut", () => {
			GameObject cam = CutBase(null).gameObject;
			cam.AddComponent<camRot>();
			cam.AddComponent<SmoothFollow>();
			cam.AddComponent<Cut1Manager>().Target = CutObj("Cobra", 0, "Player");
			CutObj("Target1", 60, "cub");
			CutObj("Target2", -60, "cub");
		});
		// looks at the player until 7 s, then follows the bomber (range 10, 1000 from 12 s), from 22 s the player again
		Host.AddScene(22, "GamePlay2nCut", () => {
			GameObject cam = CutBase(null).gameObject;
			GameObject player = CutObj("Cobra", 0, "Player");
			cam.AddComponent<SmoothLookAt>().target = player.transform;
			CutObj("Intruder", 20, "cub");
			cam.AddComponent<SmoothFollow>();
			cam.AddComponent<SmoothFollow1>();
			Cutscene2 c = cam.AddComponent<Cutscene2>();
			c.player = player;
			c.BomberHeli = CutObj("BomberHeli", 300);
			c.BomberHeli.AddComponent<AIController>();
			Obj<WeaponLauncher>("Launcher", c.BomberHeli);
			Obj("Escort", c.BomberHeli, "cub");
			c.BomberHeli.SetActive(false);
		});
		// follows the player; at 12 s the enemy heli and tanks appear, at 27 s the heli goes, from 28 s to 34 s the camera pulls back
		Host.AddScene(23, "GamePlay3nCut", () => {
			GameObject cam = CutBase(null).gameObject;
			CutScene3 c = cam.AddComponent<CutScene3>();
			cam.AddComponent<SmoothFollow>();
			cam.AddComponent<SmoothFollow1>().target = (c.Player = CutObj("Cobra", 0, "Player")).transform;
			c.EnemyHeli = CutObj("EnemyHeli", 200);
			c.RussianTanks = new[] { CutObj("Tank1", 250, "EnemyTank"), CutObj("Tank2", 270, "EnemyTank") };
			foreach (GameObject go in new[] { c.EnemyHeli, c.RussianTanks[0], c.RussianTanks[1] })
				go.SetActive(false);
			CutObj("CamHelper", -100, "Camhelper");
		});
		// four cameras cut at 11, 15 and 22 s, each cut under a one-second fade
		Host.AddScene(24, "GamePlay4nCut", () => {
			CutScene4 c = Obj<CutScene4>("CutScene");
			GameObject[] cams = CutCams();
			c.Cam1 = cams[0]; c.Cam2 = cams[1]; c.Cam3 = cams[2]; c.Cam4 = cams[3];
			c.Plan = CutBase(false).gameObject;
		});
		// the fade shown at the start goes at 1 s; the cameras cut at 10, 15 and 25 s under a fade, the fighters go at the last cut
		Host.AddScene(25, "GamePlay5nCut", () => {
			CutScene5 c = Obj<CutScene5>("CutScene");
			GameObject[] cams = CutCams();
			c.Cam1 = cams[0]; c.Cam2 = cams[1]; c.Cam3 = cams[2]; c.Cam4 = cams[3];
			c.Plan = CutBase(true).gameObject;
			c.Fighter = CutObj("Fighter", 100);
			c.Fighter1 = CutObj("Fighter1", 120);
		});
	}

	// what every cutscene holds: the ads object and the typed briefing; then the main camera, or (fade given) the fade plane
	static Component CutBase(bool? fade)
	{
		Ads();
		GameObject canvas = Obj("Canvas");
		TypeWriter tw = Obj<TypeWriter>("TypeWriter");
		tw.textComp = Label("Message", canvas);
		tw.typeSound1 = new AudioClip { name = "typeSound", length = 0.1f };
		if (fade == null)
			return Obj<Camera>("Camera", null, "MainCamera");
		Image plan = Obj<Image>("Plan", canvas);
		plan.color = new Color(0, 0, 0, 0);
		plan.gameObject.AddComponent<FadeInOut_new>().enabled = fade.Value;
		return plan;
	}

	// the cameras that CutScene4 and CutScene5 cut between; only the first starts active
	static GameObject[] CutCams()
	{
		GameObject[] cams = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			cams[i] = Obj<Camera>("Cam" + (i + 1), null, "MainCamera").gameObject;
			cams[i].SetActive(i == 0);
		}
		return cams;
	}

	// an aircraft, tank or target placed z metres ahead of the camera's focus
	static GameObject CutObj(string name, float z, string tag = null)
	{
		GameObject go = Obj(name, null, tag);
		go.transform.position = new Vector3(0, 20, 100 + z);
		return go;
	}
}
