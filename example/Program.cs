// The player: builds the scene, runs its first frame, then one command a line from standard input, each
// followed by the screen. End of input quits, which writes the save.
using System;
using System.Linq;
using UnityEngine;

Scene.Build(args.Contains("screensaver"));
Player.Frame();
Console.Write(Scene.Screen());
string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
	Scene.Command(line);
	Console.Write(Scene.Screen());
}
if (Player.quit) Console.WriteLine("(the player has quit)");
else Application.Quit();
