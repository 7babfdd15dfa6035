using System;
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class FinalBossTests : IDisposable
{
	readonly List<string> log = new List<string>();
	readonly ITestOutputHelper output;

	public FinalBossTests(ITestOutputHelper output)
	{
		this.output = output;
		Application.logMessageReceived += Log;
	}

	public void Dispose() { Application.logMessageReceived -= Log; }

	void Log(string message, string trace, LogType type) { if (type != LogType.Log) log.Add(type + ": " + message + " " + trace); }

	void DumpLog() { foreach (string l in log) output.WriteLine(l); }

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
		Transform dou = GameObject.Find("Scene_Dou").transform;
		Scenes.Obj("sajiki", dou, typeof(MeshRenderer));
		Scenes.Obj("tsuriishi", dou, typeof(Animation));
		Scenes.Obj("escapeCam", Scenes.Obj("escapeCamOya", Scenes.Obj("SetCam_Dou", null).transform, typeof(Animator)).transform, typeof(Animation), typeof(escapeCamAE));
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

	// Job 38 (a): with Battle_Boss3 the shrine opens on the final boss's intro (LastBossIN, lines from Book_LastBossIN);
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
			Assert.False(GameObject.Find("Dou_kabecol") != null);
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
			Transform bar = GameObject.Find("bar_boss").transform;
			Assert.Equal(-5.45f, bar.position.y, 3);
			Assert.Contains("BossBar_ON", Global.joutaiList);
			Assert.Equal(0, Global.EVcamfrag);
			Assert.Null(GameObject.Find("PCRT"));
			Assert.True(GameObject.Find("VS_BossCol_03").GetComponent<MeshCollider>().enabled);

			DefeatBoss();
			Assert.DoesNotContain("BossBar_ON", Global.joutaiList);
			Assert.True(Anim("mz").IsTriggerSet("mzGo_damage7") || Anim("mz").IsTriggerSet("mzGo_damage8"));
			Engine.RunSeconds(1);
			Assert.Equal(-6.1f, bar.position.y, 3);
			Assert.Equal(1f, bar.localScale.x, 3);
			// 1.5 s after the death the escape takes over and records the clear.
			Assert.Contains("Clear_Boss3", Global.joutaiList);
			Assert.DoesNotContain("Battle_Boss3", Global.joutaiList);
			Assert.Equal(21, Global.NowPlayRT);
			SceneKit.NoExceptionsFrom("mzLastControl");
			SceneKit.NoExceptionsFrom("LastBossIN");
		}
		finally { DumpLog(); }
	}
}
