// The start: plays the engine's part. It builds each scene in code (Scenes.cs), loads "Loading",
// then runs the typed commands below, one a line, until "quit" or the end of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public const string PrefsFile = "playerprefs.txt";
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	static void Main()
	{
		Start(PrefsFile);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
		if (line == null) Run("quit");
	}

	/// <summary>A launch: a fresh engine, the saved prefs read back, the first scene loaded.</summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset();
		Scenes.Register();
		PlayerPrefs.Load(prefsFile);
		Engine.Load("Loading");
	}

	/// <summary>Runs one command; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				case "": break;
				case "frames": for (int i = int.Parse(rest); i > 0; i--) Engine.Step(); break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(rest)); break;
				case "call": Call(rest); break;
				case "set": Set(rest); break;
				case "get": Console.WriteLine(Show(Walk(rest.Split(' ')[0], out object owner, out MemberInfo member) ?? Value(owner, member))); break;
				case "trigger": Trigger(rest.Split(' ')); break;
				case "collide":
					foreach (MonoBehaviour m in Holder(Find(rest)).GetComponents<MonoBehaviour>()) Engine.Send(m, "OnCollisionEnter", new Collision());
					break;
				case "screen":
					foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
						foreach (Text t in g.GetComponents<Text>().Where(t => t.enabled)) Console.WriteLine(Path(g) + ": " + t.text);
					break;
				case "prefs": foreach (string pref in PlayerPrefs.Lines()) Console.WriteLine(pref); break;
				case "quit":
					Engine.Quit();
					PlayerPrefs.Write(PrefsFile);
					return false;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) { Console.WriteLine("command failed: " + (e.InnerException ?? e).Message); }
		return true;
	}

	// call TARGET.METHOD [ARG]: what a UI button does.
	static void Call(string text)
	{
		string[] parts = text.Split(' ', 2);
		string[] names = parts[0].Split('.');
		object target = Find(names[0]);
		for (int i = 1; i < names.Length - 1; i++)
		{
			MemberInfo step = Member(target, names[i], out object holder);
			target = Value(holder, step);
		}
		MethodInfo method = null;
		foreach (object candidate in WithComponents(target))
		{
			method = candidate.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == names[^1] && m.GetParameters().Length == parts.Length - 1);
			if (method != null) { target = candidate; break; }
		}
		if (method == null) throw new Exception("no method " + parts[0]);
		method.Invoke(target, parts.Length == 1 ? null : new[] { Parse(parts[1], method.GetParameters()[0].ParameterType) });
	}

	// set TARGET.PATH VALUE
	static void Set(string text)
	{
		string[] parts = text.Split(' ', 2);
		Walk(parts[0], out object owner, out MemberInfo member);
		if (member is FieldInfo f) f.SetValue(owner, Parse(parts[1], f.FieldType));
		else ((PropertyInfo)member).SetValue(owner, Parse(parts[1], ((PropertyInfo)member).PropertyType));
	}

	// trigger TARGET enter|stay|exit TAG: a trigger message from a collider tagged TAG.
	static void Trigger(string[] words)
	{
		GameObject other = new GameObject("Collider");
		other.tag = string.Join(" ", words.Skip(2));
		other.SetActive(false);
		Collider collider = other.AddComponent<Collider>();
		string message = "OnTrigger" + char.ToUpper(words[1][0]) + words[1].Substring(1);
		foreach (MonoBehaviour m in Holder(Find(words[0])).GetComponents<MonoBehaviour>()) Engine.Send(m, message, collider);
		UnityEngine.Object.Destroy(other);
	}

	// TARGET: a component type (its first active instance), else a GameObject's name (an active one first).
	static object Find(string name)
	{
		Type type = typeof(MenuScript).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		object found = type != null
			? Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
			: Engine.objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
		return found ?? throw new Exception("nothing named " + name);
	}

	// TARGET.A.B.C: the owner of C and C itself; a member missing on a GameObject is looked for on its components.
	static object Walk(string path, out object owner, out MemberInfo member)
	{
		string[] names = path.Split('.');
		owner = Find(names[0]);
		member = null;
		if (names.Length == 1) return owner;
		for (int i = 1; i < names.Length; i++)
		{
			if (member != null) owner = Value(owner, member);
			member = Member(owner, names[i], out owner);
		}
		return null;
	}

	static MemberInfo Member(object owner, string name, out object holder)
	{
		foreach (object candidate in WithComponents(owner))
			for (Type t = candidate.GetType(); t != null; t = t.BaseType)
			{
				MemberInfo m = (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (m != null) { holder = candidate; return m; }
			}
		throw new Exception("no member " + name);
	}

	// An object, then, for a GameObject, its components: where a button's method or a member is looked for.
	static IEnumerable<object> WithComponents(object owner) { return new[] { owner }.Concat(owner is GameObject g ? g.GetComponents<Component>() : new Component[0]); }

	static object Value(object owner, MemberInfo member) { return member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner); }

	static string Show(object value)
	{
		if (value is Array a) return string.Join(", ", a.Cast<object>().Select(Show));
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static object Parse(string text, Type type)
	{
		float[] n() => text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(Color)) { float[] c = n(); return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1); }
		if (type == typeof(Vector3)) { float[] v = n(); return new Vector3(v[0], v[1], v[2]); }
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static GameObject Holder(object target) { return target as GameObject ?? ((Component)target).gameObject; }

	static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }
}
