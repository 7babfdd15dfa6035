using System;
using UnityEngine;

// The start: the Unity player's part. Builds the title scene's objects, runs frames and prints what happens.
public static class Program
{
	public static int Main()
	{
		Application.logMessageReceived += (message, trace, type) => Console.WriteLine(type + ": " + message);
		Engine.Run(1);
		Console.WriteLine("frames run: " + Time.frameCount);
		return 0;
	}
}
