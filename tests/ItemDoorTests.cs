using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;
using static ExamineTests;

/// <summary>Taking items, using them, and doors to other rooms and scenes.</summary>
public class ItemDoorTests
{
	readonly ITestOutputHelper output;
	public ItemDoorTests(ITestOutputHelper output) { this.output = output; }

	internal static readonly Vector3 Slot0 = new Vector3(-91.97f, -1.14f, 0);

	/// <summary>Examines an object in reach and reads its lines up to the question (pointer low, over the choices).</summary>
	internal static void Ask(SetPropaty thing, int lines)
	{
		CheckAt(thing.gameObject);
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		for (int i = 0; i < lines; i++) { Press("CheckObject"); Engine.RunSeconds(1f); }
	}

	/// <summary>Examines an item in reach, reads its line and answers Yes to "Take it?"; the pickup ends 1.33 s later.</summary>
	internal static void Take(SetPropaty item)
	{
		Ask(item, 1);
		Press("CheckObject");
	}

	/// <summary>The GUI camera frames the inventory window, whose slots lie at x -92..-91, y -1..-4 (CheckON.inWindow).</summary>
	internal static Camera GuiCamera()
	{
		GameObject cam = GameObject.Find("GUI/GUI_Camera");
		cam.transform.position = new Vector3(-85f, -2.65f, -10f);
		return cam.GetComponent<Camera>();
	}

