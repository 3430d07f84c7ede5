// The start: a console host that does Unity's part. It builds the scenes, loads the menu, then runs
// one command a line from standard input and prints what the screen shows after it.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Scenes.Boot();
		Engine.Step();
		Console.Write(Commands.Screen());
		string line;
		while (!Application.quitCalled && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "" || line.TrimStart().StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				Commands.Do(line.Trim());
				Console.Write(Commands.Screen());
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
