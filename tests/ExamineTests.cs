using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

/// <summary>Examining an object, the message window, the choices and the panels.</summary>
public class ExamineTests
{
	readonly ITestOutputHelper output;
	public ExamineTests(ITestOutputHelper output) { this.output = output; }

	internal static Player Pad { get { return ReInput.players.GetPlayer(0); } }
	internal static GlobalSet Global { get { return GameObject.Find("Global_Null").GetComponent<GlobalSet>(); } }
	internal static Text MessageText { get { return GameObject.Find("message").GetComponent<Text>(); } }

	/// <summary>The scene's main camera, looking at the player's spot; the scene's camera switch makes it NowCam's camera.</summary>
	internal static void SceneCamera()
	{
		GameObject cam = Scenes.Obj("cam_Main", null, typeof(Camera), typeof(AudioListener));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 3, -5);
		cam.transform.LookAt(new Vector3(0, 0.5f, 0.5f));
		Scenes.Obj("gengonPC", null);
		GameObject.Find("Global_Null").GetComponent<NowCam>().NowCamera = cam;
	}

	internal static SetPropaty Thing(string name, string category, Vector3 at, string bun1, string bun2 = "nashi", string kouka = "nashi", string panelName = "nashi")
	{
		SetPropaty p = Scenes.Prop(name, null, category, name);
		p.transform.position = at;
		Scenes.Set(p, "Bun1", bun1); Scenes.Set(p, "Bun2", bun2); Scenes.Set(p, "Kouka", kouka);
		Scenes.Set(p, "PanelName", panelName); Scenes.Set(p, "IconName", "nashi"); Scenes.Set(p, "Setsumei", "nashi");
		return p;
	}

	/// <summary>The mouse over the object, then CheckObject pressed for a frame and let go.</summary>
	internal static void CheckAt(GameObject target)
	{
		Camera cam = GameObject.Find("Global_Null").GetComponent<NowCam>().NowCamera.GetComponent<Camera>();
		Input.mousePosition = cam.WorldToScreenPoint(target.transform.position);
		Press("CheckObject");
	}

	internal static void Press(string action)
	{
		Pad.Press(action); Engine.Step();
		Pad.Release(action); Engine.Step();
	}

	// CheckObject on an "obj" the player can reach turns the player to it and types its description.
	[Fact]
	public void CheckingAnObjectTurnsThePlayerAndTypesItsDescription()
	{
		SetPropaty scroll = null;
		Scenes.Game("Scene_Mori", () =>
		{
			SceneCamera();
			scroll = Thing("kakejiku", "obj", new Vector3(0.8f, 0.5f, 0.5f), "掛け軸がある/There's a hanging scroll./有掛軸。/有挂轴。");
			Scenes.Prop("Mori_yuka01", null, "yuka", "Mori_yuka01").transform.position = new Vector3(2, -0.6f, 0);
		});
		Engine.Run(3);
		var errors = Errors();
		GameObject pc = GameObject.Find("PC");
		// The pointer passes over the floor, which has no texts of its own.
		Input.mousePosition = Camera.main.WorldToScreenPoint(GameObject.Find("Mori_yuka01").transform.position);
		Engine.Run(2);

		CheckAt(scroll.gameObject);
		Engine.RunSeconds(1f);

		Assert.Equal("There's a hanging scroll.", MessageText.text);
		Assert.Equal(1, Global.EVcamfrag);
		Assert.InRange(pc.transform.eulerAngles.y, 54f, 62f);   // Turn faces it: atan2(0.8, 0.5) = 58°, within 3°

		Press("CheckObject");
		Assert.Equal("", MessageText.text);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}

	internal static SetPropaty Item(string name, Vector3 at, string aicon, string bun1, string setsumei, string kouka)
	{
		SetPropaty p = Thing(name, "item", at, bun1, "nashi", kouka);
		Scenes.Set(p, "IconName", "icon_" + name); Scenes.Set(p, "Aicon", aicon); Scenes.Set(p, "Ichi", "M"); Scenes.Set(p, "Setsumei", setsumei);
		return p;
	}

	static Color Lit = new Color(0.353f, 0.353f, 0.353f, 1f);
	static bool IsLit(string button) { return GameObject.Find(button).GetComponent<Button>().colors.normalColor == Lit; }
	static float Height(string button) { return GameObject.Find(button).transform.localPosition.y; }

	// A question line raises Yes/No with Yes lit; the pad moves the choice, the pointer lights what it is over
	// and holds the pad off, and the confirm sends the choice to CheckON.YesNo (No on an item: nothing is taken).
	[Fact]
	public void QuestionRaisesYesNoThatThePadAndPointerChooseAndConfirm()
	{
		SetPropaty towel = null;
		Scenes.Game("Scene_Mori", () =>
		{
			SceneCamera();
			towel = Item("tenugui", new Vector3(0.8f, 0.5f, 0.5f), "19", "手拭いがある/There's a hand towel./有手巾。/有手巾。",
				"手拭い/A hand towel./手巾/手巾", "tenugui_use");
		});
		Engine.Run(3);
		var errors = Errors();
		CheckAt(towel.gameObject);
		Input.mousePosition = new Vector3(960, 40, 0);   // the pointer rests low, over the choice buttons
		Engine.RunSeconds(1f);
		Press("CheckObject");
		Engine.RunSeconds(1f);
		Assert.Equal("Take it?", MessageText.text);
		Assert.Equal(-337f, Height("Btn_Yes"));
		Assert.Equal(-337f, Height("Btn_No"));
		Assert.True(IsLit("Btn_Yes"));

		Pad.SetAxis("Horizontal", 1f); Engine.Run(3);
		Pad.SetAxis("Horizontal", 0f); Engine.Step();
		Assert.True(IsLit("Btn_No"));
		Assert.False(IsLit("Btn_Yes"));

		var data = new UnityEngine.EventSystems.PointerEventData();
		GameObject.Find("Btn_Yes").GetComponent<uGUIbtnColor>().OnPointerEnter(data);
		Assert.False(IsLit("Btn_No"));
		Assert.True(Global.PointerOverFrag);
		Press("CheckObject");   // the pad is held off while the pointer is over a button
		Assert.Equal("Take it?", MessageText.text);
		GameObject.Find("Btn_Yes").GetComponent<uGUIbtnColor>().OnPointerExit(data);
		Assert.True(IsLit("Btn_Yes"));
		Pad.SetAxis("Horizontal", 1f); Engine.Step();
		Pad.SetAxis("Horizontal", 0f); Engine.Step();

		Press("CheckObject");
		Assert.Equal("", MessageText.text);
		Assert.Equal(-410f, Height("Btn_Yes"));
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(Global.itemUDList);
		Assert.True(towel.gameObject.activeSelf);
		Assert.Empty(errors);
	}

	/// <summary>The pad tilted and let go, once per step (sentakushi moves one button per tilt).</summary>
	static void Tilt(float dir, int steps)
	{
		for (int i = 0; i < steps; i++) { Pad.SetAxis("Horizontal", dir); Engine.Step(); Pad.SetAxis("Horizontal", 0); Engine.Step(); }
	}

	static void Read() { Press("CheckObject"); Engine.RunSeconds(1f); }

	/// <summary>The safe before the scene camera: examined, it shows its dial and asks to turn it.</summary>
	static SetPropaty Safe()
	{
		SetPropaty safe = Thing("db_kinko", "obj", new Vector3(0.8f, 0.5f, 0.5f), "金庫がある/There's a safe./有金庫。/有金库。", "nashi", "kinko_akeru", "panel_dial");
		return Scenes.Set(safe, "Panel", "10");
	}

	/// <summary>A mouse click on a Canvas1 button, as the EventSystem sends it.</summary>
	static void Click(string button)
	{
		GameObject.Find(button).GetComponent<Button>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
		Engine.RunSeconds(0.2f);
	}

	// By mouse: a click on a choice button does what the pad's confirm does for it. No on the safe's question
	// leaves it shut; Yes raises the digit row, and the code 9-2-5-4 clicked on it opens the safe.
	[Fact]
	public void ClickingTheButtonsAnswersAndEntersTheSafesCode()
	{
		SetPropaty safe = null;
		Scenes.Game("Scene", () => { SceneCamera(); safe = Safe(); });
		Engine.Run(3);
		var errors = Errors();
		CheckAt(safe.gameObject);
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		Read();
		Assert.Equal("Turn the dial?", MessageText.text);
		Click("Btn_No");
		Assert.Equal("", MessageText.text);
		Assert.Equal(-410f, Height("Btn_Yes"));
		Assert.Equal(0, Global.EVcamfrag);

		CheckAt(safe.gameObject);
		Engine.RunSeconds(1f);
		Read();
		Click("Btn_Yes");
		Engine.RunSeconds(1f);
		Assert.Equal("What is the 1st number?", MessageText.text);
		foreach (int digit in new[] { 9, 2, 5, 4 }) Click("Btn_" + digit);
		Engine.RunSeconds(2.5f);
		Assert.Equal("The safe door opened.", MessageText.text);
		Assert.Contains("kinko_Opened", Global.joutaiList);
		Assert.Empty(errors);
	}

	// The safe: Yes turns the dial; the code 9-2-5-4 entered on the digit row by pad opens it, the
	// lacquerware inside is taken, and the diary opens in the book reader, whose forward button turns its pages.
	[Fact]
	public void TheSafeOpensTo9254AndGivesTheLacquerwareAndTheDiary()
	{
		SetPropaty safe = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			safe = Safe();
		});
		Engine.Run(3);
		var errors = Errors();
		RawImage panel = GameObject.Find("objPanel").GetComponent<RawImage>();
		CheckAt(safe.gameObject);
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		Read();
		Assert.Equal("Turn the dial?", MessageText.text);
		Assert.Equal("panel_dial", panel.texture.name);

		Press("CheckObject");
		Engine.RunSeconds(1f);
		Assert.Equal("What is the 1st number?", MessageText.text);
		Assert.True(IsLit("Btn_0"));
		foreach (int move in new[] { 9, -7, 3, -1 })   // 0→9, 9→2, 2→5, 5→4
		{
			Tilt(Mathf.Sign(move), Mathf.Abs(move));
			Press("CheckObject");
			Engine.RunSeconds(0.2f);
		}
		Engine.RunSeconds(2.5f);
		Assert.Equal("The safe door opened.", MessageText.text);
		Assert.Contains("kinko_Opened", Global.joutaiList);
		Read();
		Assert.Null(panel.texture);
		Assert.Equal("There's an odd piece of lacquerware inside.", MessageText.text);
		Read();
		Assert.Equal("Take it?", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(1.5f);
		Assert.Equal("Obtained lacquerware.", MessageText.text);
		Assert.Equal("kamonita", Global.itemUDList[0][1]);
		Assert.False(safe.gameObject.activeSelf);
		Read();
		Assert.Equal("There was an old diary in the safe, too.", MessageText.text);
		Read();
		Engine.RunSeconds(1f);

		RawImage book = GameObject.Find("otherPanel").GetComponent<RawImage>();
		Assert.Equal(42, Global.EVcamfrag);
		Assert.Equal("syuki_gd0_E", book.texture.name);
		Assert.True(IsLit("Btn_pageF"));
		Press("CheckObject");
		Assert.Equal("syuki_gd1_E", book.texture.name);
		Assert.Empty(errors);
	}

	// Tea: Yes on a cup fades out, and the drink heals the red bar by 26 through Param; the cup is gone after.
	[Fact]
	public void DrinkingTeaHealsTheRedBar()
	{
		SetPropaty tea = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			tea = Thing("db_ocha1", "obj", new Vector3(0.8f, 0.5f, 0.5f), "お茶がある/There's some tea./有茶。/有茶。", "nashi", "ocha_use");
			Scenes.Set(tea, "Namae", "ocha_1");
		});
		Engine.Run(3);
		var errors = Errors();
		GameObject.Find("Global_Null").GetComponent<Param>().paraMove(0, -50, "bar_red");
		CheckAt(tea.gameObject);
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		Read();
		Assert.Equal("Drink it?", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(4f);

		Assert.Equal(76, Global.paramList[0]);
		Assert.Equal(0.76f, GameObject.Find("bar_red").transform.localScale.x, 3);
		Assert.Equal("My throat's feeling a little less dry.", MessageText.text);
		Read();
		Assert.Contains("ochaNonda_1", Global.joutaiList);
		Assert.False(tea.gameObject.activeSelf);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}

	// A manual shown through CheckON.otherhyouji (as the tutorial does) raises the lit Close button a second
	// later; Close by pad hides the manual and shows its follow-up hint.
	[Fact]
	public void AManualClosesByPadAndLeavesItsHint()
	{
		Scenes.Game("Scene_Mori", SceneCamera);
		Engine.Run(3);
		var errors = Errors();
		RawImage other = GameObject.Find("otherPanel").GetComponent<RawImage>();
		GameObject.Find("Global_Null").GetComponent<CheckON>().otherhyouji("manual_check_E", new Vector3(-402.5f, 205, 0), new Vector3(560, 350, 1));
		Engine.RunSeconds(1.2f);
		Assert.Equal("manual_check_E", other.texture.name);
		Assert.Equal(1f, other.color.a);
		Assert.Equal(-337f, Height("Btn_Close"));
		Assert.True(IsLit("Btn_Close"));

		Press("CheckObject");
		Assert.Equal(-560f, Height("Btn_Close"));
		Assert.Equal("sashizu7_KM_E", other.texture.name);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}

	/// <summary>The errors and exceptions logged from now until the next reset.</summary>
	internal static List<string> Errors()
	{
		var list = new List<string>();
		Application.LogCallback log = (m, st, t) => { if (t != LogType.Log && t != LogType.Warning) list.Add(t + ": " + m + "\n" + st); };
		Action stop = null;
		stop = () => { Application.logMessageReceived -= log; Engine.Resetting -= stop; };
		Application.logMessageReceived += log;
		Engine.Resetting += stop;
		return list;
	}

	/// <summary>Builds a scene's objects when it loads (the engine's scene file), until the next reset.</summary>
	internal static void OnLoad(Action<string> build)
	{
		Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> loaded = (scene, mode) => build(scene.name);
		Action stop = null;
		stop = () => { UnityEngine.SceneManagement.SceneManager.sceneLoaded -= loaded; Engine.Resetting -= stop; };
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += loaded;
		Engine.Resetting += stop;
	}
}
