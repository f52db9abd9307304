using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The game as the engine runs it: scenes built by Scenes, frames at Engine.FrameStep, and the
/// commands a person gives (press, back, wait, show).
/// </summary>
public class Game
{
	/// <summary>Game time run after a press or a back key, so tweens finish and the next tap passes the
	/// click delay (1 s): a little longer than the delay, so no press is dropped.</summary>
	public float settleSeconds = 1.1f;

	public void Start()
	{
		Engine.Reset();
		Engine.SceneLoader = Scenes.Build;
		Application.LoadLevel("loading");
		Engine.RunSeconds(settleSeconds);
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public string Command(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		switch (words[0])
		{
			case "press":
				Press(words[1], words.Length > 2 ? words[2] : null);
				Engine.RunSeconds(settleSeconds);
				return "";
			case "tap":
				Press(words[1], words.Length > 2 ? words[2] : null);
				return "";
			case "back":
				Engine.PressKeyUp(KeyCode.Escape);
				Engine.RunSeconds(settleSeconds);
				return "";
			case "wait":
				Engine.RunSeconds(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				return "";
			case "show":
				return Show();
			default:
				return "unknown command: " + words[0] + "\n";
		}
	}

	/// <summary>
	/// What a wired button does: calls the public method on the newest active object that has the
	/// component. For a method without a parameter, arg n picks the n-th active object that has it
	/// (a row of a list) in the order show prints them.
	/// </summary>
	public void Press(string target, string arg)
	{
		int dot = target.LastIndexOf('.');
		Type type = FindType(target.Substring(0, dot));
		string methodName = target.Substring(dot + 1);
		if (type == typeof(Platform) && methodName.StartsWith("OnPurchase"))
		{
			throw new InvalidOperationException("only the store calls " + methodName + ", after a payment");
		}
		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && arg != null && m.GetParameters().Length == 1)
			?? type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == 0);
		List<GameObject> objects = Engine.Objects.Where(go => go.active && go.GetComponent(type) != null).ToList();
		if (objects.Count == 0)
		{
			throw new InvalidOperationException("no active " + type.Name);
		}
		bool row = arg != null && method.GetParameters().Length == 0;
		Component component = objects[row ? int.Parse(arg) - 1 : objects.Count - 1].GetComponent(type);
		object[] args = arg == null || row ? new object[0] : new object[] { Convert(arg, method.GetParameters()[0].ParameterType) };
		method.Invoke(component, args);
	}

	static object Convert(string arg, Type type)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, arg);
		}
		return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	static Type FindType(string name)
	{
		Type type = typeof(ShellManager).Assembly.GetType(name) ?? typeof(UILabel).Assembly.GetType(name);
		if (type == null)
		{
			throw new ArgumentException("no component " + name);
		}
		return type;
	}

	/// <summary>
	/// The text of every active label, under the name of the menu or dialog that holds it (or of
	/// the scene's top object that does).
	/// </summary>
	public string Show()
	{
		StringBuilder shown = new StringBuilder();
		string owner = null;
		foreach (GameObject go in Engine.Objects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label == null || !go.active || string.IsNullOrEmpty(label.text))
			{
				continue;
			}
			string name = OwnerName(go.transform);
			if (name != owner)
			{
				owner = name;
				shown.Append("[" + owner + "]\n");
			}
			shown.Append("  " + label.text + "\n");
		}
		return shown.ToString();
	}

	static string OwnerName(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			if (t.gameObject.GetComponent<ShellMenu>() != null || t.gameObject.GetComponent<UIDialog>() != null
				|| t.parent == null || t.parent.parent == null)
			{
				return t.gameObject.name;
			}
		}
		return "";
	}
}
