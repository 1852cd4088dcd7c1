// Stands in for the Unity player's start: reads the options, starts the game, runs the typed commands.
using System;
using System.IO;

/// <summary>
/// Reads the options, then runs each input line as a Session command until the session finishes.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string script = null;
		string dataDir = "data";
		bool offline = false;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
			case "--script": script = args[++i]; break;
			case "--offline": offline = true; break;
			case "--data": dataDir = args[++i]; break;
			default:
				Console.Error.WriteLine("usage: Player [--script FILE] [--offline] [--data DIR]");
				return 2;
			}
		}
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		bool echoCommands = script != null || Console.IsInputRedirected;
		Session session = new Session(Console.Out);
		session.Start(dataDir, offline);
		string line;
		while (!session.Finished && (line = input.ReadLine()) != null)
		{
			if (echoCommands && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
			session.Run(line);
		}
		return 0;
	}
}
