using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

/// <summary>The boss test classes' log: the errors and exceptions the game logs during a test, written to its output by DumpLog.</summary>
public abstract class LoggedTests : IDisposable
{
	readonly List<string> log = new List<string>();
	readonly ITestOutputHelper output;

	protected LoggedTests(ITestOutputHelper output)
	{
		this.output = output;
		Application.logMessageReceived += Log;
	}

	public void Dispose() { Application.logMessageReceived -= Log; }

	void Log(string message, string trace, LogType type) { if (type != LogType.Log) log.Add(type + ": " + message + " " + trace); }

	protected void DumpLog() { foreach (string l in log) output.WriteLine(l); }
}

public class BossTests : LoggedTests
{
	public BossTests(ITestOutputHelper output) : base(output) { }

	// ---- scene builders: the objects the boss scenes hold, by the names and paths the scripts look up ----

	/// <summary>The ground below the player.</summary>
	internal static void Floor(string name)
	{
		SetPropaty f = Scenes.Prop(name, null, "yuka", name);
		f.GetComponent<BoxCollider>().size = new Vector3(400, 0.2f, 400);
		f.transform.position = new Vector3(0, -30, 0);
	}

	static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }

	/// <summary>A cutscene body: an Animation and eight child meshes (0-6 the body, 7 the anchor).</summary>
	static GameObject BodyPrefab(string name, params Type[] extra)
	{
		var go = new GameObject(name, new[] { typeof(Animation), typeof(Animator), typeof(AudioSource) }.Concat(extra).ToArray());
		for (int i = 0; i < 8; i++) Scenes.Obj("mesh" + i, go.transform, typeof(SkinnedMeshRenderer));
		return Prefab(go);
	}

	/// <summary>What every game scene keeps beside PCsetUp: the camera rig, the event camera, camTempLegacy.</summary>
	static GameObject CameraSet()
	{
		Transform oya = Scenes.Obj("Cam_oya", null).transform;
		Scenes.Obj("cam_Main", oya, typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
		Scenes.Obj("FollowTarget", null);
		Scenes.Obj("EVcam01", null, typeof(Camera));
		Scenes.Obj("camShake_temp", null, typeof(Animator), typeof(camShake));
		return Scenes.Obj("camTempLegacy", null, typeof(Animation));
	}

	/// <summary>Builds a game scene each time it loads (PCsetUp with both player prefabs, kemuriMaker and the scene's objects).</summary>
	static void OnLoad(string sceneName, Action build, bool player = true)
	{
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			if (scene.name != sceneName) return;
			if (player) Scenes.PlayerObjects();
			build();
		};
	}

	internal static void NonScene() { OnLoad("Scene_Non", () => Scenes.Obj("iroiroNon", null, typeof(iroiroNon)), false); }

	internal static GlobalSet Global => GameObject.Find("Global_Null").GetComponent<GlobalSet>();
	internal static string MessageText => GameObject.Find("Canvas1/message").GetComponent<Text>().text;
	internal static void Event(string objectName, string step) { GameObject.Find(objectName).SendMessage(step); }

	/// <summary>The boss bar raised for the fight (in its place, BossBar_ON) with the player back in control; returns the bar.</summary>
	internal static Transform BossBarRaised()
	{
		Transform bar = GameObject.Find("bar_boss").transform;
		Assert.Equal(-5.45f, bar.position.y, 3);
		Assert.Contains("BossBar_ON", Global.joutaiList);
		Assert.Equal(0, Global.EVcamfrag);
		return bar;
	}

	/// <summary>Scene_Mori with the serpent: mzFastSet's prefabs, mizuchiIN / mizuchiOut on camTempLegacy.</summary>
	static void MoriBoss()
	{
		GameObject.Find("PCsetUp").GetComponent<PCsetUp>().siPC_prfb = Scenes.PlayerPrefab();
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		Floor("Mori_yuka01");
		Scenes.Obj("gpMoon", null);
		GameObject cam = CameraSet();

		GameObject mz = new GameObject("mz_prfb", typeof(Animator), typeof(mzFastControl));
		Scenes.Obj("oomizuchi_mesh", mz.transform, typeof(SkinnedMeshRenderer));
		Transform bone = mz.transform;
		foreach (string b in "oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama".Split('/')) bone = Scenes.Obj(b, bone).transform;
		Scenes.Obj("col_mz", bone, typeof(MeshCollider), typeof(AudioSource), typeof(mzFastCollide));
		Scenes.Obj("PT_mzFastBress", Scenes.Obj("colAT_mz", bone, typeof(MeshCollider)).transform);
		mz.GetComponent<mzFastControl>().PT_hitEN_prfb = Prefab(new GameObject("PT_hitEN"));
		GameObject bomb = new GameObject("mz_Bomb", typeof(Animator));
		Scenes.Obj("mz_bomb2", bomb.transform, typeof(MeshCollider), typeof(MeshRenderer), typeof(AudioSource));
		for (int i = 1; i <= 8; i++) Scenes.Obj("mz_Sbom" + i, Scenes.Obj("mzNull_Sbom" + i, bomb.transform).transform, typeof(SphereCollider));
		var set = Scenes.Obj("mzFastSet", null, typeof(mzFastSet)).GetComponent<mzFastSet>();
		set.mzFast_prfb = Prefab(mz);
		set.VS_BossCol_00_prfb = Prefab(new GameObject("VS_BossCol_00", typeof(MeshRenderer)));
		set.mz_Bomb_prfb = Prefab(bomb);
		set.boxB_prfb = Prefab(new GameObject("boxB", typeof(Animator)));
		set.boxD_prfb = Prefab(new GameObject("boxD", typeof(Animator), typeof(boxDAnimEnd)));
		Transform rig = Scenes.Obj("mzCamNull_1", null, typeof(mzFCN)).transform;
		Scenes.Obj("BossCam00", Scenes.Obj("mzCamNull_2", rig).transform, typeof(Camera));

		var mIN = cam.AddComponent<mizuchiIN>();
		mIN.siRTprfb = BodyPrefab("siRT");
		mIN.PCprfb = BodyPrefab("PCRT");
		mIN.ygprfb = BodyPrefab("yg");
		mIN.kaiwaCamOyaprfb = Prefab(new GameObject("kaiwaCamOya"));
		var mOut = cam.AddComponent<mizuchiOut>();
		mOut.keprfb = BodyPrefab("ke");
		mOut.eyeFrashprfb = Prefab(new GameObject("eyeFrash", typeof(Animation)));
	}

	// Battle_Boss0 on arriving in the forest starts the serpent's intro (lines from Book_mizuchiIN), which
	// ends in Scene_Non and comes back to the fight; six weapon hits empty the boss bar, the defeat cutscene
	// (Book_mizuchiOut) sets Clear_Boss0 and loads Scene_Non.
	[Fact]
	public void Boss0IntroFightAndDefeatClearTheForestSerpent()
	{
		var loaded = new List<string>();
		Scenes.Game("Scene_Mori", () =>
		{
			Global.joutaiList.Add("Battle_Boss0");
			Global.EVcamfrag = 62;
			MoriBoss();
		});
		SceneManager.sceneLoaded += (s, m) => loaded.Add(s.name);
		NonScene();
		OnLoad("Scene_Mori", MoriBoss);

		try
		{
			Engine.RunSeconds(1.5f);
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.Contains("LINE01", MessageText);
			Engine.RunSeconds(16);
			Event("camTempLegacy", "RTEV_mizuchiIN_A2");
			Event("camTempLegacy", "RTEV_mizuchiIN_kaiwa_yg1");
			Engine.RunSeconds(1);
			Assert.Contains("LINE05", MessageText);
			Engine.RunSeconds(49.7f);
			Assert.Contains("LINE16", MessageText);
			Engine.RunSeconds(18);
			Event("camTempLegacy", "RTEV_mizuchiIN_B2");
			Engine.RunSeconds(9);
			Event("camTempLegacy", "RTEV_mizuchiIN_B3");
			Engine.RunSeconds(1.5f);
			Assert.Equal("Book_mizuchiIN LINE22 (en)", MessageText);
			Engine.RunSeconds(4);
			Event("camTempLegacy", "RTEV_mizuchiIN_End");
			Assert.Contains("shisyou_PC", Global.joutaiList);
			Engine.RunSeconds(1.1f);
			Engine.Run(3);
			Assert.Equal(new[] { "Scene_Non", "Scene_Mori" }, loaded);

			// Back in the forest with the intro seen: the fight is set up with the boss bar raised.
			Engine.RunSeconds(4.5f);
			Transform bar = BossBarRaised();
			GameObject pc = GameObject.Find("PC");
			GameObject colMz = GameObject.Find("col_mz");

			// Close by, the serpent slams its jaw and breathes (animation events), then starts the bomb barrage.
			Animator mzAnimator = GameObject.Find("mz").GetComponent<Animator>();
			Assert.True(mzAnimator.IsTriggerSet("mzFastGoAttack2"));
			Event("mz", "agoJimen");
			Assert.True(colMz.GetComponent<Collider>().enabled);
			Assert.True(GameObject.Find("boxB").GetComponent<Animator>().IsTriggerSet("boxBGo"));
			Collider slash = GameObject.Find("ef_slash").GetComponent<Collider>();
			colMz.SendMessage("OnTriggerStay", slash);
			Event("mz", "Attack2atariDeru");
			Assert.True(GameObject.Find("colAT_mz").GetComponent<Collider>().enabled);
			Event("mz", "Attack2atariModoru");
			Event("mz", "mzFastAttack2_End");
			Assert.True(mzAnimator.IsTriggerSet("mzFastGoAttack1"));
			Assert.True(GameObject.Find("boxD").GetComponent<Animator>().IsTriggerSet("boxDGo"));
			Event("mz", "mzFastAttack1_ON");
			Assert.True(GameObject.Find("mz_Sbom8").GetComponent<Collider>().enabled);

			// Hit again while the bombs fall, the barrage ends as it reels: the bombs are put away and the
			// next slam leads into a new barrage.
			Engine.RunSeconds(0.7f);
			colMz.SendMessage("OnTriggerStay", slash);
			Event("boxD", "boxDafter_Rev");
			Assert.False(GameObject.Find("mz_Sbom8").GetComponent<Collider>().enabled);
			mzAnimator.ResetTrigger("mzFastGoAttack1");
			Engine.RunSeconds(0.7f);
			Event("mz", "mzFastAttack2_End");
			Assert.True(mzAnimator.IsTriggerSet("mzFastGoAttack1"));
			for (int i = 0; i < 3; i++)
			{
				colMz.SendMessage("OnTriggerStay", slash);
				Engine.RunSeconds(0.7f);
			}
			Assert.Equal(1f / 6, bar.localScale.x, 3);

			// The last blow with the mirror: the player walks, switches to the mirror and holds Attack.
			Rewired.Player input = Rewired.ReInput.players.GetPlayer(0);
			for (int i = 0; i < 2; i++) { input.Press("changeWeapon"); Engine.Step(); input.Release("changeWeapon"); Engine.Step(); }
			input.SetAxis("Vertical", 1);
			Engine.Step();
			input.Press("Attack");
			Engine.Step();
			input.SetAxis("Vertical", 0);
			Animator pcAnimator = pc.GetComponent<Animator>();
			pcAnimator.Play("KG_m1_05a");
			Engine.RunSeconds(0.5f);
			Assert.NotEqual(0, pcAnimator.GetInteger("nowKey"));
			colMz.SendMessage("OnTriggerStay", GameObject.Find("ef_kagami").GetComponent<Collider>());
			Assert.Equal(0, pcAnimator.GetInteger("nowKey"));
			Assert.DoesNotContain("BossBar_ON", Global.joutaiList);
			input.Release("Attack");

			// The defeat cutscene: its lines come from Book_mizuchiOut; its end records the clear.
			Engine.RunSeconds(1.1f);
			Assert.True(bar.position.y < -6f);
			Assert.Equal(1f, bar.localScale.x, 3);
			Assert.Equal(1000, Global.EVcamfrag);
			Engine.RunSeconds(4.2f);
			Assert.Equal("Book_mizuchiOut LINE01 (en)", MessageText);
			Engine.RunSeconds(8);
			foreach (var (step, wait) in new[] { ("RTEV_mizuchiOut2", 6f), ("RTEV_mizuchiOut3", 2f), ("RTEV_mizuchiOut4", 2.5f), ("RTEV_mizuchiOut5", 1.5f), ("RTEV_mizuchiOut6", 5f), ("RTEV_mizuchiOut7", 1.1f) })
			{
				Event("camTempLegacy", step);
				Engine.RunSeconds(wait);
			}
			Assert.Equal("Book_mizuchiOut LINE08 (en)", MessageText);
			Engine.RunSeconds(9);
			Event("camTempLegacy", "RTEV_mizuchiOut_End");
			Assert.Contains("Clear_Boss0", Global.joutaiList);
			Assert.DoesNotContain("Battle_Boss0", Global.joutaiList);
			Engine.RunSeconds(1.1f);
			Engine.Step();
			Assert.Equal(new[] { "Scene_Non", "Scene_Mori", "Scene_Non", "Scene_Mori" }, loaded);
		}
		finally { DumpLog(); }
	}

	/// <summary>Starts in the outer grounds ("Scene", built by build) with the fight's flag; returns the scenes loaded from
	/// then on, Scene_Non built on its load.</summary>
	static List<string> LoadOuterBattle(string battle, Action build)
	{
		var loaded = new List<string>();
		Scenes.Game("Scene", () =>
		{
			Global.joutaiList.AddRange(new[] { "Tutorial_Fix", battle });
			build();
		});
		SceneManager.sceneLoaded += (s, m) => loaded.Add(s.name);
		NonScene();
		return loaded;
	}

	/// <summary>Scene ("Scene") with uo: uoSet's prefabs, ushioniIN on camTempLegacy, the boss wall and the fence ykkb.</summary>
	static void OutBoss()
	{
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		Floor("yuka_Out");
		GameObject cam = CameraSet();
		Transform ykkb = Scenes.Obj("ykkb", null).transform;
		foreach (string k in new[] { "kabecol", "camkabe", "Out_00", "Out_omt", "Out_ura" }) Scenes.Obj(k, ykkb);
		Scenes.Prop("enSetCol_Boss1", Scenes.Obj("enSet_Boss1", null).transform, "enSetCol", "enSetCol_Boss1");

		GameObject uo = new GameObject("uo", typeof(Animator), typeof(AudioSource), typeof(CharacterController), typeof(uoControl));
		Transform koshi = Scenes.Obj("koshi", Scenes.Obj("ushioni", uo.transform).transform).transform;
		Scenes.Obj("atama", koshi);
		Scenes.Obj("uo_model", uo.transform, typeof(SkinnedMeshRenderer), typeof(AudioSource));
		for (int i = 2; i <= 4; i++) Scenes.Obj("uo_mesh" + i, uo.transform, typeof(SkinnedMeshRenderer));
		Scenes.Obj("col_uo", uo.transform, typeof(MeshCollider), typeof(uoBodyCollide));
		Scenes.Obj("col_uoHead", uo.transform, typeof(MeshCollider), typeof(uoCollide));
		var control = uo.GetComponent<uoControl>();
		control.PT_hitEN_prfb = Prefab(new GameObject("PT_hitEN"));
		control.PT_guardEN_prfb = Prefab(new GameObject("PT_guardEN"));
		control.PT_OnRevEN_prfb = Prefab(new GameObject("PT_OnRevEN"));
		GameObject camNull = new GameObject("uoCamNull_1", typeof(uoFCN));
		Scenes.Obj("BossCam01", Scenes.Obj("uoCamNull_2", camNull.transform).transform, typeof(Camera));
		GameObject dead = new GameObject("uoDead_EVNull");
		Scenes.Obj("uoDead_PcNull", dead.transform);
		var set = Scenes.Obj("Out_World", null, typeof(uoSet)).GetComponent<uoSet>();
		set.uo_prfb = Prefab(uo);
		// The gate stands at the arena's centre, from which uo keeps the player within 6.4.
		GameObject gate = new GameObject("VS_BossCol_01", typeof(MeshRenderer), typeof(MeshCollider));
		gate.transform.position = new Vector3(-1.087f, 0, -19.82f);
		set.VS_BossCol_01_prfb = Prefab(gate);
		set.gengonUO_prfb = Prefab(new GameObject("gengonUO"));
		set.boxF_prfb = Prefab(new GameObject("boxF", typeof(Animator), typeof(boxFAnimEnd)));
		set.uoCamNull_1_prfb = Prefab(camNull);
		set.uoDead_EVNull_prfb = Prefab(dead);

		cam.AddComponent<ushioniIN>().PCprfb = BodyPrefab("PCRT");
	}

	/// <summary>The player walks into the boss wall and uo's intro plays to the raised boss bar; returns the bar.</summary>
	static Transform Boss1Intro()
	{
		Engine.Run(3);
		GameObject pc = GameObject.Find("PC");
		pc.SendMessage("OnTriggerEnter", GameObject.Find("enSetCol_Boss1").GetComponent<Collider>());
		Assert.Equal(1000, Global.EVcamfrag);
		Assert.Equal(7, Global.NowPlayRT);
		Assert.True(GameObject.Find("uo/uo_model").activeSelf);
		Engine.RunSeconds(9);
		Event("camTempLegacy", "RTEV_ushioniIN2");
		Engine.RunSeconds(2);
		Event("camTempLegacy", "RTEV_ushioniIN_End");
		Engine.RunSeconds(1.1f);
		return BossBarRaised();
	}

	// In the relative-move state (soutaiIDOU) uo charges at one and a half times its pace, not faster and
	// faster step after step.
	[Fact]
	public void Boss1ChargesAtItsPaceInTheRelativeMoveState()
	{
		LoadOuterBattle("Battle_Boss1", OutBoss);
		try
		{
			Global.joutaiList.Add("soutaiIDOU");
			Boss1Intro();
			GameObject uo = GameObject.Find("uo");
			uo.GetComponent<uoControl>().moveSpeed_Out = 3;
			Engine.RunSeconds(5);
			Assert.True(Vector3.Distance(uo.transform.position, GameObject.Find("PC").transform.position) < 20);
		}
		finally { DumpLog(); }
	}

	// With Battle_Boss1 the player walks into the boss wall of the outer grounds; PCcollide starts uo's
	// intro, whose end raises the boss bar; weapon hits on the head empty it (the body guards), and uo's death
	// events record Clear_Boss1 and load Scene_Non.
	[Fact]
	public void Boss1IntroFromTheWallAndFightClearUo()
	{
		var loaded = LoadOuterBattle("Battle_Boss1", OutBoss);
		try
		{
			Transform bar = Boss1Intro();
			Engine.RunSeconds(4);

			Collider slash = GameObject.Find("ef_slash").GetComponent<Collider>();
			GameObject.Find("uo/col_uo").SendMessage("OnTriggerStay", slash);
			Assert.NotNull(GameObject.Find("PT_guardENuo"));
			Assert.Equal(1f, bar.localScale.x, 3);
			for (int i = 0; i < 12; i++)
			{
				GameObject.Find("uo/col_uoHead").SendMessage("OnTriggerStay", slash);
				Engine.RunSeconds(0.7f);
				if (i == 5) Assert.Equal(0.5f, bar.localScale.x, 3);
			}
			Assert.DoesNotContain("BossBar_ON", Global.joutaiList);
			Assert.Equal(1000, Global.EVcamfrag);
			foreach (string step in new[] { "uoDeadShake", "uoFadeStart", "uoDeadAfter" }) { Event("uo", step); Engine.RunSeconds(1); }
			Engine.RunSeconds(2.1f);
			Assert.Contains("Clear_Boss1", Global.joutaiList);
			Assert.DoesNotContain("Battle_Boss1", Global.joutaiList);
			Assert.Equal(new[] { "Scene_Non", "Scene" }, loaded);
		}
		finally { DumpLog(); }
	}

	/// <summary>Scene ("Scene") with the water boss sk: skSet's prefabs, suikoIN on camTempLegacy, the sea, the boss wall.</summary>
	static void SeaBoss()
	{
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().ef_kemuri_prfb = Prefab(new GameObject("ef_kemuri", typeof(MeshRenderer)));
		var shibuki = Scenes.Obj("shibukiMaker", null, typeof(EFshibuki)).GetComponent<EFshibuki>();
		shibuki.ef_shibuki1_prfb = Prefab(new GameObject("ef_shibuki1", typeof(MeshRenderer)));
		shibuki.ef_shibuki2_prfb = Prefab(new GameObject("ef_shibuki2", typeof(MeshRenderer)));
		Floor("yuka_Out");
		GameObject cam = CameraSet();
		Scenes.Obj("suimen", null, typeof(MeshRenderer)).transform.position = new Vector3(4, -1, 5);
		Scenes.Obj("jimen_D", Scenes.Obj("Scene", null).transform);
		Transform ykkb = Scenes.Obj("ykkb", null).transform;
		foreach (string k in new[] { "kabecol", "camkabe", "Out_00", "Out_omt", "Out_ura" }) Scenes.Obj(k, ykkb);
		Scenes.Prop("enSetCol_Boss2", Scenes.Obj("enSet_Boss2", null).transform, "enSetCol", "enSetCol_Boss2");

		GameObject sk = new GameObject("sk_prfb", typeof(AudioSource), typeof(skControl));
		Transform rot = Scenes.Obj("skRot", sk.transform, typeof(Animator), typeof(AudioSource), typeof(sk_AnimEnd)).transform;
		for (int i = 0; i <= 4; i++) Scenes.Obj("sk_mesh" + i, rot, typeof(SkinnedMeshRenderer));
		Transform bone = rot;
		foreach (string b in "suiko/center/koshi/mune/ude_R/hiji_R".Split('/')) bone = Scenes.Obj(b, bone).transform;
		Scenes.Obj("colAT_sk", bone, typeof(BoxCollider));
		Transform head = Scenes.Obj("col_skHead", rot, typeof(MeshCollider), typeof(skWpCollide)).transform;
		Scenes.Obj("col_skBody", head, typeof(MeshCollider), typeof(skCollide));
		Scenes.Obj("sk_kuraiP", head); Scenes.Obj("sk_guardP", head);
		Scenes.Obj("colAT_skShot", rot, typeof(MeshCollider));
		Scenes.Obj("sk_slash", rot, typeof(MeshRenderer));
		var control = sk.GetComponent<skControl>();
		foreach (string f in new[] { "PT_hitEN_prfb", "PT_OnRevEN_prfb", "PT_guardEN_prfb", "PT_skAttack_prfb" })
			Scenes.Set(control, f, Prefab(new GameObject(f.Replace("_prfb", ""))));
		GameObject hamon = new GameObject("OyaHMN");
		Scenes.Obj("ef_hamon1", hamon.transform, typeof(MeshRenderer)); Scenes.Obj("ef_hamon2", hamon.transform, typeof(MeshRenderer));
		GameObject gate = new GameObject("VS_BossCol_02", typeof(MeshCollider));
		gate.transform.position = new Vector3(4, -1, 5);
		Scenes.Obj("VS_BossCol_02mhn", gate.transform, typeof(MeshRenderer));
		GameObject camNull = new GameObject("skCamNull_1", typeof(skFCN));
		Scenes.Obj("BossCam02", Scenes.Obj("skCamNull_2", camNull.transform).transform, typeof(Camera));
		GameObject dead = new GameObject("skDead_EVNull");
		Scenes.Obj("skDead_PcNull", dead.transform);
		var set = Scenes.Obj("Out_World", null, typeof(skSet)).GetComponent<skSet>();
		set.sk_prfb = Prefab(sk);
		set.OyaHMN_prfb = Prefab(hamon);
		set.VS_BossCol_02_prfb = Prefab(gate);
		set.NullskPos_prfb = Prefab(new GameObject("NullskPos"));
		set.PT_IchiAwa_prfb = Prefab(new GameObject("PT_IchiAwa"));
		set.sk_boxB_prfb = Prefab(new GameObject("sk_boxB", typeof(Animator), typeof(sk_boxB_End)));
		set.skCamNull_1_prfb = Prefab(camNull);
		set.skDead_EVNull_prfb = Prefab(dead);

		cam.AddComponent<suikoIN>().PCprfb = BodyPrefab("PCRT");
	}

	// With Battle_Boss2 the boss wall starts sk's intro (PCcollide → RTEV_suikoIN1); its end raises the
	// boss bar; head hits with the weapons empty it, and sk's death events record Clear_Boss2 and load Scene_Non.
	[Fact]
	public void Boss2IntroFromTheWallAndFightClearSk()
	{
		var loaded = LoadOuterBattle("Battle_Boss2", SeaBoss);
		try
		{
			Engine.Run(3);
			GameObject.Find("PC").SendMessage("OnTriggerEnter", GameObject.Find("enSetCol_Boss2").GetComponent<Collider>());
			Assert.Equal(1000, Global.EVcamfrag);
			Assert.True(GameObject.Find("sk/skRot").activeSelf);
			Engine.RunSeconds(1.5f);
			Event("camTempLegacy", "RTEV_suikoIN2");
			Engine.RunSeconds(5);
			Event("camTempLegacy", "RTEV_suikoIN_End");
			Engine.RunSeconds(1.1f);
			Transform bar = BossBarRaised();
			Engine.RunSeconds(4);

			Collider slash = GameObject.Find("ef_slash").GetComponent<Collider>();
			GameObject.Find("sk/skRot/col_skHead").SendMessage("OnTriggerStay", slash);
			Engine.RunSeconds(0.7f);
			Assert.Equal(150f / 160, bar.localScale.x, 2);
			for (int i = 0; i < 40 && Global.joutaiList.Contains("BossBar_ON"); i++)
			{
				GameObject.Find("sk/skRot/col_skHead").SendMessage("OnTriggerStay", slash);
				Engine.RunSeconds(0.7f);
			}
			Assert.DoesNotContain("BossBar_ON", Global.joutaiList);
			Assert.Equal(1000, Global.EVcamfrag);
			Event("sk/skRot", "sk_Dead_Rev1");
			Engine.RunSeconds(1);
			Event("sk/skRot", "sk_Dead_Rev2");
			Engine.RunSeconds(4.1f);
			Assert.Contains("Clear_Boss2", Global.joutaiList);
			Assert.DoesNotContain("Battle_Boss2", Global.joutaiList);
			Assert.Equal(new[] { "Scene_Non", "Scene" }, loaded);
		}
		finally { DumpLog(); }
	}
}
