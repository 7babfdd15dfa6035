using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ExamineTests;
using static ItemDoorTests;

/// <summary>Object effects through Obj_kouka and their mechanisms, the item uses not covered in ItemDoorTests, and
/// the refusals of examining and taking.</summary>
public class ObjectEffectTests
{
	static readonly Vector3 Near = new Vector3(0.8f, 0.5f, 0.5f);
	static float Height(string button) { return GameObject.Find(button).transform.localPosition.y; }

	/// <summary>The scenes loaded from now on, by name.</summary>
	static List<string> Loads()
	{
		var loaded = new List<string>();
		OnLoad(loaded.Add);
		return loaded;
	}

	// The clocks: examining a clock fades to its dial with the hands at its stored reading and raises the
	// hand buttons; each forward press turns the hands five minutes and stores the reading in clockList, and the
	// press that sets the last of the three clocks right leaves through Scene_Non with the solved code 25.
	[Fact]
	public void SettingTheLastClockRightSolvesTheClocks()
	{
		SetPropaty clock = null;
		Scenes.Game("Scene_IN", () =>
		{
			SceneCamera();
			clock = Thing("db_clock1", "obj", Near, "柱時計がある/There's a clock./有時鐘。/有时钟。", "nashi", "clock_sousa");
		});
		Engine.Run(3);
		var errors = Errors();
		var loaded = Loads();
		Global.clockList[0] = new List<float> { 47.5f, 210f };   // five minutes short of 1:40
		Global.clockList[1] = new List<float> { 75f, 180f };
		Global.clockList[2] = new List<float> { 115f, 300f };

		Ask(clock, 0);
		Assert.Equal("There's a clock.", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(2f);
		Assert.Equal(40, Global.EVcamfrag);
		Assert.Equal(312.5f, GameObject.Find("hari_S").transform.eulerAngles.z, 2);
		Assert.Equal(150f, GameObject.Find("hari_L").transform.eulerAngles.z, 2);
		Assert.Equal(-337f, Height("Btn_hariF"));

		Press("CheckObject");
		Assert.Equal(new List<float> { 50f, 240f }, Global.clockList[0]);
		Assert.Equal(310f, GameObject.Find("hari_S").transform.eulerAngles.z, 2);
		Assert.Equal(120f, GameObject.Find("hari_L").transform.eulerAngles.z, 2);
		Assert.Equal(-660f, Height("Btn_hariF"));
		Assert.Equal(25, Global.EVcamfrag);
		Assert.Equal(new[] { "Scene_Non" }, loaded);
		Assert.Empty(errors);
	}

	/// <summary>An object with an Animation whose default clip is named after it (what Animation.Play() plays).</summary>
	static GameObject Animated(string name, Transform parent = null)
	{
		GameObject go = Scenes.Obj(name, parent, typeof(Animation));
		go.GetComponent<Animation>().clip = new AnimationClip { name = name };
		return go;
	}

	/// <summary>A camera-rig object that plays cutscenes (camTempLegacy with its Animation, its default clip and the scene's script), and
	/// the event camera beside it.</summary>
	internal static T Rig<T>() where T : Component
	{
		Scenes.Obj("EVcam01", null, typeof(Camera));
		return Animated("camTempLegacy").AddComponent<T>();
	}

	// The storeroom lever: Yes on the lever in the lit main hall pulls it and leaves through Scene_Non for the
	// grounds, where kisaka plays the storeroom opening (the doors ride the opening rig); its fade-out event swaps the
	// lever flag for kisaka_Opened, readies the boss and leaves through Scene_Non again with code 17.
	[Fact]
	public void TheStoreroomLeverOpensTheStoreroomOnTheGrounds()
	{
		SetPropaty lever = null;
		Scenes.Game("Scene_Hnr", () =>
		{
			SceneCamera();
			lever = Thing("lever_hnrS", "obj", Near, "レバーがある/There's a lever./有拉桿。/有拉杆。", "nashi", "leverhnrS_sousa");
		});
		Engine.Run(3);
		var errors = Errors();
		Global.HnrAkari = true;
		GameObject rigPrefab = null;
		var loaded = new List<string>();
		OnLoad(name =>
		{
			loaded.Add(name);
			if (name == "Scene_Non") Scenes.Obj("Non_World", null, typeof(iroiroNon));
			if (name != "Scene") return;
			Scenes.PlayerObjects();
			GameObject rig = Animated("kisaka_temp");
			Scenes.Obj("omote_temp", rig.transform).transform.eulerAngles = new Vector3(0, 30, 0);
			Scenes.Obj("ura_temp", rig.transform);
			rigPrefab = Engine.MakePrefab(rig);
			Rig<kisaka>().kisaka_tempprfb = rigPrefab;
			foreach (string o in new[] { "door_omote", "door_ura", "db_door_omote", "db_door_ura", "camkabe_omote" }) Scenes.Obj(o, null);
		});

		Ask(lever, 1);
		Assert.Equal("Use it ?", MessageText.text);
		Press("CheckObject");
		Assert.True(GameObject.Find("PC").GetComponent<Animator>().IsTriggerSet("goGetD"));
		Engine.RunSeconds(2f);
		Assert.Equal(new[] { "Scene_Non", "Scene" }, loaded);
		Engine.Step();
		Assert.Equal(1000, Global.EVcamfrag);
		GameObject opening = GameObject.Find("kisaka_temp");
		Assert.True(opening.GetComponent<Animation>().isPlaying);
		Assert.Same(opening.transform.Find("omote_temp"), GameObject.Find("door_omote").transform.parent);
		Assert.Equal(30f, GameObject.Find("door_omote").transform.eulerAngles.y, 2);

		GameObject.Find("camTempLegacy").SendMessage("kisakaFadeOut");   // the camera clip's closing event
		Engine.RunSeconds(1.2f);
		Assert.Contains("kisaka_Opened", Global.joutaiList);
		Assert.Contains("Battle_Boss1", Global.joutaiList);
		Assert.DoesNotContain("leverhnrS_move", Global.joutaiList);
		Assert.Equal(new[] { "Scene_Non", "Scene", "Scene_Non" }, loaded.GetRange(0, 3));
		Assert.Empty(errors);
	}
	/// <summary>The cutscene's stand-in player (a Legacy Animation with its default clip): body parts 0-6 with renderers and
	/// child 7, the character the camera follows, that LateUpdate copies onto the hidden player.</summary>
	static GameObject CutscenePlayer(Vector3 woman)
	{
		GameObject pc = Animated("PC_RT");
		for (int i = 0; i < 7; i++) Scenes.Obj("body" + i, pc.transform, typeof(SkinnedMeshRenderer));
		Scenes.Obj("woman", pc.transform).transform.position = woman;
		return Engine.MakePrefab(pc);
	}

	/// <summary>The camera rig the follow camera and the cutscenes move (Cam_oya to FollowTarget).</summary>
	static void CameraRig()
	{
		Scenes.Obj("Cam_oya", null);
		Scenes.Obj("FollowTarget", null).transform.position = new Vector3(1, 2, 3);
	}

	/// <summary>A world object with the db enemies' set-up, which the mechanisms tell the next enemy layout.</summary>
	static void EnemyWorld(string world)
	{
		GameObject db = En.Prefab("db", new[] { typeof(AudioSource), typeof(dbControl) },
			"DB", typeof(Animator), typeof(dbAnimEnd), "DB/db_model", typeof(SkinnedMeshRenderer), "DB/dorotabou/koshi/hara/mune/kubi",
			"DB/col_db", typeof(MeshCollider), typeof(dbCollide), "DB/colAT_db", typeof(BoxCollider),
			"tuchiDama", typeof(Animator), "tuchiDama/dorodamaRoot/dorodama", typeof(SphereCollider), "tuchiDama/db_dorodama", typeof(SkinnedMeshRenderer),
			"db_tuchi", typeof(MeshRenderer), typeof(CamInOut), "dbdmShadowProjector");
		En.World<dbSet>(world, "db_prfb", db);
	}

	// The pump and the wedge: Yes on the turned pump fades out and hands over to kusabiOpen, which hides the
	// player behind its cutscene double, works the pump and pulls the wedge; at the cutscene's end event the player
	// stands by the pump again, the classroom door is gone and its countdown starts (2Fb_Counting, the count sound,
	// boxK's opening animation) with the music paused.
	[Fact]
	public void TheTurnedPumpPullsTheWedgeAndStartsTheCountdown()
	{
		SetPropaty pump = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			CameraRig();
			EnemyWorld("Out_World");
			pump = Thing("pomp", "obj", Near, "井戸ポンプがある/There's a well pump./有井水泵。/有井水泵。", "nashi", "pomp_sousa");
			Rig<kusabiOpen>().PCprfb = CutscenePlayer(new Vector3(17, 2, -20));
			Animated("pompOya", Scenes.Obj("pomp_temp", null).transform);
			foreach (string a in new[] { "kusabi", "boxK" }) Scenes.Obj(a, null, typeof(Animator));
			Scenes.Obj("db_door_2Fb", null);
		});
		Engine.Run(3);
		var errors = Errors();
		Global.joutaiList.Add("pomp_Turned");
		AudioSource bgm = GameObject.Find("BGM_Looper").GetComponent<AudioSource>();
		bgm.clip = new AudioClip { name = "BGM" }; bgm.Play();
		GameObject pc = GameObject.Find("PC");

