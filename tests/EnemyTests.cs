using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The shapes the enemy families share: a prefab built from paths (children in the order the scripts
/// index them), the effect prefabs every control script spawns, the area walls the player walks into
/// (PCcollide sends SetENposList to the scene's world and raises enResetFrag), the player's weapon in an
/// enemy's trigger, and the log of exceptions.
/// </summary>
static class En
{
	/// <summary>Builds a prefab: the root with its components, then each "a/b/c" path (missing parents made
	/// on the way) with the components listed after it, in order.</summary>
	public static GameObject Prefab(string name, Type[] root, params object[] paths)
	{
		var go = new GameObject(name, root);
		Transform last = null;
		foreach (object p in paths)
		{
			if (p is string path) last = Node(go.transform, path);
			else last.gameObject.AddComponent((Type)p);
		}
		// Its effect prefabs, and its sounds named after their fields.
		foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
			foreach (var f in b.GetType().GetFields())
				if (f.FieldType == typeof(AudioClip)) f.SetValue(b, new AudioClip { name = f.Name });
				else if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("PT_") && f.GetValue(b) == null) f.SetValue(b, Fx(f.Name));
		return Engine.MakePrefab(go);
	}

	public static Transform Node(Transform root, string path)
	{
		foreach (string part in path.Split('/'))
			root = root.Find(part) ?? Scenes.Obj(part, root).transform;
		return root;
	}

	public static GameObject Fx(string name) { return Engine.MakePrefab(new GameObject(name.Replace("_prfb", ""))); }

	/// <summary>The scene's world object with its set-up script, whose prefab field is given.</summary>
	public static T World<T>(string world, string field, GameObject prefab) where T : Component
	{
		var go = GameObject.Find(world) ?? new GameObject(world);
		T set = go.AddComponent<T>();
		Scenes.Set(set, field, prefab);
		return set;
	}

	/// <summary>An area of the scene: an object named after it holding the enemy set wall.</summary>
	public static void Area(string name)
	{
		var area = new GameObject(name);
		var wall = Scenes.Prop("enSetCol_" + name, area.transform, "enSetCol", name);
		wall.GetComponent<BoxCollider>().isTrigger = true;
	}

	/// <summary>The player walks into an area's set wall, as physics tells PCcollide.</summary>
	public static void Enter(string area)
	{
		GameObject.Find("PC").SendMessage("OnTriggerEnter", GameObject.Find(area + "/enSetCol_" + area).GetComponent<Collider>());
	}

	/// <summary>A floor the player or an enemy stands on.</summary>
	public static GameObject Floor(string name, Vector3 at, string category = "yuka")
	{
		var f = Scenes.Prop(name, null, category, name);
		f.transform.position = at;
		f.GetComponent<BoxCollider>().size = new Vector3(40, 0.2f, 40);
		return f.gameObject;
	}

	public static GameObject PC { get { return GameObject.Find("PC"); } }

	/// <summary>Puts the player at a point, facing the way given (degrees about y).</summary>
	public static void Stand(Vector3 at, float yaw = 0)
	{
		PC.transform.position = at;
		PC.transform.eulerAngles = new Vector3(0, yaw, 0);
	}

	/// <summary>The player's slash (or another weapon by name) in an enemy's trigger, as physics sends it.</summary>
	public static void Hit(GameObject trigger, string weapon = "ef_slash")
	{
		trigger.SendMessage("OnTriggerStay", GameObject.Find(weapon).GetComponent<Collider>());
	}

	/// <summary>Two slashes in an enemy's trigger: the first hurts it (family + "GoDamage"), the second, after the guard
	/// time, kills it (family + "GoDead").</summary>
	public static void SlashTwice(GameObject trigger, Animator animator, string family, float guard)
	{
		Hit(trigger);
		Assert.True(animator.IsTriggerSet(family + "GoDamage"));
		Engine.RunSeconds(guard);
		Hit(trigger);
		Assert.True(animator.IsTriggerSet(family + "GoDead"));
	}

	/// <summary>Shown: the model child (by index) is on and the root has its size; gone: the model is off and the root has none.</summary>
	public static bool Shown(GameObject enemy, int model = 1) { return enemy.transform.GetChild(model).gameObject.activeSelf && enemy.transform.localScale == Vector3.one; }
	public static bool Gone(GameObject enemy, int model = 1) { return !enemy.transform.GetChild(model).gameObject.activeSelf && enemy.transform.localScale == Vector3.zero; }

	/// <summary>Exceptions logged by the game's messages while a test runs.</summary>
	public static List<string> Exceptions()
	{
		var list = new List<string>();
		Application.logMessageReceived += (m, trace, type) => { if (type == LogType.Exception) list.Add(m + "\n" + trace); };
		return list;
	}

	/// <summary>What an enemy's own audio source has played: its clip and its one-shots.</summary>
	public static List<string> Sounds(GameObject enemy, string child = null)
	{
		AudioSource a = (child == null ? enemy.transform : enemy.transform.Find(child)).GetComponent<AudioSource>();
		return a.oneShots.Select(c => c.name).Append(a.clip?.name).ToList();
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds; tells whether it held.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Engine.Step();
		return condition();
	}

	public static GlobalSet Global { get { return GameObject.Find("Global_Null").GetComponent<GlobalSet>(); } }
}

