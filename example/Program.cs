// The host's part: builds each scene in code, starts at build index 0, runs frames and reads typed commands.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		if (args.Length > 0) Engine.Load(args[0]); // a developer's scene, by name
		else Engine.LoadFirstScene();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Commands.Run(line));
		Engine.ApplicationQuit();
	}
}
