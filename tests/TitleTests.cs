using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Rewired;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The title, New Game, Continue from a save, the language buttons and Back to the title.
public class TitleTests : IDisposable
{
	readonly List<string> errors = new List<string>();
	readonly Application.LogCallback logged;
	readonly string saveDir = Path.Combine(Path.GetTempPath(), "title-tests-" + Guid.NewGuid().ToString("N"));
	readonly string savedDataPath = Application.persistentDataPath;
	readonly string steamLanguage = SteamApps.language;

	public TitleTests()
	{
		logged = (message, trace, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(message); };
		Application.logMessageReceived += logged;
		// Each test plays on its own disk; SaveData reads the file once per run, so its cache goes with the run.
		Application.persistentDataPath = saveDir;
		NewRun();
	}

	public void Dispose()
	{
		Application.logMessageReceived -= logged;
		SceneManager.sceneLoaded -= BuildTitle;
		SteamManager.Initialized = false;
		SteamApps.language = steamLanguage;
		Application.persistentDataPath = savedDataPath;
		ForgetSaveData();
		if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
	}

	/// <summary>A later run of the game: the engine starts over and SaveData has not read the file yet.</summary>
	static void NewRun()
	{
		Engine.Reset();
		ForgetSaveData();
	}

	static void ForgetSaveData() { typeof(SaveData).GetField("data", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null); }

	internal static void BuildTitle(Scene scene, LoadSceneMode mode) { if (scene.name == "Title") Scenes.Title(); }

	/// <summary>The player starts the game: the title scene loads; "Title" loaded again later builds it again.</summary>
	static GlobalSet StartTitle(Action extra = null)
	{
		SceneManager.SetActiveSceneName("Title");
		Engine.BuildScene(() => { Scenes.Title(); extra?.Invoke(); });
		SceneManager.sceneLoaded -= BuildTitle;
		SceneManager.sceneLoaded += BuildTitle;
		Engine.Run(2);
		return Global();
	}

	static GlobalSet Global() { return GameObject.Find("Global_Null").GetComponent<GlobalSet>(); }
	static string Caption(string button) { return GameObject.Find("Canvas1/" + button).GetComponentInChildren<Text>().text; }

	/// <summary>The mouse over a screen point, then CheckObject pressed and let go.</summary>
	internal static void Click(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		Engine.Run(2);
		Player player = ReInput.players.GetPlayer(0);
		player.Press("CheckObject");
		Engine.Step();
		player.Release("CheckObject");
		Engine.Step();
	}

