using System;
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class FinalBossTests : LoggedTests
{
	public FinalBossTests(ITestOutputHelper output) : base(output) { }

	static GlobalSet Global => BossTests.Global;
	static string MessageText => BossTests.MessageText;
	static void Event(string objectName, string step) { BossTests.Event(objectName, step); }
	static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }

	// ---- scene builders: the objects Scene_Dou, Yoake and the companions hold, by the names and paths the scripts look up ----

	/// <summary>A chain of empty children ("a/b/c") under parent; returns the last.</summary>
	static Transform Path(Transform parent, string path, params Type[] last)
	{
		string[] parts = path.Split('/');
		for (int i = 0; i < parts.Length; i++)
			parent = parent.Find(parts[i]) ?? Scenes.Obj(parts[i], parent, i == parts.Length - 1 ? last : new Type[0]).transform;
		return parent;
	}

	/// <summary>A cutscene double of the player: an Animation, meshes 0-6 and child 7, the skeleton "woman" the frog rides.</summary>
	static GameObject Double(string name)
	{
		var go = new GameObject(name, typeof(Animation));
		for (int i = 0; i < 7; i++) Scenes.Obj("mesh" + i, go.transform, typeof(SkinnedMeshRenderer));
		Transform mune = Path(go.transform, "woman/koshi/hara/mune");
		Scenes.Obj("kata_L", mune); Scenes.Obj("kata_R", mune);
		return go;
	}

	/// <summary>The frog: child 1 its tinted model (keSetUp), which the ending hides by the name kaeru_model.</summary>
	static GameObject Frog()
	{
		var ke = new GameObject("ke", typeof(Animator));
		Path(ke.transform, "kaeru/mune/ke_Col_body");
		Scenes.Obj("kaeru_model", ke.transform, typeof(SkinnedMeshRenderer));
		return Prefab(ke);
	}

	/// <summary>An enemy set's prefab with the hidden children its Set script switches off.</summary>
	static GameObject Enemy(string name, int children)
	{
		var go = new GameObject(name);
		for (int i = 0; i < children; i++) Scenes.Obj(name + "_part" + i, go.transform);
		return Prefab(go);
	}

	const string Head = "oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama";

	/// <summary>Scene_Dou (SceneKit's shrine build) with the final boss: mzLastSet's prefabs, the frog, the enemy sets the
	/// boss reports to, the walls, and LastBossIN / escape on camTempLegacy.</summary>
	static void DouLast()
	{
		SceneSetupTests.Dou();
		BossTests.Floor("Dou_yuka16");
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		Transform ykkb = Scenes.Obj("Dou_ykkb", null).transform;
		foreach (string k in new[] { "Dou_kabecol", "Dou_camkabe", "Dou_01", "Dou_02", "Dou_03", "Dou_04", "Dou_05", "Dou_06" }) Scenes.Obj(k, ykkb);
		Scenes.Obj("PT_hono10", null);
		Scenes.Obj("chushiten", null);
		Transform dou = GameObject.Find("Scene_Dou").transform;
		Scenes.Obj("sajiki", dou, typeof(MeshRenderer));
		Scenes.Obj("tsuriishi", dou, typeof(Animation));
		GameObject chaseCam = Scenes.Obj("escapeCam", Scenes.Obj("escapeCamOya", Scenes.Obj("SetCam_Dou", null).transform, typeof(Animator)).transform, typeof(Animation), typeof(escapeCamAE));
		chaseCam.GetComponent<Animation>().clip = new AnimationClip { name = "escapeCam_oikake", length = 5 };
		// The chase's start wall and the shrine's exit, which the player walks into (PCcollide).
		Scenes.Prop("kabe_oikakeStart", null, "kabe", "kabe_oikakeStart").GetComponent<BoxCollider>().isTrigger = true;
		Scenes.Prop("douDeguchi", Scenes.Obj("obj_Dou", null).transform, "kabe", "douDeguchi").gameObject.AddComponent<MeshCollider>();

		GameObject world = GameObject.Find("Dou_World");
		world.AddComponent<keSetUp>().keprfb = Frog();
		world.AddComponent<hmSet>().hm_prfb = Enemy("hm", 6);
		world.AddComponent<dbSet>().db_prfb = Enemy("db", 3);
		world.AddComponent<ksSet>().ks_prfb = Enemy("ks", 3);

		GameObject mz = new GameObject("mzLast", typeof(Animator), typeof(mzLastControl));
		Scenes.Obj("oomizuchi_mesh", mz.transform, typeof(SkinnedMeshRenderer));
		Transform head = Path(mz.transform, Head);
		Scenes.Obj("mzHitPosNull", head);
		Scenes.Obj("col_mz", head, typeof(MeshCollider), typeof(AudioSource), typeof(mzLastCollide));
		Scenes.Obj("PT_mzLastBress", Scenes.Obj("colAT_mz", head, typeof(MeshCollider)).transform);
		foreach (string eye in new[] { "eyeFrash_R", "eyeFrash_L" }) Scenes.Obj(eye, head, typeof(MeshRenderer), typeof(Animation), typeof(CamInOut));
		mz.GetComponent<mzLastControl>().PT_hitEN_prfb = Prefab(new GameObject("PT_hitEN"));
		GameObject bomb = new GameObject("mz_Bomb_Last", typeof(Animator));
		Scenes.Obj("mz_bomb2", bomb.transform, typeof(MeshCollider), typeof(MeshRenderer), typeof(AudioSource));
		for (int i = 1; i <= 8; i++) Scenes.Obj("mz_Sbom" + i, Scenes.Obj("mzNull_Sbom" + i, bomb.transform).transform, typeof(SphereCollider));
		GameObject camNull = new GameObject("mzCamNull_1", typeof(mzLastFCN));
		Scenes.Obj("BossCam03", Scenes.Obj("mzCamNull_2", camNull.transform).transform, typeof(Camera));
		var set = world.AddComponent<mzLastSet>();
		set.mzLast_prfb = Prefab(mz);
		set.VS_BossCol_03_prfb = Prefab(new GameObject("VS_BossCol_03", typeof(MeshRenderer), typeof(MeshCollider)));
		set.Last_kabecol_prfb = Prefab(new GameObject("Last_kabecol", typeof(MeshCollider)));
		set.mz_Bomb_Last_prfb = Prefab(bomb);
		set.mzCamNull_1_prfb = Prefab(camNull);
		foreach (string box in new[] { "boxS12", "boxS34", "boxS56", "boxS78", "boxX", "boxY", "boxZ", "boxM", "boxN" })
			Scenes.Set(set, box + "_prfb", Prefab(new GameObject(box, typeof(Animator), typeof(boxAnimEnd))));

		// The event camera is built last: its cutscene scripts start after the sets they look up (the boss, the frog).
		UnityEngine.Object.DestroyImmediate(GameObject.Find("camTempLegacy"));
		GameObject cam = Scenes.Obj("camTempLegacy", null, typeof(Animation));
		Scenes.Obj("EVcam01", cam.transform, typeof(Camera));
		cam.AddComponent<LastBossIN>().PCprfb = Prefab(Double("PCRT"));
		var esc = cam.AddComponent<escape>();
		esc.PCprfb = Prefab(Double("PCRT"));
		esc.Para_oya_prfb = Prefab(new GameObject("Para_oya", typeof(PTpara)));
		esc.PT_ParaL_prfb = Prefab(new GameObject("PT_ParaL", typeof(PTparaL)));
		GameObject dragged = new GameObject("hikareDead_rot", typeof(Animator));
		foreach (string d in new[] { "hikareDead_rotM", "hikareDead_rotR", "hikareDead_rotL" }) Scenes.Obj(d, dragged.transform).transform.position = new Vector3(-20, -15, 40);
		esc.hikareDead_rot_prfb = Prefab(dragged);
		esc.PT_escape_prfb = Prefab(new GameObject("PT_escape"));
	}

	static readonly string[] LastFlags = { "Tutorial_Fix", "kaeru_ON", "iwato_Opened", "Battle_Boss3" };

	/// <summary>Arrives in the shrine for the final battle (EVcamfrag 88 from the boss wall, through Scene_Non).</summary>
	static void LoadLastBattle() { SceneKit.Load("Scene_Dou", LastFlags, DouLast, 88); }

	static Animator Anim(string name) { return GameObject.Find(name).GetComponent<Animator>(); }
	static bool HeadOpen => GameObject.Find("mz/" + Head + "/col_mz").GetComponent<Collider>().enabled;

	/// <summary>A weapon hit on the boss's head, as the physics engine reports it to the head's trigger.</summary>
	static void HitHead(float wait)
	{
		GameObject.Find("mz/" + Head + "/col_mz").SendMessage("OnTriggerStay", GameObject.Find("ef_slash").GetComponent<Collider>());
		Engine.RunSeconds(wait);
	}

	/// <summary>One round of the boss: the attack's timeline box fires (animation event), then the retreat (boxM) and the
	/// next approach (boxN) end with the head open again.</summary>
	static void Round(string attackBox, string endBox)
	{
		Event(attackBox, "boxAfter_Rev");
		Event(endBox, "boxAfter_Rev");
		Event("boxM", "boxAfter_Rev");
		Event("boxN", "boxN18_Rev");
		Event("boxN", "boxAfter_Rev");
		Engine.Step();
	}

	/// <summary>From the battle's start: the first bomb round, fifteen head hits in the pause before the next attack, a
	/// breath round, then five hits in the pause before the flash attack, which only that attack lets kill the boss.</summary>
	static void DefeatBoss()
	{
		Assert.True(Anim("boxS56").IsTriggerSet("boxS56Go"));
		Event("boxS56", "boxAfter_Rev");
		Assert.True(Anim("mz").IsTriggerSet("mzGo_ATbress6"));
		Event("mz", "mzLastAttack1_ON");
		Assert.True(GameObject.Find("mz_Sbom8").GetComponent<Collider>().enabled);
		Event("boxX", "boxAfter_Rev");
		Assert.False(GameObject.Find("mz_Sbom8").GetComponent<Collider>().enabled);
		Event("boxM", "boxAfter_Rev");
		Event("boxN", "boxN18_Rev");
		Event("boxN", "boxAfter_Rev");
		Assert.True(HeadOpen);
		Engine.Step();
		// Above 180 HP only the breath attacks 1 and 2 come next (boxS12).
		Assert.True(Anim("boxS12").IsTriggerSet("boxS12Go"));
		Transform bar = GameObject.Find("bar_boss").transform;
		for (int i = 0; i < 15; i++) HitHead(0.95f);
		Assert.Equal(0.25f, bar.localScale.x, 3);
		Round("boxS12", "boxY");
		// At 50 HP or less only the flash attacks 7 and 8 remain.
		Assert.True(Anim("boxS78").IsTriggerSet("boxS78Go"));
		Assert.True(HeadOpen);
		for (int i = 0; i < 5; i++) HitHead(0.75f);
	}

	// With Battle_Boss3 the shrine opens on the final boss's intro (LastBossIN, lines from Book_LastBossIN);
	// its end raises the boss bar; the boss attacks in rounds driven by its timeline boxes (boxAnimEnd), and once its
	// HP is low only a flash-attack round lets the last hit kill it, which hands over to the escape.
	[Fact]
	public void FinalBossIntroAndFightToItsDeath()
	{
		LoadLastBattle();
		try
		{
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.Equal(20, Global.NowPlayRT);
			Assert.Null(GameObject.Find("Dou_kabecol"));
			Engine.RunSeconds(2.5f);
			Assert.Equal("Book_LastBossIN LINE01 (en)", MessageText);
			Engine.RunSeconds(4);
			Event("camTempLegacy", "RTEV_LastBossIN2");
			Engine.RunSeconds(1.5f);
			Assert.Equal("Book_LastBossIN LINE02 (en)", MessageText);
			// The line is queued twice at the same instant (two identical Invokes); it still shows once and closes on time.
			Engine.RunSeconds(4.5f);
			Assert.Equal("", MessageText);
			Assert.True(Anim("mz").IsTriggerSet("go_mz_LastBossIN"));
			Event("camTempLegacy", "RTEV_LastBossIN3");
			Engine.RunSeconds(5);
			Assert.Equal("Book_LastBossIN LINE03 (en)", MessageText);
			Assert.Equal(1f, GameObject.Find("VS_BossCol_03").GetComponent<Renderer>().sharedMaterial.color.a, 3);
			Event("camTempLegacy", "RTEV_LastBossIN4");
			Assert.True(Anim("ke").IsTriggerSet("go_ke_LastBossIN"));
			Engine.RunSeconds(14);
			Assert.Equal("Book_LastBossIN LINE07 (en)", MessageText);
			Event("camTempLegacy", "RTEV_LastBossIN_End");
			Engine.RunSeconds(1.1f);
			Transform bar = BossTests.BossBarRaised();
			Assert.Null(GameObject.Find("PCRT"));
			Assert.True(GameObject.Find("VS_BossCol_03").GetComponent<MeshCollider>().enabled);

			DefeatBoss();
			Assert.DoesNotContain("BossBar_ON", Global.joutaiList);
			Assert.True(Anim("mz").IsTriggerSet("mzGo_damage7") || Anim("mz").IsTriggerSet("mzGo_damage8"));
			Assert.Equal(-6.1f, bar.position.y, 3);
			Assert.Equal(1f, bar.localScale.x, 3);
			Engine.RunSeconds(0.8f);
			// 1.5 s after the death the escape takes over and records the clear.
			Assert.Contains("Clear_Boss3", Global.joutaiList);
			Assert.DoesNotContain("Battle_Boss3", Global.joutaiList);
			Assert.Equal(21, Global.NowPlayRT);
			SceneKit.NoExceptionsFrom("mzLastControl");
			SceneKit.NoExceptionsFrom("LastBossIN");
		}
		finally { DumpLog(); }
	}

	// The boss's death hands over to the escape (escape.RTEV_escape1 with the flash attack's side): lines from
	// Book_escape, rubble particles (PTparaL), then the chase: the start wall sets the pursuer going (escapeCamAE relays
	// the camera's events), its speed follows the player's distance, and the shrine's exit leads through Scene_Non to
	// the dawn scene of the ending.
	[Fact]
	public void EscapeChaseFromTheDeadBossToTheExit()
	{
		var loaded = new List<string>();
		LoadLastBattle();
		SceneManager.sceneLoaded += (s, m) => loaded.Add(s.name);
		BossTests.NonScene();
		try
		{
			Engine.Step();
			Event("camTempLegacy", "RTEV_LastBossIN_End");
			Engine.RunSeconds(1.1f);
			DefeatBoss();
			Engine.RunSeconds(0.8f);
			Assert.Equal(21, Global.NowPlayRT);
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.False(GameObject.Find("VS_BossCol_03") != null || GameObject.Find("Last_kabecol") != null);
			Assert.True(GameObject.Find("Dou_kabecol").activeSelf);
			Engine.RunSeconds(2.9f);
			Assert.Equal("Book_escape LINE01 (en)", MessageText);
			Assert.False(GameObject.Find("Scene_Dou/sajiki").GetComponent<MeshRenderer>().enabled);
			Engine.RunSeconds(9);
			Assert.Equal("Book_escape LINE03 (en)", MessageText);
			Vector3[] rubble = { new Vector3(8.92f, -5.49f, 20f), new Vector3(11.4f, -6.81f, 24f), new Vector3(8.78f, -5.76f, 29.4f),
				new Vector3(4.91f, -5.47f, 18.58f), new Vector3(2.44f, -4.64f, 22.73f) };
			Assert.Contains(GameObject.Find("PT_ParaL1").transform.position, rubble);
			Event("camTempLegacy", "RTEV_escape2");
			Engine.RunSeconds(2);
			Assert.Equal("BGM_sekasu1", GameObject.Find("BGM_Introer").GetComponent<AudioSource>().clip.name);
			Event("camTempLegacy", "RTEV_escape3");
			Assert.True(GameObject.Find("Scene_Dou/kuzureishi") != null && GameObject.Find("Scene_Dou/fusagiishi") == null);
			Engine.RunSeconds(1);
			Assert.Equal("Book_escape LINE04 (en)", MessageText);
			Engine.RunSeconds(2.5f);
			Event("camTempLegacy", "RTEV_escape4");
			Engine.RunSeconds(1);
			Assert.Equal("Book_escape LINE05 (en)", MessageText);
			Engine.RunSeconds(2.5f);
			Event("camTempLegacy", "RTEV_escape_End");
			Engine.Step();
			Assert.Null(GameObject.Find("PCRT"));
			float yaw = GameObject.Find("Para_oya1").transform.eulerAngles.y;
			Assert.InRange(yaw, 0f, 179f);
			Engine.RunSeconds(2.1f);
			GameObject pc = GameObject.Find("PC");
			Assert.Equal(0, Global.EVcamfrag);
			Assert.Equal(new Vector3(3.949f, -15.6f, 11.814f).x, pc.transform.position.x, 2);

			// The chase: the start wall, the camera's events, the pursuer slowed by the player's distance.
			pc.SendMessage("OnTriggerEnter", GameObject.Find("kabe_oikakeStart").GetComponent<Collider>());
			Assert.Contains("escape_ON", Global.joutaiList);
			Assert.True(Anim("mz").IsTriggerSet("go_mz_oikake"));
			Event("SetCam_Dou/escapeCamOya/escapeCam", "oikake_Rev1");
			Assert.True(GameObject.Find("SetCam_Dou/escapeCamOya/escapeCam").GetComponent<Animation>().isPlaying);
			Event("SetCam_Dou/escapeCamOya/escapeCam", "oikake_Rev2");
			Assert.NotNull(GameObject.Find("hikareDead_rot/hikareDead_rotM/PT_escape"));
			Engine.Step();
			float dist = Vector3.Distance(pc.transform.position, GameObject.Find("SetCam_Dou/escapeCamOya").transform.position);
			Assert.Equal(1f - dist * 0.015f, Anim("SetCam_Dou/escapeCamOya").speed, 3);
			Assert.Equal(1f - dist * 0.015f, Anim("mz").speed, 3);
			Assert.Equal(0, pc.GetComponent<PCmotion>().ATfrag);

			// The exit: a white fade, then Scene_Non opens the dawn scene (EVcamfrag 90).
			pc.SendMessage("OnTriggerEnter", GameObject.Find("obj_Dou/douDeguchi").GetComponent<Collider>());
			Assert.Equal(1, Global.EVcamfrag);
			Engine.RunSeconds(2.1f);
			Engine.Step();
			Assert.Equal(new[] { "Scene_Non", "Yoake" }, loaded);
			Assert.Contains("Clear_Boss3", Global.joutaiList);
			SceneKit.NoExceptionsFrom("escape");
			SceneKit.NoExceptionsFrom("PTpara");
		}
		finally { DumpLog(); }
	}

	/// <summary>Yoake, the dawn scene of the ending: the cast's bodies, the forest's water, the lights, and Ending with the
	/// frog's set-up on camTempLegacy.</summary>
	static void Yoake()
	{
		Scenes.Obj("kemuriMaker", null, typeof(EFkemuri)).GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		Double("PCRT");
		// The player's idle body, as on the title: Message shows its parts 0-7 again at the end of a line.
		Transform pc = Scenes.Obj("PC", null).transform;
		for (int i = 0; i < 8; i++) Scenes.Obj("body" + i, pc, typeof(SkinnedMeshRenderer));
		foreach (string c in new[] { "siED", "jcED", "mnED", "roED", "ygED" }) Scenes.Obj(c, null, typeof(Animation));
		Path(Scenes.Obj("glED", null, typeof(Animation)).transform, "girl/koshi/mune/ude_L");
		GameObject mz = new GameObject("mzED", typeof(Animation));
		Scenes.Obj("mz_body", mz.transform, typeof(SkinnedMeshRenderer));
		Path(mz.transform, Head, typeof(AudioSource));
		mz.AddComponent<mzEDrend>();
		Scenes.Obj("ori", Scenes.Obj("Scene_Mori", null).transform, typeof(Animation));
		Scenes.Obj("Directional_Light", null, typeof(Light));
		foreach (string w in new[] { "taki1", "taki2", "kawa", "mori_enkei10" }) Scenes.Obj(w, null, typeof(MeshRenderer));
		Scenes.Obj("PT_taki", null, typeof(AudioSource));
		GameObject cam = Scenes.Obj("camTempLegacy", null, typeof(Animation), typeof(keSetUp));
		cam.GetComponent<keSetUp>().keprfb = Frog();
		Scenes.Obj("PointLight6", Scenes.Obj("EVcam01", cam.transform, typeof(Camera)).transform, typeof(Light));
		cam.AddComponent<Ending>();
	}

	static string Shown => GameObject.Find("Canvas1/otherPanel").GetComponent<RawImage>().texture?.name;

	// The ending in the dawn scene (Ending, lines from Book_Ending): the serpent's eyes go dark (mzEDrend), the
	// staff roll and the flashback images follow, then the END mark, the closing image and one achievement by the
	// run's flags (acv08 with neither NSC_Out/NDC_Out nor soutaiIDOU; acv05 with NSC_Out and soutaiIDOU), and the Back
	// button, which leads back to the title.
	[Fact]
	public void EndingRollsTheCreditsAndUnlocksTheAchievementOfTheRun()
	{
		SteamUserStats.Clear();
		SceneKit.Load("Yoake", new[] { "kaeru_ON", "Clear_Boss3" }, Yoake, 90, false);
		SteamManager.Initialized = true;
		try
		{
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.Equal("kata_L", GameObject.Find("ke").transform.parent.name);
			Engine.RunSeconds(3.5f);
			Assert.False(GameObject.Find("PCRT/woman/koshi/hara/mune/kata_L/ke/kaeru_model").GetComponent<SkinnedMeshRenderer>().enabled);
			Material mzBody = GameObject.Find("mzED/mz_body").GetComponent<Renderer>().sharedMaterial;
			Assert.Equal(new Color(0.4f, 0.4f, 0.4f), mzBody.GetColor("_EmissionColor"));
			foreach (string step in new[] { "RTEV_Ending2", "RTEV_Ending3" }) { Event("camTempLegacy", step); Engine.RunSeconds(2); }
			Assert.Equal(new Color(0, 0, 0), mzBody.GetColor("_EmissionColor"));
			foreach (string step in new[] { "RTEV_Ending4", "RTEV_Ending5" }) { Event("camTempLegacy", step); Engine.RunSeconds(1); }
			Assert.Equal("Book_Ending LINE01 (en)", MessageText);
			for (int i = 6; i <= 16; i++) { Event("camTempLegacy", "RTEV_Ending" + i); Engine.RunSeconds(1); }
			// The ending's dialogue (shots 12-15 run the longest) is done before shot 17 releases the book.
			Engine.RunSeconds(30);
			Event("camTempLegacy", "RTEV_Ending17");
			Engine.Step();
			Assert.Equal("staffroll_1_E", Shown);
			Engine.RunSeconds(10);
			Assert.Equal("staffroll_2_E", Shown);
			for (int i = 18; i <= 26; i++) { Event("camTempLegacy", "RTEV_Ending" + i); Engine.RunSeconds(1); }
			Engine.RunSeconds(15);
			Event("camTempLegacy", "RTEV_Ending27");
			Assert.Equal("flashBack_1_E", Shown);
			Engine.RunSeconds(10);
			Assert.Equal("flashBack_2_E", Shown);
			Engine.RunSeconds(80);
			Assert.Equal("ENDmark_E", Shown);
			Assert.Empty(SteamUserStats.achievements);
			Engine.RunSeconds(8);
			Assert.Equal(300, Global.EVcamfrag);
			Assert.Equal("flashBack_11_E", Shown);
			Assert.Equal(new[] { "acv08" }, SteamUserStats.achievements);
			Engine.RunSeconds(1);
			Assert.True(GameObject.Find("Canvas1/Btn_Back").GetComponent<Image>().enabled);
			Assert.True(GameObject.Find("GUI").transform.GetChild(74).gameObject.activeSelf);
			SceneKit.NoExceptionsFrom("Ending");
			// Back (the 3D button under the GUI camera) returns to the title.
			SceneManager.sceneLoaded += TitleTests.BuildTitle;
			TitleTests.Click(Scenes.OnScreen("Btn_Back_model"));
			Engine.Run(2);
			Assert.Equal("Title", SceneManager.GetActiveScene().name);
			Assert.Empty(SceneKit.Exceptions);

			// The opposite corner: NSC_Out shows the other closing image, and with soutaiIDOU the run earns acv05.
			SteamUserStats.Clear();
			SteamManager.Initialized = false;
			SceneKit.Load("Yoake", new[] { "kaeru_ON", "Clear_Boss3", "NSC_Out", "soutaiIDOU" }, Yoake, 90, false);
			SteamManager.Initialized = true;
			Engine.RunSeconds(1.1f);
			Event("camTempLegacy", "RTEV_Ending14");
			Event("camTempLegacy", "RTEV_Ending27");
			Engine.RunSeconds(9.8f * 9 + 9.5f);
			Assert.Equal("flashBack_12_E", Shown);
			Assert.Equal(new[] { "acv05" }, SteamUserStats.achievements);
			SceneKit.NoExceptionsFrom("Ending");
		}
		finally { SteamManager.Initialized = false; SteamUserStats.Clear(); DumpLog(); }
	}

	/// <summary>Scene_Dou (SceneKit's shrine build) for the return fights: the frog, uoSet and skSet with their Rev prefabs,
	/// the shrine's walls, and ushioniRev / suikoRev on the event camera, built last so they start after the sets.</summary>
	static void DouRev()
	{
		SceneSetupTests.Dou();
		BossTests.Floor("Dou_yuka12");
		Scenes.Obj("chushiten", null);
		GameObject.Find("cam_Main").transform.parent = GameObject.Find("Cam_oya").transform;
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		var shibuki = Scenes.Obj("shibukiMaker", null, typeof(EFshibuki)).GetComponent<EFshibuki>();
		shibuki.ef_shibuki1_prfb = Prefab(new GameObject("ef_shibuki1", typeof(MeshRenderer)));
		shibuki.ef_shibuki2_prfb = Prefab(new GameObject("ef_shibuki2", typeof(MeshRenderer)));
		Transform ykkb = Scenes.Obj("Dou_ykkb", null).transform;
		foreach (string k in new[] { "Dou_kabecol", "Dou_camkabe", "Dou_01", "Dou_02", "Dou_03", "Dou_04", "Dou_05", "Dou_06" }) Scenes.Obj(k, ykkb);

		GameObject world = GameObject.Find("Dou_World");
		world.AddComponent<keSetUp>().keprfb = Frog();
		// uo's body: meshes 0-4 (its model second), which the set hides and the return shows.
		var uo = new GameObject("uo", typeof(Animator), typeof(AudioSource), typeof(CharacterController));
		for (int i = 0; i < 5; i++) Scenes.Obj("uo_mesh" + i, uo.transform, typeof(SkinnedMeshRenderer));
		var uoSet = world.AddComponent<uoSet>();
		uoSet.uo_prfb = Prefab(uo);
		uoSet.VS_BossCol_01Rev_prfb = Prefab(new GameObject("VS_BossCol_01Rev", typeof(MeshRenderer), typeof(MeshCollider)));
		foreach (string f in new[] { "gengonUO", "boxF", "uoCamNull_1", "uoCamNull_1Rev", "uoDead_EVNull" })
			Scenes.Set(uoSet, f + "_prfb", Prefab(new GameObject(f)));
		// sk's body: child 0 the animated rotator; the Rev gate's first child its surface.
		var sk = new GameObject("sk_Rev");
		Scenes.Obj("skRot", sk.transform, typeof(Animator));
		GameObject gate = new GameObject("VS_BossCol_02Rev", typeof(MeshCollider));
		Scenes.Obj("VS_BossCol_02Revmhn", gate.transform, typeof(MeshRenderer));
		var skSet = world.AddComponent<skSet>();
		skSet.sk_Rev_prfb = Prefab(sk);
		skSet.VS_BossCol_02Rev_prfb = Prefab(gate);
		foreach (string f in new[] { "OyaHMN", "NullskPos", "PT_IchiAwa", "sk_boxB", "skCamNull_1", "skCamNull_1Rev", "skDead_EVNull" })
			Scenes.Set(skSet, f + "_prfb", Prefab(new GameObject(f)));

		UnityEngine.Object.DestroyImmediate(GameObject.Find("camTempLegacy"));
		GameObject cam = Scenes.Obj("camTempLegacy", null, typeof(Animation));
		Scenes.Obj("EVcam01", cam.transform, typeof(Camera));
		cam.AddComponent<ushioniRev>().PCprfb = Prefab(Double("PCRT"));
		cam.AddComponent<suikoRev>().PCprfb = Prefab(Double("PCRT"));
	}

	/// <summary>The return set-up's end (the cutscene's last event, or RTskip): one second later the fight is on.</summary>
	static void EndReturnCutscene(string end, Vector3 pcAt)
	{
		Event("camTempLegacy", end);
		Assert.Equal(pcAt, GameObject.Find("PC").transform.position);
		Engine.RunSeconds(1.1f);
		Assert.Null(GameObject.Find("PCRT"));
		BossTests.BossBarRaised();
		Engine.RunSeconds(2);
		Assert.Equal("BGM_galaxy1", GameObject.Find("BGM_Introer").GetComponent<AudioSource>().clip.name);
	}

	// The return: in the shrine, the mirror lighting the first jewel socket brings uo back (iroiroDou → ushioniRev):
	// the fight flag is set, uo is spawned again by its set and shown, and the cutscene's end raises the boss bar.
	[Fact]
	public void UoReturnsWhenTheFirstJewelIsLit()
	{
		LoadDou(new[] { "Tutorial_Fix", "kaeru_ON" });
		try
		{
			Engine.Step();
			Assert.Null(GameObject.Find("uo"));
			GameObject.Find("db_hougyoku1").SendMessage("OnTriggerEnter", GameObject.Find("ef_kagami").GetComponent<Collider>());
			Assert.Contains("gyokuOK1", Global.joutaiList);
			Engine.RunSeconds(1.6f);
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.Equal(15, Global.NowPlayRT);
			Assert.Contains("Battle_Boss1", Global.joutaiList);
			GameObject uo = GameObject.Find("uo");
			Assert.True(uo.transform.GetChild(1).gameObject.activeSelf);
			Assert.Equal(0f, GameObject.Find("VS_BossCol_01").GetComponent<Renderer>().sharedMaterial.color.a, 3);
			Assert.Null(GameObject.Find("Dou_ykkb/Dou_kabecol"));
			Engine.RunSeconds(9.9f);
			Assert.Equal(1f, GameObject.Find("VS_BossCol_01").GetComponent<Renderer>().sharedMaterial.color.a, 3);
			EndReturnCutscene("RTEV_ushioniRev_End", new Vector3(63.56f, -15.65f, -14f));
			Assert.Equal(new Vector3(58f, -15.5f, -14.1f), uo.transform.position);
			Assert.True(GameObject.Find("VS_BossCol_01").GetComponent<MeshCollider>().enabled);
			SceneKit.NoExceptionsFrom("ushioniRev");
			SceneKit.NoExceptionsFrom("iroiroDou");
		}
		finally { DumpLog(); }
	}

	// The return: arriving in the shrine with Battle_Boss2 (from the lid, EVcamfrag 86) starts sk's return
	// (suikoRev.Start): sk is spawned by its set and shown, its splash events run, and the end raises the boss bar.
	[Fact]
	public void SkReturnsWhenTheShrineOpensOnTheFight()
	{
		LoadDou(new[] { "Tutorial_Fix", "kaeru_ON", "Battle_Boss2" }, 86);
		try
		{
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.Equal(17, Global.NowPlayRT);
			GameObject sk = GameObject.Find("sk");
			Assert.True(sk.transform.GetChild(0).gameObject.activeSelf);
			Assert.True(Anim("sk/skRot").IsTriggerSet("go_sk_RT_suikoRev1"));
			Assert.Null(GameObject.Find("kabe_iwatomae"));
			Engine.RunSeconds(2.1f);
			Assert.NotNull(GameObject.Find("skRT_shibuki1"));
			Event("camTempLegacy", "RTEV_suikoRev2");
			Assert.Equal(new Vector3(44.9f, -19.812f, 30.44f), sk.transform.position);
			Assert.NotNull(GameObject.Find("skRT_shibuki2"));
			Engine.RunSeconds(6);
			EndReturnCutscene("RTEV_suikoRev_End", new Vector3(45.61f, -19.52f, 23.28f));
			Assert.Equal(new Vector3(43f, -20.012f, 27.69f), sk.transform.position);
			Assert.True(GameObject.Find("VS_BossCol_02").GetComponent<MeshCollider>().enabled);
			SceneKit.NoExceptionsFrom("suikoRev");
		}
		finally { DumpLog(); }
	}

	static void LoadDou(string[] flags, int evcam = 0) { SceneKit.Load("Scene_Dou", flags, DouRev, evcam); }
}
