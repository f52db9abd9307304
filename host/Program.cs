using System;

/// <summary>
/// Starts the game at the "loading" scene and reads commands, one a line, until the end of input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// A fixed seed makes a run repeat itself exactly, for the README's examples.
		string seed = Environment.GetEnvironmentVariable("PROGRAM_SEED");
		if (seed != null)
		{
			UnityEngine.Random.seed = int.Parse(seed);
		}
		Game game = new Game();
		game.Start();
		string line;
		while (!UnityEngine.Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			Console.Out.Write(game.Command(line));
		}
		return 0;
	}
}
