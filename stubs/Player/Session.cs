// Stands in for the Unity player's run: starts the scenes and runs the typed commands (also used by the tests).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using StandIn;
using UnityEngine;

public class Session
{
	readonly TextWriter echo;

	/// <param name="echo">Where printed text also goes as it is printed (the console), or null.</param>
	public Session(TextWriter echo = null)
	{
		this.echo = echo;
	}

	/// <summary>True once `quit` was typed or the game called Application.Quit.</summary>
	public bool Finished { get; private set; }

	/// <summary>Starts a fresh run: loads scene 0 (every Awake runs). Returns what was printed.</summary>
	public string Start(string dataDir, bool offline)
	{
		return Capture(() =>
		{
			Runtime.Reset();
			Statics.Restore(typeof(GameManager).Assembly);
			Runtime.DataDir = dataDir;
			Runtime.Offline = offline;
			Finished = false;
			Scenes.Register();
			Runtime.LoadScene(0);
		});
	}

	/// <summary>Runs one typed command. Returns what was printed meanwhile.</summary>
	public string Run(string commandLine)
	{
		return Capture(() => Execute(commandLine.Trim()));
	}

	void Execute(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return;
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		switch (command)
		{
		case "tap":
			if (Press(argument))
			{
				InputFeed.Release();
				Runtime.Frame();
				Runtime.Frame();
			}
			break;
		case "press":
			Press(argument);
			break;
		case "release":
			InputFeed.Release();
			Runtime.Frame();
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(argument, true, out key)) { Console.WriteLine("error: no key " + argument); break; }
			InputFeed.Key(key);
			Runtime.Frame();
			break;
		case "type":
			InputFeed.Type(argument);
			Runtime.Frame();
			break;
		case "wait":
			float seconds;
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("error: wait needs seconds"); break; }
			Runtime.Wait(seconds);
			break;
		case "show":
			Show(argument);
			break;
		case "quit":
			Finished = true;
			break;
		default:
			Console.WriteLine("error: unknown command " + command);
			break;
		}
		if (Runtime.QuitRequested) Finished = true;
	}

	bool Press(string name)
	{
		Transform target = Locate(name);
		if (target == null) return false;
		InputFeed.Press(target);
		Runtime.Frame();
		return true;
	}

	/// <summary>The first active object of that name (or path A/B/C), preferring one with an enabled BoxCollider.</summary>
	static Transform Locate(string path)
	{
		string[] parts = path.Split('/');
		Transform first = null;
		foreach (GameObject o in Runtime.AllGameObjects())
		{
			if (!o.activeInHierarchy || !Matches(o.transform, parts)) continue;
			BoxCollider box = Runtime.Peek<BoxCollider>(o);
			if (box != null && box.enabled) return o.transform;
			if (first == null) first = o.transform;
		}
		if (first == null) Console.WriteLine("error: no active object " + path);
		return first;
	}

	static bool Matches(Transform t, string[] parts)
	{
		for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != parts[i]) return false;
		return true;
	}

	/// <summary>Prints the active objects below NAME (or every root) as a tree, with each text and sprite name.</summary>
	static void Show(string name)
	{
		if (name.Length > 0)
		{
			Transform root = Locate(name);
			if (root != null) Print(root, 0);
			return;
		}
		foreach (GameObject o in Runtime.AllGameObjects())
			if (o.transform.parent == null && o.activeSelf) Print(o.transform, 0);
	}

	static void Print(Transform t, int depth)
	{
		StringBuilder line = new StringBuilder();
		line.Append(' ', depth * 2).Append(t.name);
		TextMesh text = Runtime.Peek<TextMesh>(t.gameObject);
		if (text != null) line.Append(" \"").Append((text.text ?? string.Empty).Replace("\n", "\\n")).Append('"');
		tk2dTextMesh text2d = Runtime.Peek<tk2dTextMesh>(t.gameObject);
		if (text2d != null) line.Append(" \"").Append((text2d.text ?? string.Empty).Replace("\n", "\\n")).Append('"');
		tk2dBaseSprite sprite = Runtime.Peek<tk2dBaseSprite>(t.gameObject);
		if (sprite != null && sprite.CurrentSprite != null && !string.IsNullOrEmpty(sprite.CurrentSprite.name))
			line.Append(" [").Append(sprite.CurrentSprite.name).Append(']');
		Console.WriteLine(line.ToString());
		foreach (Transform child in t.children.ToArray())
			if (child.gameObject.activeSelf) Print(child, depth + 1);
	}

	string Capture(Action action)
	{
		StringWriter buffer = new StringWriter();
		TextWriter previous = Console.Out;
		Console.SetOut(new Tee(buffer, echo));
		try
		{
			action();
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e);
		}
		finally
		{
			Console.Out.Flush();
			Console.SetOut(previous);
		}
		return buffer.ToString();
	}

	/// <summary>Writes to the capture buffer and, when given, on to the console.</summary>
	sealed class Tee : TextWriter
	{
		readonly TextWriter first, second;

		public Tee(TextWriter first, TextWriter second)
		{
			this.first = first;
			this.second = second;
		}

		public override Encoding Encoding { get { return Encoding.UTF8; } }

		public override void Write(char value)
		{
			first.Write(value);
			if (second != null) second.Write(value);
		}

		public override void Write(string value)
		{
			first.Write(value);
			if (second != null) second.Write(value);
		}

		public override void Flush()
		{
			if (second != null) second.Flush();
		}
	}
}
