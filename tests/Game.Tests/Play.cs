using System;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>Starts the game through the Player, as a person starting it would, and types commands.</summary>
static class Play
{
	public static string NewDataDir()
	{
		return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	/// <summary>A data folder holding a save (a JSON object) of that data version, where the platform stand-in keeps it.</summary>
	public static string SavedGame(string json, int dataVersion = 1)
	{
		string dir = NewDataDir();
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "save.json"), json);
		File.WriteAllText(Path.Combine(dir, "save_version.txt"), dataVersion.ToString());
		return dir;
	}

	/// <summary>Posts a list in the game-server stand-in's state file, as a person would by editing it.</summary>
	public static void Post(string dataDir, string list, object rows)
	{
		string path = Path.Combine(dataDir, "server.json");
		JsonNode state = JsonNode.Parse(File.ReadAllText(path));
		state[list] = JsonSerializer.SerializeToNode(rows);
		File.WriteAllText(path, state.ToJsonString());
	}

	/// <summary>A fresh start (or a start on the given data folder) run until the menu listens.</summary>
	public static Session AtMenu(bool offline = false, string dataDir = null)
	{
		Session session = new Session();
		session.Start(dataDir ?? NewDataDir(), offline);
		session.Run("wait 12");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		Assert.Equal(State.Listening, GameManager.sceneState);
		return session;
	}

	/// <summary>Types each command in turn; returns all that was printed.</summary>
	public static string Type(this Session session, params string[] commands)
	{
		StringBuilder printed = new StringBuilder();
		foreach (string command in commands) printed.Append(session.Run(command));
		return printed.ToString();
	}
}