	/// <summary>Clicks the first inventory slot and answers Use to "Use this item?".</summary>
	internal static void UseFirstItem()
	{
		Input.mousePosition = GuiCamera().WorldToScreenPoint(Slot0);
		Press("CheckObject");
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		Assert.Equal("Use this item?", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(1f);
	}

	static SetPropaty Medicine(Vector3 at)
	{
		return Item("kusuri_6", at, "20", "百草丸がある/There's some recovery medicine./有百草丸。/有百草丸。",
			"百草丸/Recovery medicine./百草丸/百草丸", "kusuri_use");
	}

	// Yes on an item takes it into the first inventory slot, sets its flag, and hovering its icon shows
	// its description in the player's language.
	[Fact]
	public void YesOnAnItemTakesItIntoTheInventoryAndItsIconTellsWhatItIs()
	{
		SetPropaty medicine = null;
		Scenes.Game("Scene_Mori", () => { SceneCamera(); medicine = Medicine(new Vector3(0.8f, 0.5f, 0.5f)); });
		Engine.Run(3);
		var errors = Errors();
		Take(medicine);

		Assert.Equal("kusuri_6", Global.itemUDList[0][1]);
		Assert.Contains("kusuriGet_6", Global.joutaiList);
		Assert.True(GameObject.Find("PC").GetComponent<Animator>().IsTriggerSet("goGetM"));
		Engine.RunSeconds(1.5f);
		Assert.False(medicine.gameObject.activeSelf);
		GameObject icon = GameObject.Find("icon_20");
		Assert.Equal(Slot0, icon.transform.position);
		Assert.Equal(0, Global.EVcamfrag);

		Input.mousePosition = GuiCamera().WorldToScreenPoint(icon.transform.position);
		Engine.Step();
		Assert.Equal("Recovery medicine.", GameObject.Find("bikou").GetComponent<Text>().text);
		GameObject.Find("bikou").GetComponent<Text>().text = null;
		icon.SendMessage("OnMouseEnter");   // as the engine sends it when the pointer enters the icon
		Assert.Equal("Recovery medicine.", GameObject.Find("bikou").GetComponent<Text>().text);
		Assert.Empty(errors);
	}

	// Clicking an icon asks "Use this item?"; Use on the medicine heals the red bar through Param.
	[Fact]
	public void UsingTheMedicineRaisesTheRedBar()
	{
		SetPropaty medicine = null;
		Scenes.Game("Scene_Mori", () => { SceneCamera(); medicine = Medicine(new Vector3(0.8f, 0.5f, 0.5f)); });
		Engine.Run(3);
		var errors = Errors();
		Take(medicine);
		Engine.RunSeconds(1.5f);
		GameObject.Find("Global_Null").GetComponent<Param>().paraMove(0, -70, "bar_red");   // a wound, as PCcollide deals it

		UseFirstItem();
		Assert.Equal("Took recovery medicine.", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(1f);

		Assert.Equal(82, Global.paramList[0]);
		Assert.Equal(0.82f, GameObject.Find("bar_red").transform.localScale.x, 3);
		Assert.Empty(Global.itemUDList);
		Assert.Equal("I'm feeling a little better now.", MessageText.text);
		Assert.Empty(errors);
	}

	// The wooden tablet: used on the earthen floor it records the journey (SaveLoad.kiroku writes the save).
	[Fact]
	public void UsingTheWoodenTabletOnTheEarthenFloorSaves()
	{
		SetPropaty tablet = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			Floor("doman");
			tablet = Item("mokkan_6", new Vector3(0.8f, 0.5f, 0.5f), "21", "木簡がある/There's a wooden tablet./有木簡。/有木简。",
				"木簡/A wooden tablet./木簡/木简", "mokkan_use");
		});
		Engine.Run(3);
		var errors = Errors();
		string keep = Application.persistentDataPath;
		Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "examine-save-" + System.Guid.NewGuid());
		try { Take(tablet); UseTheTabletInTheFirstSlot(); }
		finally { Application.persistentDataPath = keep; }
		Assert.Equal(2, SaveData.GetInt("savePosS", 0));
		Assert.Contains("mokkanGet_6", SaveData.GetList("joutaiListS", new List<string>()));
		Assert.Empty(errors);
	}

	void UseTheTabletInTheFirstSlot()
	{
		Engine.RunSeconds(1.5f);
		Input.mousePosition = GuiCamera().WorldToScreenPoint(Slot0);
		Press("CheckObject");
		Input.mousePosition = new Vector3(960, 40, 0);
		Engine.RunSeconds(1f);
		Press("CheckObject");
		Engine.RunSeconds(1f);
		Assert.Equal("Recorded my experiences thus far.", MessageText.text);
		Press("CheckObject");
		Engine.Step();

		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "SaveData.xml")));
	}

	/// <summary>A floor the player stands on: PCmove reads its name (bokoName) by a ray straight down.</summary>
	internal static void Floor(string name)
	{
		SetPropaty floor = Scenes.Prop(name, null, "yuka", name);
		floor.transform.position = new Vector3(0, -0.6f, 0);
		floor.transform.localScale = new Vector3(6, 1, 6);
	}

	// Yes on a door fades out, fades the music, runs the door's basyoIdou handler (its SetPropaty.kouka) with
	// its sound, loads Scene_Non, which routes by EVcamfrag to the next scene, where PCsetUp places the player at
	// the matching door with its name card and worldFadeIN covers the scene in black.
	[Fact]
	public void YesOnADoorTakesThePlayerThroughScene_NonToTheMatchingDoor()
	{
		SetPropaty door = null;
		Scenes.Game("Scene_IN", () =>
		{
			SceneCamera();
			Floor("IN_yk1B04");
			door = Thing("db_door_tetsu", "door", new Vector3(0.8f, 0.5f, 0.5f), "nashi", "nashi", "door_tetsu_open");
			Scenes.Set(door, "Namae", "door_tetsu");
			Scenes.Set(door, "Setsumei", "鉄の扉/metal door/鐵門/铁门");
		});
		var loaded = new List<string>();
		OnLoad(name =>
		{
			loaded.Add(name);
			if (name == "Scene_Non") Scenes.Obj("Non_World", null, typeof(iroiroNon));
			if (name == "Scene_Dou")
			{
				Scenes.PlayerObjects();
				Scenes.Obj("Dou_World", null, typeof(worldFadeIN));
			}
		});
		GameObject.Find("Global_Null").GetComponent<basyoIdou>().SE_tetsuDoor = new AudioClip { name = "SE_tetsuDoor" };
		Global.joutaiList.Add("sane_Backed");   // carrying Sanetaka up from below, as the story has it here
		AudioSource bgm = GameObject.Find("BGM_Looper").GetComponent<AudioSource>();
		bgm.clip = new AudioClip { name = "BGM" }; bgm.volume = 0.3f; bgm.Play();
		Engine.Run(3);
		var errors = Errors();

		Ask(door, 0);
		Assert.Equal("There's a metal door.", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(1f);
		Assert.Equal("Open it?", MessageText.text);
		Press("CheckObject");
		Image fade = GameObject.Find("fadePanel").GetComponent<Image>();
		Assert.True(fade.color.a > 0);
		Engine.RunSeconds(0.5f);
		Assert.True(bgm.volume < 0.3f);

		Engine.RunSeconds(0.7f);
		Assert.Equal(new[] { "Scene_Non", "Scene_Dou" }, loaded);
		Assert.Contains("SE_tetsuDoor", fade.GetComponent<AudioSource>().oneShots.ConvertAll(c => c.name));
		Assert.Equal(29, Global.EVcamfrag);
		GameObject pc = GameObject.Find("PC");
		Assert.Equal(new Vector3(6.35f, -3.58f, -19.45f), pc.transform.position);
		Assert.Equal(270f, pc.transform.eulerAngles.y, 1);
		RawImage card = GameObject.Find("objPanel").GetComponent<RawImage>();
		Assert.Equal("nafuda_05_E", card.texture.name);
		Assert.Equal(1f, fade.color.a);   // worldFadeIN holds the black until the scene's set-up clears EVcamfrag
		Engine.RunSeconds(12f);
		Assert.Null(card.texture);
		Assert.Empty(errors);
	}

	// CheckON.openYN: Yes on the classroom door while its countdown runs (kusabiOpen started it) stops the countdown
	// sound, so the next confirmed message does not resume it.
	[Fact]
	public void YesOnTheCountingDoorStopsTheCountdownSound()
	{
		SetPropaty door = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			Floor("yuka04");
			Scenes.Obj("boxK", null, typeof(Animator));
			door = Thing("door_2Fb", "door", new Vector3(0.8f, 0.5f, 0.5f), "nashi", "nashi", "door_2Fb_open");
			Scenes.Set(door, "Setsumei", "戸/sliding door/門/门");
		});
		Engine.Run(3);
		var errors = Errors();
		GameObject se2 = GameObject.Find("Event_SE2");
		Global.joutaiList.Add("2Fb_Counting");   // as kusabiOpen starts the count
		se2.GetComponent<eventSE>().playSE_EV("ON", "SE_count", 0.59f);

		Ask(door, 1);
		Assert.Equal("Open it?", MessageText.text);
		Press("CheckObject");

		Assert.True(GameObject.Find("boxK").GetComponent<Animator>().IsTriggerSet("boxK_Idl_Go"));
		Assert.DoesNotContain("2Fb_Counting", Global.joutaiList);
		se2.SendMessage("ReStartPlay");   // what the next confirmed message sends
		Assert.False(se2.GetComponent<AudioSource>().isPlaying);
		Assert.Empty(errors);
	}
}
