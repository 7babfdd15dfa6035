using System;
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: the Unity player's part. Builds the title scene's objects, runs frames, and plays New Game the
// way a player does (the mouse over the 3D Start button, then CheckObject), printing what happens.
public static class Program
{
	public static int Main()
	{
		int errors = 0;
		Application.logMessageReceived += (message, trace, type) =>
		{
			if (type == LogType.Error || type == LogType.Exception) errors++;
			Console.WriteLine(type + ": " + message + (type == LogType.Exception ? " " + trace?.Split((char)10)[0] : ""));
		};
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene loaded: " + scene.name);
		SceneManager.SetActiveSceneName("Title");
		Engine.BuildScene(Scenes.Title);
		Engine.Run(60);
		GlobalSet global = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
		Console.WriteLine("language: " + global.deviceLanguage + " (LangN " + global.LangN + ")");

		Input.mousePosition = Scenes.OnScreen("Btn_Start_model");
		Engine.Run(2);
		Player player = ReInput.players.GetPlayer(0);
		player.Press("CheckObject");
		Engine.Run(2);
		player.Release("CheckObject");
		Engine.Run(2);
		Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("errors logged: " + errors);
		return errors == 0 ? 0 : 1;
	}
}
