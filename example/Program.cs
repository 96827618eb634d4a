// Starts the app: builds the scene, then takes a command a line and prints the screen after each.
using System;

Scene scene = new Scene();
Console.Write(scene.Screen());
// ReadLine gives null at the end of input, which ends the loop.
for (string line; (line = Console.ReadLine()) != null;)
	Console.Write(scene.Run(line));
