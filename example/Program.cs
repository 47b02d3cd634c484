using System;

// The start of the game: builds the scene, opens the main menu and plays typed commands.
public static class Program
{
	public static void Main()
	{
		Game game = new Game();
		Console.Write(game.Startup);
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(game.Execute(line));
	}
}