public partial class EnemyTests
{
	static readonly Type[] Walker = { typeof(CharacterController), typeof(Animator), typeof(AudioSource) };
	static Type[] With(params Type[] t) { return Walker.Concat(t).ToArray(); }

	/// <summary>Loads the scene with its world and areas, with the story flags given, and lets the set-up run.</summary>
	internal static void Load(string scene, Action build, params string[] flags)
	{
		Scenes.Game(scene, build);
		En.Global.joutaiList.AddRange(flags.Append("Tutorial_Fix"));
		Engine.Run(2);
	}

	// gk, the doll. Children 0-4 toggle together: 1 the model, 4 its shadow.
	[Fact]
	public void GkAppearsChasesSwingsDiesToTwoSlashesAndIsRemovedAndReplacedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		Load("Scene", () =>
		{
			GameObject gk = En.Prefab("gk", With(typeof(gkControl)),
				"col_gk", typeof(MeshCollider), typeof(gkCollide), "gk_model", typeof(SkinnedMeshRenderer), typeof(CamInOut),
				"colAT_gk", typeof(BoxCollider), "NullgkKoshi", "gkShadow", typeof(KagePos_gk));
			Scenes.Set(gk.GetComponentInChildren<KagePos_gk>(), "NullgkKoshi", gk.transform.Find("NullgkKoshi").gameObject);
			Scenes.Set(gk.GetComponent<gkControl>(), "ENmoveSpeed", 2f);
			En.World<gkSet>("Out_World", "gk_prfb", gk);
			En.Area("Out_00"); En.Area("Out_omt");
		});
		var gks = Enumerable.Range(1, 4).Select(i => GameObject.Find("gk" + i)).ToArray();
		Assert.All(gks, g => Assert.Equal(new Vector3(0, 100, 0), g.transform.position));

		En.Enter("Out_00");
		Engine.Run(2);
		Assert.All(gks, g => Assert.True(g.transform.position.y < 1, "on an Out_00 spot"));
		GameObject gk1 = gks[0];
		En.Stand(gk1.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(gk1), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(gk1));

		Engine.Step();
		gk1.transform.Find("gk_model").SendMessage("OnBecameVisible");
		BoxCollider weapon = gk1.transform.Find("colAT_gk").GetComponent<BoxCollider>();
		Assert.True(En.Until(() => weapon.enabled, 2), "it walks up and swings");
		Assert.True(gk1.GetComponent<Animator>().IsTriggerSet("gkGoAttack"));
		Assert.True(Vector3.Distance(gk1.transform.position, En.PC.transform.position) <= 1.6f);
		Assert.True(En.Until(() => !weapon.enabled, 1));
		Assert.Equal(Vector3.zero, weapon.transform.localScale);

