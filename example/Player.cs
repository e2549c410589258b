// The example host: does the Unity player's part for the scripts. It loads the build list's scenes, runs
// the frame loop in the engine's order and turns typed commands into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
	/// <summary>
	/// Scripts that have had Start since the last scene load; a script gets Start on the first
	/// frame it is found on an active object, and the set is cleared on load so the new scene's
	/// scripts start afresh.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	readonly List<Touch> touches = new List<Touch>();
	Vector2? click;
	/// <summary>
	/// Game time is kept as a double and copied into Time.time, so adding 1/60 each frame does not
	/// pile up float rounding.
	/// </summary>
	double clock;

	/// <summary>Starts as the player does: the engine's state fresh, the saved prefs read, scene 0 loaded.</summary>
	public Player()
	{
		Time.time = 0;
		Time.timeScale = 1;
		Input.axes.Clear();
		Input.held.Clear();
		Input.acceleration = Vector3.zero;
		Application.levels = Scenes.BuildList;
		Application.platform = RuntimePlatform.Android;
		AudioListener.pause = false;
		PlayerPrefs.Load();
		Application.requested = 0;
		LoadRequested();
	}

	void LoadRequested()
	{
		if (Application.requested is not int index) return;
		Application.requested = null;
		GameObject.scene.Clear();
		MonoBehaviour.invokes.Clear();
		started.Clear();
		Application.loadedLevel = index;
		Scenes.Build(index);
		Console.WriteLine("Loaded scene " + index + " " + Scenes.BuildList[index]);
		Send("Awake");
	}

	static List<MonoBehaviour> Scripts() =>
		GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	static void Send(string message)
	{
		foreach (var script in Scripts())
			Call(script, message);
	}

	/// <summary>Calls a script's message if it has one; what it throws is logged, as the engine does.</summary>
	static void Call(MonoBehaviour script, string message, params object[] args)
	{
		var method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		// Only what the script itself throws arrives wrapped in TargetInvocationException and is
		// logged, so one failing script does not stop the rest of the message.
		try { method?.Invoke(script, args); }
		catch (TargetInvocationException e) { Console.WriteLine("error: " + script.GetType().Name + "." + message + ": " + e.InnerException.Message); }
	}

	public void Frame()
	{
		Input.touches = touches.ToArray();
		touches.Clear();
		// Start comes before this frame's Update, once per script, for every script newly found
		// active, including ones activated during the last frame.
		foreach (var script in Scripts())
			if (started.Add(script)) Call(script, "Start");
		Send("Update");
		if (Time.timeScale > 0) Send("FixedUpdate");
		Send("LateUpdate");
		// Invokes due by the time before this frame's advance run after LateUpdate. The list is
		// copied first, so an Invoke added by a called method waits at least until the next frame.
		foreach (var due in MonoBehaviour.invokes.Where(i => i.time <= Time.time).ToList())
		{
			MonoBehaviour.invokes.Remove(due);
			Call(due.target, due.method);
		}
		// A queued click gets its own OnGUI pass with GUI.click set, so the first Button or Toggle
		// under it answers true. The plain pass after it then records the draws that show lists.
		if (click != null)
		{
			GUI.click = click;
			click = null;
			GUI.draws.Clear();
			Send("OnGUI");
			GUI.click = null;
		}
		GUI.draws.Clear();
		Send("OnGUI");
		// Time advances by timeScale sixtieths of a second: at timeScale 0.5, 120 frames add one
		// second. Scripts see the old value throughout this frame.
		clock += Time.timeScale / 60.0;
		Time.time = (float)clock;
		Input.down.Clear();
		Input.up.Clear();
		LoadRequested();
	}

	/// <summary>Carries out commands, one a line; a line that cannot be read gets an error line.</summary>
	public void Do(params string[] lines)
	{
		// Each line runs on its own. A failure prints the inner exception's message when there is
		// one, so a script error reached through reflection shows the script's own message, and
		// the next line still runs.
		foreach (var line in lines)
			try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("error: " + line + ": " + (e.InnerException ?? e).Message); }
	}

	void Run(string[] a)
	{
		if (a.Length == 0) return;
		// The words after the command, less the last few: names may hold spaces.
		string Name(int last) => string.Join(" ", a[1..^last]);
		// name is the words between the command and the last word, and rest is every word after
		// the command: for button Fire 1 down, name is Fire 1 and rest is Fire 1 down. The length
		// check keeps a one-word line from an invalid range.
		string name = a.Length > 1 ? Name(1) : "", rest = Name(0);
		switch (a[0])
		{
			case "frames":
				for (int n = int.Parse(a[1]); n > 0; n--) Frame();
				break;
			case "click": click = new Vector2(F(a[1]), F(a[2])); break;
			case "touch": touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(F(a[2]), F(a[3])) }); break;
			case "key":
			case "button":
				// key also demands a KeyCode name and throws otherwise; button takes any name.
				// Both write the same sets that GetKey and GetButton read.
				if (a[0] == "key") Enum.Parse<KeyCode>(name);
				if (a[^1] == "down") { Input.held.Add(name); Input.down.Add(name); }
				else if (a[^1] == "up") { Input.held.Remove(name); Input.up.Add(name); }
				else throw new Exception("down or up?");
				break;
			case "axis": Input.axes[name] = F(a[^1]); break;
			case "tilt": Input.acceleration = V(a, 1); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(rest); break;
			case "load":
				if (int.TryParse(rest, out int index)) Application.LoadLevel(index);
				else Application.LoadLevel(rest);
				LoadRequested();
				break;
			// The last three words are the coordinates and the words before them the object's
			// name: move Main Camera 0 5 -10 sets Main Camera's world position to (0, 5, -10).
			case "move": Find(Name(3)).transform.position = V(a, a.Length - 3); break;
			case "turn": Find(Name(3)).transform.eulerAngles = V(a, a.Length - 3); break;
			case "hit":
			case "enter": Meet(a); break;
			case "call": CallMethod(a); break;
			case "show":
				foreach (var draw in GUI.draws) Console.WriteLine(draw);
				break;
			case "inspect": Inspect(rest); break;
			case "prefs":
				foreach (var p in PlayerPrefs.values) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default: throw new Exception("unknown command");
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
	static Vector3 V(string[] a, int at) => new Vector3(F(a[at]), F(a[at + 1]), F(a[at + 2]));
	static GameObject Lookup(string name) => GameObject.scene.Find(g => g.name == name);
	static GameObject Find(string name) => Lookup(name) ?? throw new Exception("no object " + name);

	/// <summary>hit and enter: the two names may hold spaces, so each split of the words is tried.</summary>
	static void Meet(string[] a)
	{
		// Tries each split point in turn. For hit Bus Traffic Cone, i = 2 gives Bus and Traffic
		// Cone; both are found, so every script on Bus gets OnCollisionEnter. The first split that
		// names two existing objects wins.
		for (int i = 2; i < a.Length; i++)
		{
			GameObject target = Lookup(string.Join(" ", a[1..i])), other = Lookup(string.Join(" ", a[i..]));
			if (target == null || other == null) continue;
			foreach (var script in target.components.OfType<MonoBehaviour>())
				if (a[0] == "hit") Call(script, "OnCollisionEnter", new Collision { gameObject = other });
				else Call(script, "OnTriggerEnter", other.GetComponent<Collider>());
			return;
		}
		throw new Exception("no such objects");
	}

	/// <summary>call NAME Class.Method ARGS: a number for an int, float or bool, three for a Vector3.</summary>
	static void CallMethod(string[] a)
	{
		// The Class.Method word is the first one with a dot that starts with a letter, so numbers
		// such as 1.5 or -2.5 are not taken for it. The words before it are the object's name.
		int k = Array.FindIndex(a, 1, t => t.Contains('.') && char.IsLetter(t[0]));
		var names = a[k].Split('.');
		var script = Find(string.Join(" ", a[1..k])).GetComponent(names[0]) ?? throw new Exception("no script " + names[0]);
		var args = a[(k + 1)..];
		var method = script.GetType().GetMethods().First(m => m.Name == names[1] && m.GetParameters().Sum(p => p.ParameterType == typeof(Vector3) ? 3 : 1) == args.Length);
		int at = 0;
		// at walks the words: a Vector3 takes three and anything else takes one, read as a double
		// and converted. So 2.5 for an int gives 2 (rounded to even), and any nonzero number gives
		// true for a bool.
		var values = method.GetParameters().Select(p => p.ParameterType == typeof(Vector3) ? V(args, (at += 3) - 3) : Convert.ChangeType(double.Parse(args[at++], CultureInfo.InvariantCulture), p.ParameterType)).ToArray();
		var result = method.Invoke(script, values);
		if (method.ReturnType != typeof(void)) Console.WriteLine(Format(result));
	}

	static void Inspect(string name)
	{
		// A scene object of that name wins. Only if none exists is the name taken as a type in
		// buscontrol's assembly, and that type's public static fields and properties are listed.
		var g = Lookup(name);
		if (g == null)
		{
			Members(typeof(buscontrol).Assembly.GetType(name) ?? throw new Exception("no object or script " + name), null, BindingFlags.Static);
			return;
		}
		Console.WriteLine(g.name + " active " + g.active + " position " + g.transform.position + " euler " + g.transform.eulerAngles);
		foreach (var c in g.components.Where(c => c is not Transform))
		{
			Console.WriteLine(c.GetType().Name);
			Members(c.GetType(), c, BindingFlags.Static | BindingFlags.Instance);
		}
	}

	static void Members(Type type, object target, BindingFlags flags)
	{
		foreach (var m in type.GetMembers(flags | BindingFlags.Public | BindingFlags.DeclaredOnly))
			if (m is FieldInfo f) Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(target)));
			else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) Console.WriteLine("  " + p.Name + " = " + Format(p.GetValue(target)));
	}

	/// <summary>
	/// The order of cases matters: Mesh comes before Object because a Mesh is one, so a Mesh lists
	/// its arrays instead of its name. Arrays are formatted item by item, and numbers in invariant
	/// culture.
	/// </summary>
	static string Format(object value) => value switch
	{
		null => "null",
		Mesh m => "vertices " + Format(m.vertices) + " triangles " + Format(m.triangles),
		UnityEngine.Object o => o.name,
		GUIStyle s => Format(s.normal.background),
		Array items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => value.ToString()
	};
}