		Ask(pump, 1);
		Assert.Equal("Turn the handle?", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(1.1f);
		Assert.Equal(1000, Global.EVcamfrag);
		Assert.False(pc.transform.GetChild(1).GetComponent<Renderer>().enabled);
		Assert.Equal(new Vector3(17, 2, -20), pc.transform.position);   // the player follows the cutscene's character
		Assert.True(GameObject.Find("pomp_temp/pompOya").GetComponent<Animation>().isPlaying);
		Assert.True(GameObject.Find("kusabi").GetComponent<Animator>().IsTriggerSet("goKusabi_temp"));
		Assert.True(GameObject.Find("camTempLegacy").GetComponent<Animation>().IsPlaying("camTemp_kusabi1"));

		GameObject.Find("camTempLegacy").SendMessage("kusabi_Opened");   // the last camera clip's end event
		Engine.RunSeconds(0.3f);
		Assert.Equal(new Vector3(17.96f, 2.05f, -21.8f), pc.transform.position);
		Assert.True(pc.transform.GetChild(1).GetComponent<Renderer>().enabled);
		Assert.Null(GameObject.Find("PC_RT"));
		Assert.Null(GameObject.Find("db_door_2Fb"));
		Assert.Contains("2Fb_Counting", Global.joutaiList);
		Assert.True(GameObject.Find("boxK").GetComponent<Animator>().IsTriggerSet("boxKGo"));
		AudioSource count = GameObject.Find("Event_SE2").GetComponent<AudioSource>();
		Assert.Equal("SE_count", count.clip.name);
		Assert.True(count.isPlaying && count.loop);
		Assert.False(bgm.isPlaying);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}
	// The pulley: Yes on the rope fades out and hands over to kasshaRoll, which waits until its clips are
	// attached and then turns the pulley, lowers the hidden stairs and plays the pulley sound; its end event records
	// kaidan2_Down, lets the rope go and leaves through Scene_Non with code 82.
	[Fact]
	public void PullingTheRopeLowersTheHiddenStairs()
	{
		SetPropaty rope = null;
		Scenes.Game("Scene_IN", () =>
		{
			SceneCamera();
			CameraRig();
			rope = Thing("db_rope", "obj", Near, "ロープが垂れている/A rope hangs down./垂著繩子。/垂着绳子。", "nashi", "rope_sousa");
			Rig<kasshaRoll>().PCprfb = CutscenePlayer(new Vector3(3, 4, -9));
			Animated("kassharin"); Animated("kaidan_2");
			Scenes.Obj("rp", null, typeof(Animator));
		});
		Engine.Run(3);
		var errors = Errors();
		var loaded = Loads();
		GameObject pc = GameObject.Find("PC");

		Ask(rope, 1);
		Assert.Equal("Use it ?", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(2.1f);
		Assert.Equal(1000, Global.EVcamfrag);
		Assert.Equal(new Vector3(3, 4, -9), pc.transform.position);
		Assert.True(GameObject.Find("kassharin").GetComponent<Animation>().isPlaying);
		Assert.True(GameObject.Find("kaidan_2").GetComponent<Animation>().isPlaying);
		Assert.Equal(1, GameObject.Find("rp").GetComponent<Animator>().GetInteger("ropeNow"));
		Assert.True(GameObject.Find("camTempLegacy").GetComponent<Animation>().IsPlaying("camTemp_RT_kasshaRoll1"));
		Assert.Equal("SE_kassha", GameObject.Find("Event_SE2").GetComponent<AudioSource>().clip.name);

		GameObject.Find("camTempLegacy").SendMessage("kassha_Rolled");   // sent when the stairs' clip ends
		Assert.Contains("kaidan2_Down", Global.joutaiList);
		Assert.Equal(0, GameObject.Find("rp").GetComponent<Animator>().GetInteger("ropeNow"));
		Assert.True(pc.transform.GetChild(1).GetComponent<Renderer>().enabled);
		Engine.RunSeconds(1.1f);
		Assert.Equal(82, Global.EVcamfrag);
		Assert.Equal(new[] { "Scene_Non" }, loaded);
		Assert.Empty(errors);
	}
	// The gondola: Yes on a gondola, asked only from its landing floor, boards it in the dark: the player
	// stands on the gondola's floor and rides along as its child, both gondolas stop offering the ride, the landing
	// opens for getting off, the follow camera tightens and the ride's sound loops.
	[Fact]
	public void BoardingAGondolaPutsThePlayerOnItsFloor()
	{
		SetPropaty gondola = null, other = null;
		Scenes.Game("Scene_Dou", () =>
		{
			SceneCamera();
			ItemDoorTests.Floor("Dou_yuka15");
			Transform dou = Scenes.Obj("Scene_Dou", null).transform;
			gondola = Scenes.Prop("gondora1", Scenes.Obj("Rift_temp1", dou).transform, "npc", "gondora1");
			other = Scenes.Prop("gondora2", Scenes.Obj("Rift_temp2", dou).transform, "npc", "gondora2");
			foreach (SetPropaty g in new[] { gondola, other })
			{
				Scenes.Set(g, "Bun1", "nashi"); Scenes.Set(g, "Bun2", "nashi"); Scenes.Set(g, "Kouka", "rift_noru");
				Scenes.Obj(g == gondola ? "Dou_yuka20" : "Dou_yuka21", g.transform).transform.localPosition = new Vector3(0, 0, 11.662f);
			}
			gondola.transform.position = Near;
			other.transform.position = new Vector3(20, 0, 0);
			Scenes.Obj("rift_oriba", null, typeof(MeshCollider)).GetComponent<MeshCollider>().enabled = false;
			GameObject rig = Scenes.Obj("Cam_oya", null, typeof(FollowCam));
			rig.GetComponent<FollowCam>().enabled = false;   // only its smoothing is read here
		});
		Engine.Run(3);
		var errors = Errors();
		GameObject pc = GameObject.Find("PC");

		Ask(gondola, 0);
		Assert.Equal("Ride it?", MessageText.text);
		Press("CheckObject");
		Assert.Equal(1f, GameObject.Find("fadePanel").GetComponent<Image>().color.a);
		Engine.RunSeconds(1.1f);

		Transform floor = gondola.transform.Find("Dou_yuka20");
		Assert.Same(floor, pc.transform.parent);
		Assert.Equal(new Vector3(0.8f, 0.52f, 0.54f), pc.transform.position);
		Assert.Contains("Rift_ON", Global.joutaiList);
		Assert.True(GameObject.Find("rift_oriba").GetComponent<MeshCollider>().enabled);
		Assert.Equal("map", gondola.category);
		Assert.Equal("map", other.category);
		Assert.Equal(1f, GameObject.Find("Cam_oya").GetComponent<FollowCam>().smoothing);
		AudioSource ride = GameObject.Find("Event_SE2").GetComponent<AudioSource>();
		Assert.True(ride.isPlaying && ride.loop);
		Assert.Equal("SE_Rift", ride.clip.name);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}
	// The ladder carry: entering a room while carrying the ladder (hashigo_Katsugi), hsgSetUp attaches the
	// carried ladder to the player's pose and, while nothing else runs, sets the ladder's pose from the walk input.
	[Fact]
	public void TheCarriedLadderFollowsThePlayerAndTheWalk()
	{
		Scenes.Game("Scene_IN", () =>
		{
			Global.joutaiList.Add("hashigo_Katsugi");
			GameObject skin = new GameObject("hsgSkin", typeof(Animator));
			Scenes.Obj("hsg_model", skin.transform, typeof(SkinnedMeshRenderer));
			Scenes.Obj("IN_World", null, typeof(hsgSetUp)).GetComponent<hsgSetUp>().hsgSkinprfb = Engine.MakePrefab(skin);
		});
		var errors = Errors();
		Engine.Run(3);
		GameObject pc = GameObject.Find("PC");
		GameObject carried = GameObject.Find("hsgSkin");
		Assert.Same(pc.transform, carried.transform.parent);
		Assert.Equal(pc.transform.position, carried.transform.position);
		Animator pose = carried.GetComponent<Animator>();
		Assert.Equal(10, pose.GetInteger("hsg_Now"));

		Pad.SetAxis("Vertical", 1f); Engine.Step();
		Assert.Equal(11, pose.GetInteger("hsg_Now"));
		Pad.SetAxis("Vertical", -1f); Engine.Step();
		Assert.Equal(12, pose.GetInteger("hsg_Now"));
		Pad.SetAxis("Vertical", 0f); Engine.Step();
		Assert.Equal(10, pose.GetInteger("hsg_Now"));
		Assert.Empty(errors);
	}
	// A key: used away from its door it is refused and kept; used within reach of the door it unlocks it
	// (the door goes, 1F_Opened, the unlock sound), and once the line is read the screen fades, the key leaves the
	// inventory and the door's basyoIdou handler takes the player through Scene_Non.
	[Fact]
	public void AKeyOpensItsDoorOnlyWithinReach()
	{
		SetPropaty key = null;
		GameObject door = null;
		Scenes.Game("Scene", () =>
		{
			SceneCamera();
			ItemDoorTests.Floor("yuka00");
			key = Item("key_B", Near, "23", "鍵がある/There's a key./有鑰匙。/有钥匙。", "鍵/A key./鑰匙/钥匙", "key_B_open");
			Scenes.Obj("ef_hikari2", null);
			door = Scenes.Obj("db_door_1F", null);
			door.transform.position = new Vector3(0, 0.5f, 5f);
		});
		Engine.Run(3);
		var errors = Errors();
		var loaded = Loads();
		GameObject global = GameObject.Find("Global_Null");
		global.GetComponent<iconUse>().SE_key_open = new AudioClip { name = "SE_key_open" };
		global.GetComponent<basyoIdou>().SE_tobira = new AudioClip { name = "SE_tobira" };
		ItemDoorTests.Take(key);
		Engine.RunSeconds(1.5f);

		UseFirstItem();
		Assert.Equal("I see no reason to use that here.", MessageText.text);
		Press("CheckObject");
		Engine.RunSeconds(0.5f);
		Assert.Equal("key_B", Global.itemUDList[0][1]);
		Assert.Equal(0, Global.EVcamfrag);

		door.transform.position = new Vector3(-0.6f, 0.3f, 0.5f);
		UseFirstItem();
		Assert.Equal("Door unlocked.", MessageText.text);
		Assert.True(door == null);
		Assert.Contains("1F_Opened", Global.joutaiList);
		Assert.Contains("SE_key_open", global.GetComponent<AudioSource>().oneShots.ConvertAll(c => c.name));
		Press("CheckObject");
		Engine.RunSeconds(1.2f);
		Assert.Empty(Global.itemUDList);
		Assert.Equal(2, Global.EVcamfrag);
		Assert.Equal(new[] { "Scene_Non" }, loaded);
		Assert.Empty(errors);
	}

	// Refusals: in the dark main hall nothing can be examined; in the light, an object out of reach or too far
	// off says so instead of its description; while an event runs CheckObject shows nothing.
	[Fact]
	public void ChecksAreRefusedInTheDarkOutOfReachAndWhileBusy()
	{
		SetPropaty near = null, mid = null, far = null;
		Scenes.Game("Scene_Hnr", () =>
		{
			SceneCamera();
			ItemDoorTests.Floor("Hnr_yk01");
			near = Thing("kakejiku", "obj", Near, "掛け軸がある/There's a hanging scroll./有掛軸。/有挂轴。");
			mid = Thing("tsubo", "obj", new Vector3(-2.5f, 0.5f, 2f), "壺がある/There's a pot./有壺。/有壶。");
			far = Thing("tansu", "obj", new Vector3(0, 0.5f, 12f), "箪笥がある/There's a chest./有衣櫥。/有衣柜。");
		});
		Engine.Run(3);
		var errors = Errors();
		string Says(SetPropaty thing)
		{
			CheckAt(thing.gameObject);
			Engine.RunSeconds(1f);
			string said = MessageText.text;
			Press("CheckObject");
			Engine.RunSeconds(0.5f);
			return said;
		}

		Assert.Equal("It's too dark to see anything.", Says(near));
		Global.HnrAkari = true;
		Assert.Equal("I can't reach it from here.", Says(mid));
		Assert.Equal("It's too far away to see clearly.", Says(far));
		Global.EVcamfrag = 1;
		Assert.Equal("", Says(near));
		Global.EVcamfrag = 0;

		Assert.Empty(errors);
	}
	// The inventory limit: with eight items held (the window's eight slots), Yes on a ninth refuses it; it is
	// not taken and stays where it is.
	[Fact]
	public void ANinthItemIsRefused()
	{
		SetPropaty ninth = null;
		Scenes.Game("Scene_Mori", () =>
		{
			SceneCamera();
			ninth = Item("kusuri_7", Near, "20", "百草丸がある/There's some recovery medicine./有百草丸。/有百草丸。",
				"百草丸/Recovery medicine./百草丸/百草丸", "kusuri_use");
		});
		Engine.Run(3);
		var errors = Errors();
		int[] icons = { 10, 11, 12, 13, 14, 15, 16, 17 };
		foreach (int i in icons)
			Global.itemUDList.Add(new List<string> { "item", "mono" + i, "icon_mono" + i, i.ToString(), "M", "nashi", "nashi", "nashi", "nashi" });
		ItemDoorTests.Take(ninth);
		Engine.RunSeconds(0.5f);
		Assert.Equal("I can't carry any more.", MessageText.text);
		Assert.Equal(8, Global.itemUDList.Count);
		Assert.DoesNotContain("kusuriGet_7", Global.joutaiList);
		Press("CheckObject");
		Engine.RunSeconds(2f);
		Assert.True(ninth.gameObject.activeSelf);
		Assert.Equal(0, Global.EVcamfrag);
		Assert.Empty(errors);
	}
}