		En.SlashTwice(gk1.transform.Find("col_gk").gameObject, gk1.GetComponent<Animator>(), "gk", 0.7f);
		Assert.Contains("SE_dead_gk", En.Sounds(gk1));
		gk1.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(gk1));

		En.Stand(new Vector3(100, 0, 100));
		En.Enter("Out_omt");
		Engine.Run(2);
		Assert.Equal(Vector3.zero, GameObject.Find("Out_00").transform.position);
		Assert.All(gks, g => Assert.True(En.Gone(g) && g.transform.position.z < -4, "hidden on an Out_omt spot"));
		En.Stand(gk1.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(gk1), 0.1f), "the dead one comes back in the new area");
		Assert.Empty(log);
	}

	// hm. Children 0-5 show together (1 and 2 the two meshes, 5 the shadow); death and removal hide 0-4.
	[Fact]
	public void HmChasesAndSwingsIsRemovedOnLeavingTheAreaWithItsNearFlagClearedThenDiesToTwoSlashes()
	{
		var log = En.Exceptions();
		Load("Scene_Hnr", () =>
		{
			GameObject hm = En.Prefab("hm", With(typeof(hmControl)),
				"col_hm", typeof(MeshCollider), typeof(hmCollide), "hm_model44", typeof(SkinnedMeshRenderer), typeof(CamInOut),
				"hm_model", typeof(SkinnedMeshRenderer), "colAT_hm", typeof(BoxCollider), "NullhmKoshi", "hmShadow", typeof(KagePos_hm));
			Scenes.Set(hm.GetComponentInChildren<KagePos_hm>(), "NullhmKoshi", hm.transform.Find("NullhmKoshi").gameObject);
			Scenes.Set(hm.GetComponent<hmControl>(), "ENmoveSpeed", 2f);
			En.World<hmSet>("Hnr_World", "hm_prfb", hm);
			En.Area("Hnr_S"); En.Area("Hnr_W");
		});
		GameObject hm1 = GameObject.Find("hm1");
		En.Enter("Hnr_S");
		Engine.Run(2);
		En.Stand(hm1.transform.position + new Vector3(3, 0, 0), 270);
		Assert.True(En.Until(() => En.Shown(hm1), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(hm1));
		Engine.Step();
		hm1.transform.Find("hm_model44").SendMessage("OnBecameVisible");
		BoxCollider weapon = hm1.transform.Find("colAT_hm").GetComponent<BoxCollider>();
		Assert.True(En.Until(() => weapon.enabled, 2), "it walks up and swings");
		PCmotion pc = En.PC.GetComponent<PCmotion>();
		Assert.True(pc.hmHaniFlag);

		En.Stand(new Vector3(100, 0, 100));
		En.Enter("Hnr_W");
		Engine.Run(2);
		Assert.True(En.Gone(hm1));
		Assert.False(pc.hmHaniFlag, "removal lets go of the player");

		En.Stand(hm1.transform.position + new Vector3(3, 0, 0), 270);
		Assert.True(En.Until(() => En.Shown(hm1), 0.1f));
		GameObject col = hm1.transform.Find("col_hm").gameObject;
		En.Hit(col);
		En.Hit(col);
		Assert.False(hm1.GetComponent<Animator>().IsTriggerSet("hmGoDead"), "one hit counts until the guard time ends");
		Engine.RunSeconds(0.7f);
		En.Hit(col);
		Assert.True(hm1.GetComponent<Animator>().IsTriggerSet("hmGoDead"));
		hm1.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(hm1));
		Assert.Empty(log);
	}


	// jt. Child 0 the skeleton with its eight body colliders (SetPropaty, which the attack turns into
	// "enemyBody"), child 1 the model; it stands still and strikes with its glowing body.
	[Fact]
	public void JtGuardsUntilItGlowsInItsStrikeThenDiesToOneSlashAndIsRemovedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		string[] cols = { "koshi/col_koshi", "koshi/kubi_01/col_kubi_01", "koshi/kubi_01/kubi_02/col_kubi_02", "koshi/kubi_01/kubi_02/kubi_03/col_kubi_03",
			"koshi/kubi_01/kubi_02/kubi_03/kubi_04/col_kubi_04", "koshi/kubi_01/kubi_02/kubi_03/kubi_04/atama/col_atama",
			"koshi/shippo_01/col_shippo_01", "koshi/shippo_01/shippo_02/col_shippo_02" };
		Load("Scene_Hnr", () =>
		{
			var paths = new List<object>();
			foreach (string c in cols)
				paths.AddRange(new object[] { "jyatai/" + c, c.EndsWith("atama") ? typeof(MeshCollider) : typeof(BoxCollider), typeof(SetPropaty), typeof(jtCollide) });
			paths.AddRange(new object[] { "jt_model", typeof(SkinnedMeshRenderer), typeof(CamInOut) });
			En.World<jtSet>("Hnr_World", "jt_prfb", En.Prefab("jt", new[] { typeof(Animator), typeof(AudioSource), typeof(jtControl) }, paths.ToArray()));
			En.Area("Hnr_S"); En.Area("Hnr_W");
		});
		En.Enter("Hnr_S");
		Engine.Run(2);
		GameObject jt = new[] { GameObject.Find("jt1"), GameObject.Find("jt2") }.First(j => j.transform.position.y > 3);   // the one on the stairs spot
		En.Stand(jt.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(jt), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(jt));
		Engine.Step();
		GameObject koshi = jt.transform.Find("jyatai/koshi/col_koshi").gameObject;
		Assert.Equal("enemy", koshi.GetComponent<SetPropaty>().category);

		En.Hit(koshi);
		Assert.NotNull(GameObject.Find("PT_guardENjt" + jt.name.Last()));
		Assert.Contains("SE_guard", En.Sounds(jt));

		jt.transform.Find("jt_model").SendMessage("OnBecameVisible");
		En.Stand(jt.transform.position + new Vector3(0, 0, 2), 180);
		Assert.True(En.Until(() => koshi.GetComponent<SetPropaty>().category == "enemyBody", 1.2f), "its body becomes the weapon");
		Assert.True(jt.GetComponent<Animator>().IsTriggerSet("jtGoAttack"));
		Engine.RunSeconds(0.2f);   // the glow reaches its full strength
		En.Hit(koshi);
		Assert.True(jt.GetComponent<Animator>().IsTriggerSet("jtGoDead"));
		Assert.Equal("enemy", koshi.GetComponent<SetPropaty>().category);
		jt.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(jt));

		GameObject other = new[] { GameObject.Find("jt1"), GameObject.Find("jt2") }.First(j => j != jt);
		En.Stand(other.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(other), 0.1f));
		En.Stand(new Vector3(100, 0, 100));
		En.Enter("Hnr_W");
		Engine.Run(2);
		Assert.True(En.Gone(other), "the one still up is removed");
		Assert.False(koshi.GetComponent<BoxCollider>().enabled);
		Assert.Empty(log);
	}

	// ks, the umbrella ghost: child 0 the umbrella with its weapon and body colliders, 1 the model,
	// 2 the shadow. The player stands on the entrance floor "seman", whose name is shorter than the floor
	// names the footstep check cuts up (ksControl.cs:417).
	[Fact]
	public void KsChasesWithItsUmbrellaOutDiesToOneBombAndIsRemovedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		Load("Scene_IN", () =>
		{
			GameObject ks = En.Prefab("ks", With(typeof(ksControl)),
				"kasabake/kasa/colAT_ks", typeof(MeshCollider), "kasabake/col_ks", typeof(BoxCollider), typeof(ksCollide),
				"ks_model", typeof(SkinnedMeshRenderer), typeof(CamInOut), "ksShadow", typeof(KagePos_ks), "NullksKoshi");
			Scenes.Set(ks.GetComponentInChildren<KagePos_ks>(), "NullksKoshi", ks.transform.Find("NullksKoshi").gameObject);
			Scenes.Set(ks.GetComponent<ksControl>(), "ENmoveSpeed", 2f);
			En.World<ksSet>("IN_World", "ks_prfb", ks);
			En.Area("IN_1F"); En.Area("IN_2F");
			En.Floor("IN_yk1F01", new Vector3(14, -5, -15));
		});
		En.Enter("IN_1F");
		Engine.Run(2);
		GameObject ks1 = GameObject.Find("ks1");
		Vector3 near = ks1.transform.position + new Vector3(0, 0, 3);
		En.Floor("seman", near - new Vector3(0, 0.3f, 0)).GetComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
		En.Stand(near, 180);
		Assert.True(En.Until(() => En.Shown(ks1), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(ks1));
		MeshCollider weapon = ks1.transform.Find("kasabake/kasa/colAT_ks").GetComponent<MeshCollider>();
		Assert.True(En.Until(() => weapon.enabled && ks1.GetComponent<Animator>().GetInteger("ksNow") == 1, 0.1f), "it runs at the player with the umbrella out");
		Assert.Equal("seman", En.PC.GetComponent<PCmove>().bokoName);

		En.Hit(ks1.transform.Find("kasabake/col_ks").gameObject, "ef_bomb1");
		Assert.True(ks1.GetComponent<Animator>().IsTriggerSet("ksGoDead"));
		Assert.False(weapon.enabled);
		Engine.RunSeconds(1);
		En.Hit(ks1.transform.Find("kasabake/col_ks").gameObject, "ef_bomb1");   // the blast still in its body while it dies
		Assert.Single(En.Sounds(ks1), s => s == "SE_MThit");
		ks1.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(ks1));
		Assert.Contains("SE_syoshitsu", En.Sounds(ks1));

		GameObject ks2 = GameObject.Find("ks2");
		En.Stand(ks2.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(ks2), 0.1f));
		En.Stand(new Vector3(100, 0, 100));
		En.Enter("IN_2F");
		Engine.Run(2);
		Assert.True(En.Gone(ks2), "the one still up is removed");
		Assert.Empty(log);
	}
}
