// The start: registers the levels and the prefab, loads "Lobby", then reads one command a line
// until its input ends or the game quits, printing the screen after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset("playerprefs.txt");
		Levels.Register();
		Host.Load("Lobby");
		Console.Write(Commands.Screen());
		string line;
		while(!Host.QuitCalled && (line = Console.ReadLine()) != null)
		{
			string error = Commands.Run(line);
			if(error != null)
				Console.WriteLine(error);
			Console.Write(Commands.Screen());
		}
	}
}