	/// <summary>A title-world button as cam_Main shows it.</summary>
	static Vector3 OnMainCamera(string name)
	{
		return GameObject.Find("cam_Main").GetComponent<Camera>().WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	// GlobalSet.Start and iroiroTitle.Start on a first run without Steam and without a saved language.
	[Fact]
	public void TitleStartsFreshWithFullBarsInEnglishAndFadesInItsButtons()
	{
		GlobalSet global = StartTitle(() => GameObject.Find("bar_red").transform.localScale = new Vector3(0.3f, 0.8f, 1));

		Assert.Equal(new[] { 100, 100 }, global.paramList);
		Assert.Equal(new[] { "OpeningRT" }, global.joutaiList);
		Assert.True(GameObject.Find("bar_red").transform.localScale == new Vector3(1, 0.8f, 1));
		Assert.Equal(1f, GameObject.Find("bar_green").transform.localScale.x);
		Assert.Equal("kara", GameObject.Find("NonDel").GetComponent<Kioku>().nowGengo);
		Assert.Equal(1, global.LangN);
		Assert.Equal(" Yes,", Caption("Btn_Yes"));
		Assert.Equal(" Close description", Caption("Btn_Close"));
		Assert.False(global.JimaeFrag);
		Image start = GameObject.Find("Btn_Start").GetComponent<Image>();
		Image logo = GameObject.Find("mojiAzuma").GetComponent<Image>();
		Assert.InRange(start.color.a, 0f, 0.5f);

		Input.joystickNames = new[] { "Pad" };
		Engine.RunSeconds(2f);
		Assert.True(global.JimaeFrag);
		Assert.Equal(Color.white, start.color);
		Assert.Equal(Color.white, logo.color);
		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Empty(errors);
	}

	// The mouse over the 3D Start button and CheckObject.
	[Fact]
	public void NewGameFromTheTitleLoadsTheForestWithAFreshState()
	{
		GlobalSet global = StartTitle();
		AudioClip click = new AudioClip();
		Scenes.Set(GameObject.Find("GUI").GetComponent<MouseGawari>(), "SE_crick", click);
		Engine.Run(30);

		Input.mousePosition = Scenes.OnScreen("Btn_Start_model");
		Engine.Step();
		Assert.Equal(1.03f, GameObject.Find("Canvas1/Btn_Start").transform.localScale.x);
		Click(Input.mousePosition);

		Assert.Equal("Scene_Mori", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { click }, global.GetComponent<AudioSource>().oneShots);
		Assert.Equal(new[] { 100, 100 }, global.paramList);
		Assert.Equal(new[] { "OpeningRT" }, global.joutaiList);
		Assert.Empty(global.itemUDList);
		Assert.Empty(errors);
	}

	// SaveLoad.kiroku in a game scene, then Continue on the title of a later run.
	[Fact]
	public void ContinueRestoresTheSavedBarsFlagsItemsClocksAndScene()
	{
		Scenes.Game("Scene_Dou", null);
		GlobalSet global = Global();
		global.paramList = new List<int> { 40, 70 };
		global.itemUDList.Add(new List<string> { "item", "kagi", "kagi_icon", "12", "", "", "", "", "" });
		global.itemUDList.Add(new List<string> { "item", "hon", "hon_icon", "40", "", "", "", "", "" });
		global.joutaiList.Add("Key_Used");
		global.clockList[1][0] = 90f;
		global.GetComponent<SaveLoad>().kiroku();
		Assert.True(File.Exists(Path.Combine(saveDir, "SaveData.xml")));

		NewRun();
		global = StartTitle();
		Engine.Run(30);
		Click(Scenes.OnScreen("Btn_Continue_model"));

		Assert.Equal("Scene_Dou", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { 40, 70 }, global.paramList);
		Assert.Equal(0.4f, GameObject.Find("bar_red").transform.localScale.x, 5);
		Assert.Equal(0.7f, GameObject.Find("bar_green").transform.localScale.x, 5);
		Assert.Equal(new[] { "OpeningRT", "Key_Used" }, global.joutaiList);
		Assert.Equal(new[] { 90f, 180f }, global.clockList[1]);
		Assert.Equal(new[] { "kagi", "hon" }, global.itemUDList.Select(i => i[1]));
		Assert.True(GameObject.Find("icon_12").transform.position == new Vector3(-91.97f, -1.14f, 0));
		Assert.True(GameObject.Find("icon_40").transform.position == new Vector3(-90.97f, -1.14f, 0));
		// jingiIcon_Blend belongs to a part of the game that is not here (GAPS.md).
		Assert.Equal(new[] { "SendMessage jingiIcon_Blend has no receiver!" }, errors);
	}

	// The other ends: no save at all, and a save in Scene_IN, where only the two save spots count.
	[Fact]
	public void ContinueWithoutASaveStaysOnTheTitleAndSceneInSavesOnlyAtItsSpots()
	{
		GlobalSet global = StartTitle();
		Engine.Run(30);
		global.paramList[0] = 10;
		Click(Scenes.OnScreen("Btn_Continue_model"));
		Engine.Run(2);
		// yomikomi read the defaults, then savePos 0 tore the persistent set down and built the title again.
		Assert.Equal(new[] { 100, 100 }, global.paramList);
		Assert.Equal(new[] { "OpeningRT" }, global.joutaiList);
		Assert.True(global == null);
		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal(1f, GameObject.Find("bar_red").transform.localScale.x);

		NewRun();
		GameObject saveZone = null;
		Scenes.Game("Scene_IN", () => saveZone = new GameObject("save_Zone"));
		SaveLoad save = GameObject.Find("Global_Null").GetComponent<SaveLoad>();
		saveZone.transform.position = new Vector3(1, 2, 3);
		save.kiroku();
		Assert.Equal(0, save.savePos);
		saveZone.transform.position = new Vector3(10.6f, -3.587f, -16.54f);
		save.kiroku();
		Assert.Equal(5, save.savePos);

		NewRun();
		StartTitle();
		Engine.Run(30);
		Click(Scenes.OnScreen("Btn_Continue_model"));
		Assert.Equal("Scene_IN", SceneManager.GetActiveScene().name);
	}

	// The language buttons on the title; a saved choice outranks Steam and outlives a title reload.
	[Fact]
	public void LanguageButtonsRelocaliseAndTheChoiceOutlivesATitleReload()
	{
		SteamManager.Initialized = true;
		SteamApps.language = "schinese";
		GlobalSet global = StartTitle();
		Engine.Run(30);
		Kioku kioku = GameObject.Find("NonDel").GetComponent<Kioku>();
		Assert.Equal(3, global.LangN);
		Assert.Equal(" 是的,", Caption("Btn_Yes"));

		Click(OnMainCamera("english_Model"));
		Assert.Equal("English", kioku.nowGengo);
		Assert.Equal(1, global.LangN);
		Assert.Equal(" Yes,", Caption("Btn_Yes"));
		Assert.True(GameObject.Find("english_Model").transform.localScale == new Vector3(2.5f, 1.1f, 1));

		Click(OnMainCamera("japan_Model"));
		Engine.Run(2);
		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.True(global == null);
		Assert.Same(kioku, Assert.Single(UnityEngine.Object.FindObjectsOfType<Kioku>()));
		Assert.Equal("Japanese", kioku.nowGengo);
		Assert.Equal(0, Global().LangN);
		Assert.Equal("Japanese", Global().deviceLanguage);
		Assert.Empty(errors);
	}

	// Back to the title from the game over screen (the 3D Back button under the GUI camera).
	[Fact]
	public void BackToTheTitleTearsDownThePersistentSetAndLoadsTheTitle()
	{
		Scenes.Game("Scene_Mori", null);
		SceneManager.sceneLoaded += BuildTitle;
		GlobalSet global = Global();
		// The scene's camera, as the CamSwap scripts make it NowCam's camera.
		Camera sceneCam = new GameObject("cam_Mori01", typeof(Camera)).GetComponent<Camera>();
		global.GetComponent<NowCam>().NowCamera = sceneCam.gameObject;
		Kioku kioku = GameObject.Find("NonDel").GetComponent<Kioku>();
		kioku.nowGengo = "English";
		GameObject gui = GameObject.Find("GUI");
		gui.transform.GetChild(74).gameObject.SetActive(true);   // as PCcollide's game over turns it on
		Engine.Step();

		Click(Scenes.OnScreen("Btn_Back_model"));
		Engine.Run(2);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.True(global == null);
		Assert.True(gui == null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GlobalSet>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MouseGawari>());
		Assert.Same(kioku, Assert.Single(UnityEngine.Object.FindObjectsOfType<Kioku>()));
		Assert.Equal(1, Global().LangN);
		Assert.Equal(" Yes,", Caption("Btn_Yes"));
		Assert.Equal(new[] { 100, 100 }, Global().paramList);
	}
}
