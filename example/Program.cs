/*
 * Drives the game from a script on standard input, one command per line: load a scene, send a
 * message, feed input, let time pass, or print or change state. Run dispatches on the first word,
 * Named, Arg and Convert turn the other words into objects and typed values, and Show and Inspect
 * print through Path and Value. A failing command prints its error and the loop goes on with the
 * next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part: registers the scenes, loads scene 0, runs frames and follows the commands read from standard input.
public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try {
				// Runs of spaces give no empty words, so "call  Store   Buy" still splits into
				// three.
				Run(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		Host.Quit();
	}

	public static void Run(string[] a)
	{
		switch (a[0]) {
		case "load":
			int index;
			// A number loads by build index and anything else by scene name, so "load 15" and
			// "load store1" open the same scene.
			if (int.TryParse(a[1], out index))
				Application.LoadLevel(index);
			else
				Application.LoadLevel(a[1]);
			// the switch, then the new scene's first frame, where its scripts start
			Host.Frame();
			Host.Frame();
			break;
		case "call":
			// the store's reward after a payment: no start grants a purchase
			if (a[2] == "BundlePurchased")
				throw new ArgumentException("BundlePurchased is given only by the store's billing after a payment");
			GameObject target = GameObject.Find(a[1]);
			if (target == null)
				throw new ArgumentException("no active object " + a[1]);
			// Words after the method name are joined again and parsed by Arg into one argument, so
			// "call Store Move 0,1,0" sends a Vector3. With no such words, null is sent.
			target.SendMessage(a[2], a.Length > 3 ? Arg(string.Join(" ", a.Skip(3))) : null);
			Host.Frame();
			break;
		case "key":
			// The key must be spelled as a KeyCode name, such as Space.
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
			Host.Frame();
			break;
		case "touch":
			Host.Touch(new Vector2(F(a[1]), F(a[2])), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3]));
			Host.Frame();
			break;
		case "tilt":
			// No frame runs here; the next command that runs one reads this input.
			Host.SetAcceleration(new Vector3(F(a[1]), F(a[2]), F(a[3])));
			break;
		case "axis":
			Host.SetAxis(a[1], F(a[2]));
			break;
		case "wait":
			Host.Run(F(a[1]));
			break;
		case "destroy":
			UnityEngine.Object.Destroy(Named(a[1]));
			Host.Frame();
			break;
		case "show":
			Show();
			break;
		case "inspect":
			Inspect(Named(string.Join(" ", a.Skip(1))));
			break;
		case "set":
			// The form is set object Component.field value, as in "set Store
			// StoreController1.dollartext Canvas/TopBar/Cash", which Convert turns into that
			// object's Text. Only public fields are found.
			string[] cf = a[2].Split('.');
			Component c = Named(a[1]).GetComponent(cf[0]);
			FieldInfo f = c.GetType().GetField(cf[1]);
			f.SetValue(c, Convert(string.Join(" ", a.Skip(3)), f.FieldType));
			break;
		default:
			throw new ArgumentException("unknown command " + a[0]);
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Named(string name)
	{
		// Active objects are matched by name first, then any object by name or by full path such
		// as "Canvas/TopBar/Cash".
		GameObject go = GameObject.Find(name) ?? Host.AllObjects().FirstOrDefault(o => o.name == name || Path(o) == name);
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	// a bool, a number, x,y,z, the name of an object, else a string
	static object Arg(string s)
	{
		bool b;
		int i;
		float f;
		// The order matters: "1" becomes an int, not a float. "1,2,3" fails the float parse, which
		// allows no commas, and so reaches the Vector3 split.
		if (bool.TryParse(s, out b))
			return b;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		string[] v = s.Split(',');
		if (v.Length == 3)
			return new Vector3(F(v[0]), F(v[1]), F(v[2]));
		// Last comes a match by name among all objects, active or not; otherwise the text itself
		// is returned.
		return Host.AllObjects().FirstOrDefault(o => o.name == s) ?? (object)s;
	}

	static object Convert(string s, Type type)
	{
		if (type == typeof(string))
			return s;
		if (type.IsEnum)
			return Enum.Parse(type, s);
		if (type == typeof(Vector3)) {
			string[] v = s.Split(',');
			return new Vector3(F(v[0]), F(v[1]), F(v[2]));
		}
		if (type == typeof(GameObject))
			return Named(s);
		if (typeof(Component).IsAssignableFrom(type))
			return Named(s).GetComponent(type);
		// Other types go through ChangeType, which handles numbers and bools and throws for types
		// it cannot convert.
		return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + "), time " + Time.time.ToString("F2")
			+ ", timeScale " + Time.timeScale);
		// Only enabled Text, Image, Slider and Button components on active objects are listed,
		// then each entry of Host.Drawn.
		foreach (GameObject go in Host.AllObjects().Where(o => o.activeInHierarchy)) {
			foreach (Text t in go.GetComponents<Text>().Where(x => x.enabled))
				Console.WriteLine("  Text " + Path(go) + ": \"" + t.text + "\"");
			foreach (Image i in go.GetComponents<Image>().Where(x => x.enabled))
				Console.WriteLine("  Image " + Path(go) + ": sprite " + (i.sprite ? i.sprite.name : "none") + ", fill " + i.fillAmount.ToString("F2"));
			foreach (Slider s in go.GetComponents<Slider>().Where(x => x.enabled))
				Console.WriteLine("  Slider " + Path(go) + ": " + s.value.ToString("F2"));
			foreach (Button b in go.GetComponents<Button>().Where(x => x.enabled))
				Console.WriteLine("  Button " + Path(go) + (b.interactable ? "" : " (not interactable)"));
		}
		foreach (string d in Host.Drawn)
			Console.WriteLine("  GUI " + d);
	}

	// the stand-in's pause state, which Unity's AudioSource does not make public
	static readonly FieldInfo paused = typeof(AudioSource).GetField("paused", BindingFlags.Instance | BindingFlags.NonPublic);

	static void Inspect(GameObject go)
	{
		Console.WriteLine(Path(go) + (go.activeInHierarchy ? "" : " (inactive)") + ", tag " + go.tag + ", position " + go.transform.position
			+ ", rotation " + go.transform.eulerAngles + ", scale " + go.transform.localScale);
		foreach (AudioSource s in go.GetComponents<AudioSource>())
			Console.WriteLine("  AudioSource: " + (s.isPlaying ? "playing" : (bool)paused.GetValue(s) ? "paused" : "stopped") + ", volume " + Value(s.volume) + ", clip " + Value(s.clip));
		foreach (Renderer r in go.GetComponents<Renderer>())
			Console.WriteLine("  " + r.GetType().Name + ": " + (r.enabled ? "enabled" : "disabled"));
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
			Console.WriteLine("  " + mb.GetType().Name + (mb.enabled ? "" : " (disabled)"));
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				Console.WriteLine("    " + f.Name + " = " + Value(f.GetValue(mb)));
		}
	}

	static string Value(object v)
	{
		if (v is UnityEngine.Object)
			return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "None";
		if (v is string)
			return "\"" + v + "\"";
		if (v is ICollection)
			return "[" + string.Join(", ", ((ICollection)v).Cast<object>().Select(Value)) + "]";
		return v == null ? "None" : System.Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
