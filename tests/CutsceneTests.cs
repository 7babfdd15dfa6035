using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Rewired;
using Xunit.Abstractions;

/// <summary>
/// The story cutscenes on camTempLegacy. Each scene builder holds what the cutscene's scene would:
/// camTempLegacy (Animation, the cutscene script, EVcam01 as child 0 with its post-processing), the camera rig,
/// the companions the cutscene moves and its prefabs (the cutscene body "PCRT" with the "woman" bones).
/// Clip events are sent on camTempLegacy by SendMessage, as the engine sends them.
/// </summary>
public class CutsceneTests
{
	readonly ITestOutputHelper output;
	public CutsceneTests(ITestOutputHelper output) { this.output = output; }

	static readonly string[] Langs = { "jp", "en", "ht", "ch" };

	// ---- scene pieces ----

	/// <summary>A body with parts 0-6 (renderers) and child 7 "woman" with the bones the frog and items hang on.</summary>
	static GameObject Body(string name, params Type[] components)
	{
		GameObject body = Scenes.Obj(name, null, components);
		for (int i = 0; i < 7; i++) Scenes.Obj("part" + i, body.transform, typeof(SkinnedMeshRenderer));
		Transform mune = Scenes.Obj("mune", Scenes.Obj("hara", Scenes.Obj("koshi", Scenes.Obj("woman", body.transform, typeof(SkinnedMeshRenderer)).transform).transform).transform).transform;
		Scenes.Obj("kata_L", mune);
		Scenes.Obj("yubi_00R", Scenes.Obj("te_R", Scenes.Obj("hiji_R", Scenes.Obj("ude_R", Scenes.Obj("kata_R", mune).transform).transform).transform).transform);
		return body;
	}

	/// <summary>A model with its animation, animator, voice and rendered parts; extra children by path ("a/b").</summary>
	static GameObject Model(string name, params string[] kids)
	{
		GameObject m = Scenes.Obj(name, null, typeof(Animation), typeof(Animator), typeof(AudioSource), typeof(MeshRenderer));
		for (int i = 0; i < 5; i++) Scenes.Obj(name + "_" + i, m.transform, typeof(SkinnedMeshRenderer));
		foreach (string path in kids)
		{
			Transform at = m.transform;
			foreach (string part in path.Split('/'))
				at = at.Find(part) ?? Scenes.Obj(part, at, typeof(MeshRenderer)).transform;
		}
		return m;
	}

	/// <summary>The frog: its body collider (kaeru/mune/ke_Col_body) and its model as child 1.</summary>
	static GameObject Frog()
	{
		GameObject ke = Scenes.Obj("ke", null, typeof(Animator), typeof(AudioSource));
		Scenes.Obj("ke_Col_body", Scenes.Obj("mune", Scenes.Obj("kaeru", ke.transform).transform).transform, typeof(SphereCollider), typeof(SetPropaty));
		Scenes.Obj("ke_model", ke.transform, typeof(SkinnedMeshRenderer));
		return Engine.MakePrefab(ke);
	}

