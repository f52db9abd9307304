using System;

/// <summary>
/// Starts the game at the "loading" scene and reads commands, one a line, until the end of input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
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
