using UnityEngine;
using UnityEngine.UI;

// The host's part: each scene built in code, with the objects, names, tags and serialized values that a scene file would hold.
public static partial class Scenes
{
	public static void Register()
	{
		RegisterMenus();
		RegisterStores();
		RegisterLevels();
		RegisterMissions();
		RegisterCutscenes();
	}

	// a new object, under parent when given
	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	// a new object holding one component
	static T Obj<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj<Text>(name, parent);
		t.text = text;
		return t;
	}

	static GameObject Panel(string name, GameObject parent, bool active)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(active);
		return go;
	}

	// every scene holds an AdsManager object, as the project keeps one in each
	static AdsManager Ads()
	{
		return Obj<AdsManager>("AdsManager");
	}
}