	/// <summary>camTempLegacy (from SceneKit) gets the cutscene script T with its prefabs as the Inspector holds them;
	/// EVcam01 carries the post-processing profile.</summary>
	static T Rig<T>(params (string field, GameObject prefab)[] prefabs) where T : MonoBehaviour
	{
		GameObject cam = GameObject.Find("camTempLegacy");
		Transform ev = cam.transform.Find("EVcam01");
		ev.gameObject.AddComponent<PostProcessingBehaviour>().profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
		T script = cam.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.EndsWith("prfb")))
		{
			GameObject given = prefabs.Where(p => p.field == f.Name).Select(p => p.prefab).FirstOrDefault();
			if (given == null)
			{
				string n = f.Name.Substring(0, f.Name.Length - 4);
				if (n == "PC") { given = Body("PCRT", typeof(Animation)); given.GetComponent<Animation>().clip = new AnimationClip { name = "RT_default" }; }
				else given = Model(n);
			}
			f.SetValue(script, Engine.MakePrefab(given));
		}
		return script;
	}

	static void Companions(params string[] names) { foreach (string n in names) Model(n); }

	/// <summary>The scene's world object with its script T (SceneKit fills its prefabs) and the frog's keSetUp.</summary>
	static void World<T>(string name) where T : MonoBehaviour
	{
		GameObject w = typeof(T) == typeof(keSetUp) ? Scenes.Obj(name, null) : SceneKit.World<T>(name).gameObject;
		w.AddComponent<keSetUp>().keprfb = Frog();
	}

	static readonly string[] Story = { "Clear_Boss0", "kamen_ON", "kaeru_ON" };

	static GameObject Animated(string name, Transform parent = null) { return Scenes.Obj(name, parent, typeof(Animation), typeof(MeshRenderer), typeof(MeshCollider)); }

	/// <summary>The house (Scene_IN) as iroiroIN finds it, the frog's keSetUp on IN_World, the floor under the player.</summary>
	static void House(string floor = "IN_yk1B07")
	{
		Transform scene = Scenes.Obj("Scene_IN", null).transform;
		SceneKit.Props(scene, "kagami", "denwa_handle");
		foreach (string a in new[] { "kaiga_2", "hondana_2", "hondana_3" }) Animated(a, scene);
		SceneKit.Props(null, "save_Zone", "tenugui", "handon_1", "hashigo_1", "denwa", "furomizu", "oke_1", "oke_2", "oke_4",
			"lever_1F", "ugokuyuka_1B", "ugokuyuka_2F", "lever_2F", "kaidan_2", "Particle_kagami");
		// The signs that iroiroIN retextures for the player's language.
		SceneKit.Props(null, Enumerable.Range(2, 11).Select(i => "harifuda_" + i.ToString("00")).ToArray());
		SceneKit.Floor(floor);
		SceneKit.World<iroiroIN>("IN_World", n => n == "sora" ? SceneKit.Prefab(n, "kumo", "kumo01", "enkei") : null)
			.gameObject.AddComponent<keSetUp>().keprfb = Frog();
	}

	// ---- the cutscenes: scene, story flags, builder ----

	static readonly Dictionary<string, (string scene, string[] flags, Action build)> Stages = new Dictionary<string, (string, string[], Action)>
	{
		["haruStand"] = ("Scene_Mori", new[] { "Clear_Boss0" }, () =>
		{
			World<keSetUp>("Mori_World");
			Rig<haruStand>(("ygprfb", Model("yg")));
		}),
		["inBedRoom"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<inBedRoom>();
			Companions("jc", "gl", "ro");
			Scenes.Obj("ef_hikari6", null, typeof(MeshRenderer));
		}),
		["yayoiLook"] = ("Scene", Story, () =>
		{
			Rig<yayoiLook>();
			Companions("gl", "ro");
		}),
		["MonClose"] = ("Scene", Story, () =>
		{
			World<keSetUp>("Out_World");
			Rig<MonClose>(("mon_RT_MonCloseprfb", Model("mon_RT_MonClose", "monL_RT_MonClose", "monR_RT_MonClose")));
			foreach (string d in new[] { "kabe_mon", "door_monL", "door_monR", "db_door_mon" }) Animated(d);
		}),
		["kaihou"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<kaihou>();
			Companions("jc");
			Animated("tenugui_put"); Animated("db_door_1F");
		}),
		["keyGet"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<keyGet>(("keyY_RT_keyGetprfb", Model("keyY_RT_keyGet", "keyY_model")));
			Model("gl", "girl/koshi/mune/omamori/ef_hikari6");
			Model("ro");
			Animated("db_omamori");
		}),
		["handleRoll"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<handleRoll>();
			Scenes.Obj("cam_IN_yk1F06", Scenes.Obj("SetCam_IN", null).transform);
			Animated("db_hander"); Animated("db_denwa");
		}),
		["haguruMove"] = ("Scene_Dou", Story, () =>
		{
			Rig<haguruMove>();
			Transform dou = Scenes.Obj("Scene_Dou", null).transform;
			Animated("lever_rift", dou); Animated("kuruma1", dou); Animated("haguruma");
		}),
		["nawaOroshi"] = ("Scene_Dou", Story, () => Rig<nawaOroshi>()),
		["kamonSet"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<kamonSet>();
			foreach (string d in new[] { "db_kubomi", "kabe_hondana", "db_hondana11", "db_hondana12", "db_clock1", "db_clock2", "db_clock3" }) Animated(d);
		}),
		["ropeKake"] = ("Scene_IN", Story.Append("hashigo_Up").ToArray(), () =>
		{
			House();
			Rig<ropeKake>();
			Animated("db_kassha");
		}),
		["sabutaAgeru"] = ("Scene_Dou", Story, () =>
		{
			// The shrine interior as iroiroDou finds it: the lid, the water wheel, gears, belts, rifts, pools.
			Transform dou = Scenes.Obj("Scene_Dou", null).transform;
			foreach (string d in new[] { "fusagiishi", "fusagiita", "kuzureishi", "kuzureita", "sabuta" }) Animated(d, dou);
			foreach (string d in new[] { "PT_Sabuta", "suisya", "yashiro", "iwatobira", "belto1", "belto2", "belto3", "kuruma1", "kuruma3", "kuruma4",
				"kuruma5", "kawaTamari1", "kawaTamari2", "takidou_B", "takidou_F", "tubokawa1", "tubokawa2", "rift_oriba", "nawabashigo", "haguruma" })
				Animated(d).AddComponent<AudioSource>();
			GameObject.Find("tubokawa1").GetComponent<Renderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
			foreach (string r in new[] { "Rift_temp1", "Rift_temp2" }) Scenes.Obj(r, null, typeof(Animator));
			World<iroiroDou>("Dou_World");
			Rig<sabutaAgeru>();
		}),
		["saneKikanA"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<saneKikanA>();
			Companions("mn", "jc", "gl", "ro");
		}),
		["saneKikanB"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<saneKikanB>();
			Companions("mn", "jc", "gl", "ro");
		}),
		["saneLook"] = ("Scene_Dou", Story, () =>
		{
			SceneKit.World<nrSet>("Dou_World", n => n == "nr" ? SceneKit.Prefab(n, "nr0", "nr1", "nr2", "nr3", "nr4", "nr5") : null)
				.gameObject.AddComponent<keSetUp>().keprfb = Frog();
			Rig<saneLook>();
			Companions("mn");
			Animated("kabe_sanemae");
		}),
		["syouka"] = ("Scene_IN", Story, () =>
		{
			House("IN_ykYU03");
			GameObject mokkan = Scenes.Obj("mokkan_RT_syouka", null, typeof(Animation));
			Scenes.Obj("mokkan_model", mokkan.transform, typeof(MeshRenderer));
			Rig<syouka>(("mokkan_RT_syoukaprfb", mokkan));
		}),
		["RT_test"] = ("Scene_IN", Story, () =>
		{
			House();
			Rig<RT_test>();
		}),
	};

	// ---- running ----

	readonly List<string> shown = new List<string>();
	readonly List<int> nowPlayRT = new List<int>();
	readonly List<string> log = new List<string>();
	bool[] lastParts;

	/// <summary>Runs the frames, noting each line the message window shows, each NowPlayRT and the player's parts 0-6.</summary>
	void Watch(float seconds)
	{
		Text text = GameObject.Find("message").GetComponent<Text>();
		GlobalSet global = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
		for (int i = Mathf.CeilToInt(seconds / Time.captureDeltaTime); i > 0; i--)
		{
			Engine.Step();
			if (!string.IsNullOrEmpty(text.text) && !shown.Contains(text.text)) shown.Add(text.text);
			if (!nowPlayRT.Contains(global.NowPlayRT)) nowPlayRT.Add(global.NowPlayRT);
			GameObject pc = GameObject.Find("PC");
			if (pc != null) lastParts = Enumerable.Range(0, 7).Select(n => pc.transform.GetChild(n).GetComponent<Renderer>().enabled).ToArray();
		}
	}

	GlobalSet Begin(string cutscene, int lang)
	{
		var stage = Stages[cutscene];
		cutsceneClass = cutscene;
		Application.logMessageReceived += OnLog;
		return SceneKit.Load(stage.scene, stage.flags, () =>
		{
			GameObject.Find("Global_Null").GetComponent<GlobalSet>().LangN = lang;
			stage.build();
		});
	}

	static readonly string[] NoReceiverKnown = { "blady_ONOFF", "jinkiKaifuku", "jingiIcon_Blend", "RTEV_Opening_End", "RTEV_Opening_After", "RTEV_jiken_End", "RTEV_aoiNekase" };

	/// <summary>Errors and the exceptions thrown by the cutscene's own code (the scene's other scripts belong to other jobs).</summary>
	void OnLog(string m, string st, LogType t)
	{
		if (t == LogType.Log || t == LogType.Warning || NoReceiverKnown.Any(m.Contains)) return;
		string top = st.Split('\n').FirstOrDefault(l => l.Trim().StartsWith("at ")) ?? "";
		if (t != LogType.Exception || top.Contains(" " + cutsceneClass + ".")) log.Add(t + ": " + m + "\n" + st);
	}

	string cutsceneClass;

	void End()
	{
		Application.logMessageReceived -= OnLog;
		foreach (string l in log) output.WriteLine(l);
	}

	/// <summary>A cutscene's end state, played through or skipped: none running, the player's parts 0-5 shown again (6 hidden),
	/// the story flag (if any), the scene it hands over to, and nothing logged.</summary>
	void AssertEndState(GlobalSet global, string flag, string next)
	{
		Assert.Equal(0, global.NowPlayRT);
		Assert.Equal(new[] { true, true, true, true, true, true, false }, lastParts);
		if (flag != null) Assert.Contains(flag, global.joutaiList);
		Assert.Equal(next, SceneManager.GetActiveScene().name);
		Assert.Empty(log);
	}

	// Each cutscene from its entry (sent on camTempLegacy as its caller sends it, or its own Start), through
	// the clip events in order, to its end: the line in the player's language, NowPlayRT while it runs, then the
	// player's parts 0-5 shown again (6 hidden), the story flag and the scene it hands over to.
	[Theory]
	[InlineData("haruStand", "", "Book_haruStand LINE01 (jp)", 0, 3, "RTEV_haruStand_kaiwa_si1 RTEV_haruStand_B2 RTEV_haruStand_B3 RTEV_haruStand_B4 RTEV_haruStand_End", "kaeru_ON", "Scene_Mori")]
	[InlineData("inBedRoom", "RTEV_inBedRoom", "Book_inBedRoom LINE01 (ht)", 2, 10, "RTEV_inBedRoom2 RTEV_inBedRoom_kaiwa_pc1", null, "Scene_IN")]
	[InlineData("MonClose", "RTEV_MonClose1", "[Haruka] ・・・・・・!?", 1, 4, "RTEV_MonClose2 RTEV_MonClose3 RTEV_MonClose_End", "mon_Opened", "Scene")]
	[InlineData("kaihou", "RTEV_kaihou", "Book_kaihou LINE01 (ch)", 3, 6, "RTEV_kaihou_A2 RTEV_kaihou_kaiwa_pc1", "jocyu_Kaihou", "Scene_IN")]
	[InlineData("keyGet", "RTEV_keyGet1", "Book_keyGet LINE01 (en)", 1, 11, "RTEV_keyGet2 RTEV_keyGet_itemHyouji OmamoriNakami:1 press", "omamori_Opened", "Scene_Non")]
	[InlineData("handleRoll", "RTEV_handleRoll", null, 1, 0, "RTEV_kaiga_Moveing", "kaiga_Moved", "Scene_IN")]
	[InlineData("haguruMove", "haguruma_zureru", null, 1, 0, "haguruma_zureru_End", "haguruma_Moved", "Scene_Non")]
	[InlineData("nawaOroshi", "nawaOrosued", null, 1, 0, "nawaOrosued2 nawaOrosu_End", "nawa_Downed", "Scene_Non")]
	[InlineData("kamonSet", "RTEV_kamonSet", null, 1, 0, "RTEV_kamonSet2 RTEV_kamonSet3 RTEV_kamonSet4 RTEV_kamonSet5 RTEV_hon_moved", "kamon_Seting", "Scene_IN")]
	[InlineData("ropeKake", "RTEV_ropeKake", null, 1, 0, "RTEV_ropeKake2 RTEV_ropeKake3 RTEV_ropeKakeEnd", "rope_Seting", "Scene_Non")]
	[InlineData("sabutaAgeru", "RTEV_sabutaAgeru1", null, 1, 16, "RTEV_sabutaAgeru2 RTEV_sabutaAgeru_End", "sabuta_Opened", "Scene_Non")]
	[InlineData("saneKikanA", "RTEV_saneKikanA", "Book_saneKikanA LINE01 (jp)", 0, 19, "RTEV_saneKikanA2", null, "Scene_Non")]
	[InlineData("saneKikanB", "RTEV_saneKikanB", "Book_saneKikanB LINE01 (en)", 1, 23, "RTEV_saneKikanB5_fov RTEV_saneKikanB5 RTEV_saneKikanB6_fov RTEV_saneKikanB6 RTEV_saneKikanB_End", "sane_Backed", "Scene_Non")]
	[InlineData("saneLook", "RTEV_saneLook", "Book_saneLook LINE01 (ht)", 2, 18, "RTEV_saneLook_kaiwa_mn1", "jocyu_Katsugi", "Scene_Dou")]
	[InlineData("syouka", "RTEV_syouka", null, 1, 0, "RTEV_syouka_End", "powUP_KG", "Scene_IN")]
	[InlineData("RT_test", "testEventStart", null, 1, 7, "testEvent2:camTemp_RT_ushioniIN2 testEventEnd", null, "Scene_IN")]
	[InlineData("yayoiLook", "RTEV_yayoiLook1", "Book_yayoiLook LINE01 (en)", 1, 9, "RTEV_yayoiLook2 RTEV_yayoiLook_kaiwa_pc1", "yayoi_Looked", "Scene_Non")]
	public void StoryCutscenePlaysItsLinesAndHandsBackThePlayer(string cutscene, string entry, string line, int lang, int playRT, string events, string flag, string next)
	{
		GlobalSet global = Begin(cutscene, lang);
		try
		{
			GameObject cam = GameObject.Find("camTempLegacy");
			MonoBehaviour script = (MonoBehaviour)cam.GetComponent(cutscene);
			Watch(0.5f); // the player stands a moment: PCmove has sampled the floor under it
			if (entry != "") cam.SendMessage(entry);
			Watch(2f);
			for (int t = 0; t < 200 && script.IsInvoking(); t++) Watch(1f);
			foreach (string e in events.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] call = e.Split(':');
				if (call[0] == "press")
				{
					// The player confirms the message: CheckObject pressed, then released.
					ReInput.players.GetPlayer(0).Press("CheckObject"); Engine.Step();
					ReInput.players.GetPlayer(0).Release("CheckObject");
				}
				else if (call.Length == 1) cam.SendMessage(call[0]);
				else if (int.TryParse(call[1], out int n)) cam.SendMessage(call[0], n);
				else cam.SendMessage(call[0], call[1]);
				// The next clip event comes once this shot's timed lines have played.
				Watch(2f);
				for (int t = 0; t < 200 && script.IsInvoking(); t++) Watch(1f);
			}
			for (int t = 0; t < 300 && global.NowPlayRT != 0; t += 5) Watch(5f);
			Watch(3f);

			if (line != null) Assert.Contains(line, shown);
			Assert.Contains(playRT, nowPlayRT);
			AssertEndState(global, flag, next);
		}
		finally { End(); }
	}

	// The skip button, clicked (OnMouseDown, as the engine sends it) or pointed at and pressed with the pad
	// (MouseGawari's ray, then RTskip.OnMouseGawari), ends the running cutscene by its NowPlayRT through its
	// RTEV_*_End: the same end state as the play-through above. Before any cutscene runs (NowPlayRT 0) the button does nothing.
	[Theory]
	[InlineData("haruStand", "", 0, false, "kamen_ON", "Scene_Mori")]
	[InlineData("MonClose", "RTEV_MonClose1", 1, true, "mon_Opened", "Scene")]
	[InlineData("kaihou", "RTEV_kaihou", 3, false, "jocyu_Kaihou", "Scene_IN")]
	[InlineData("yayoiLook", "RTEV_yayoiLook1", 1, true, "yayoi_Looked", "Scene_Non")]
	[InlineData("inBedRoom", "RTEV_inBedRoom", 2, false, null, "Scene_IN")]
	[InlineData("sabutaAgeru", "RTEV_sabutaAgeru1", 1, true, "sabuta_Opened", "Scene_Non")]
	[InlineData("saneLook", "RTEV_saneLook", 2, false, "jocyu_Katsugi", "Scene_Dou")]
	[InlineData("saneKikanA", "RTEV_saneKikanA", 0, true, null, "Scene_Non")]
	[InlineData("saneKikanB", "RTEV_saneKikanB", 1, false, "sane_Backed", "Scene_Non")]
	public void SkipButtonEndsTheRunningCutsceneAsItsEndWould(string cutscene, string entry, int lang, bool pad, string flag, string next)
	{
		GlobalSet global = Begin(cutscene, lang);
		try
		{
			GameObject cam = GameObject.Find("camTempLegacy");
			RTskip skip = GameObject.Find("GUI/skipUI").GetComponent<RTskip>();
			string scene = SceneManager.GetActiveScene().name;
			if (entry != "")
			{
				skip.SendMessage("OnMouseDown");
				Watch(0.5f);
				Assert.Equal(0, global.NowPlayRT);
				Assert.Equal(scene, SceneManager.GetActiveScene().name);
				cam.SendMessage(entry);
			}
			Watch(5f);
			Assert.NotEqual(0, global.NowPlayRT);

			if (pad) TitleTests.Click(Scenes.OnScreen("GUI/skipUI")); else skip.SendMessage("OnMouseDown");
			Watch(3f);

			AssertEndState(global, flag, next);
		}
		finally { End(); }
	}
}
