using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Loads a game scene from the title as Scenes.Game does, with story flags set on GlobalSet between the title's
/// first frame and the load, and builds the objects every game scene holds (cameras, event camera, lights, fade-in).
/// </summary>
public static class SceneKit
{
	/// <summary>Exceptions logged since the last Load (message and stack).</summary>
	public static readonly List<string> Exceptions = new List<string>();
	static SceneKit() { Application.logMessageReceived += (m, t, type) => { if (type == LogType.Exception) Exceptions.Add(m + "\n" + t); }; }

	static readonly Type[] camSwaps = { typeof(CamSwapMori), typeof(CamSwapOut), typeof(CamSwapHnr), typeof(CamSwapIN), typeof(CamSwapDou) };

	public static GlobalSet Load(string scene, IEnumerable<string> flags, Action build, int evcam = 0, bool player = true)
	{
		GlobalSet g = null;
		Scenes.Game(scene, () => { if (player) Common(); build?.Invoke(); }, () =>
		{
			g = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
			g.joutaiList.Remove("OpeningRT");
			g.joutaiList.AddRange(flags);
			g.EVcamfrag = evcam;
		}, player);
		Exceptions.Clear();
		Engine.Step();
		return g;
	}

	/// <summary>What every game scene holds: main and first-person cameras with their area switchers (off until a
	/// scene script turns its own on), the event camera under camTempLegacy, the camera rig, the lights, the fade-in.</summary>
	static void Common()
	{
		GameObject main = Scenes.Obj("cam_Main", null, new[] { typeof(Camera), typeof(AudioListener) }.Concat(camSwaps).ToArray());
		main.tag = "MainCamera";
		GameObject syukan = Scenes.Obj("cam_syukan", null, new[] { typeof(Camera) }.Concat(camSwaps).ToArray());
		foreach (GameObject cam in new[] { main, syukan })
			foreach (Type t in camSwaps) ((Behaviour)cam.GetComponent(t)).enabled = false;
		GameObject legacy = Scenes.Obj("camTempLegacy", null, typeof(Animation));
		legacy.GetComponent<Animation>().clip = new AnimationClip { name = "camTemp_default" };
		Scenes.Obj("EVcam01", legacy.transform, typeof(Camera));
		Scenes.Obj("Cam_oya", null);
		Scenes.Obj("FollowTarget", null).transform.position = new Vector3(1, 2, 3);
		Scenes.Obj("camShake_temp", null, typeof(Animator), typeof(camShake));
		Transform lights = Scenes.Obj("PointLights", null).transform;
		for (int i = 1; i <= 7; i++) Scenes.Obj("PointLight" + i, lights, typeof(Light));
		Scenes.Obj("FadeIN", null, typeof(worldFadeIN));
	}

	/// <summary>Scenery the scripts look up by name: a mesh with its collider and properties, out of the player's way.</summary>
	public static void Props(Transform parent, params string[] names)
	{
		foreach (string n in names)
			Scenes.Obj(n, parent, typeof(MeshRenderer), typeof(MeshCollider), typeof(SetPropaty)).transform.position = new Vector3(0, 50, 0);
	}

	/// <summary>A floor under the spawn point (savePos 0 puts the player at the origin), low enough to be out of the
	/// way of the GUI camera's rays.</summary>
	public static void Floor(string name)
	{
		GameObject f = Scenes.Obj(name, null, typeof(BoxCollider));
		f.transform.position = new Vector3(0, -30, 0);
		f.transform.localScale = new Vector3(20, 0.2f, 20);
	}

	/// <summary>A prefab asset: a mesh with collider, animator and properties, with child paths ("a/b").</summary>
	public static GameObject Prefab(string name, params string[] kids)
	{
		var go = new GameObject(name, typeof(MeshRenderer), typeof(MeshCollider), typeof(Animator), typeof(SetPropaty));
		foreach (string path in kids)
		{
			Transform at = go.transform;
			foreach (string part in path.Split('/'))
				at = at.Find(part) ?? Scenes.Obj(part, at, typeof(MeshRenderer), typeof(SetPropaty)).transform;
		}
		return Engine.MakePrefab(go);
	}

	/// <summary>The scene's script object, its prefab fields (*_prfb) filled as the Inspector holds them and its
	/// lists empty, as Unity's serializer gives them.</summary>
	public static T World<T>(string name, Func<string, GameObject> special = null) where T : MonoBehaviour
	{
		T w = Scenes.Obj(name, null, typeof(T)).GetComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(GameObject) && f.Name.EndsWith("_prfb") && f.GetValue(w) == null)
			{
				string n = f.Name.Substring(0, f.Name.Length - 5);
				f.SetValue(w, special?.Invoke(n) ?? Prefab(n));
			}
			else if (f.FieldType == typeof(List<GameObject>) && f.GetValue(w) == null) f.SetValue(w, new List<GameObject>());
		}
		return w;
	}

	public static bool Exists(string name) { return GameObject.Find(name) != null; }
	public static Light L(string name) { return GameObject.Find(name).GetComponent<Light>(); }
	public static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }
	public static void NoExceptionsFrom(string script)
	{
		string[] found = Exceptions.Where(e => e.Contains(" " + script + ".")).ToArray();
		if (found.Length > 0) Assert.Fail(string.Join("\n", found.Select(e => e.Split('\n')[0] + " " + e.Split('\n')[1].Trim())));
	}
}

public class SceneSetupTests
{
	static void Mori()
	{
		SceneKit.Props(null, "yashiro", "kumo", "kumo01", "taki1", "taki2", "kawa", "kabe_fall_suberi", "kabe_fall_suberi2", "kabe_fall_dead",
			"kabe_hashi_stop", "kabe_hashi_swich", "Mori_yuka01", "hashi_yokogi", "mori_enkei22", "tsuribashi_07", "hashiyure_temp_RT_07");
		SceneKit.Props(Scenes.Obj("kabe_Tutorial", null).transform, "nafuda_a", "nafuda_b", "nafuda_c");
		Scenes.Obj("break_temp", null, typeof(Animator));
		SceneKit.Props(Scenes.Obj("hashi_yk_skin", null, typeof(Animator)).transform, "hashi_yk_model");
		SceneKit.Floor("Mori_yuka03");
		SceneKit.World<iroiroMori>("Mori_World");
	}

	// iroiroMori builds the forest from the flags (tutorial wall, plank, medicine, broken bridge) and moves
	// the area lights to the floor the player stands on.
	[Fact]
	public void ForestSetsUpFromFlagsAndMovesLightsWithTheFloor()
	{
		SceneKit.Load("Scene_Mori", new[] { "Tutorial_Fix" }, Mori);
		Engine.Run(3);
		SceneKit.NoExceptionsFrom("iroiroMori");
		Assert.True(GameObject.Find("kabe_Tutorial").transform.GetChild(0).GetComponent<MeshCollider>().isTrigger);
		Assert.True(SceneKit.Exists("itakire") && SceneKit.Exists("darani_model"));
		Assert.False(SceneKit.Exists("tsuribashi_07"));
		Assert.Equal(new Vector3(41.88f, 0.202f, 77.649f), SceneKit.Pos("PointLight1"));
		Assert.NotEqual(Quaternion.identity, GameObject.Find("kumo").transform.rotation);

		SceneKit.Load("Scene_Mori", new[] { "Tutorial_Fix", "hashi_Broken", "kusuriGet_0" }, Mori);
		SceneKit.NoExceptionsFrom("iroiroMori");
		Assert.False(SceneKit.Exists("kabe_Tutorial") || SceneKit.Exists("itakire") || SceneKit.Exists("darani_model"));
		Assert.Equal(1, GameObject.Find("break_temp").GetComponent<Animator>().GetInteger("hashiNow"));
		Assert.Equal("ishi", GameObject.Find("hashi_yk_model").GetComponent<SetPropaty>().zaishitu);
	}

	static void Out()
	{
		SceneKit.Props(null, "enkei", "enkeiOut", "kumo", "kumo01", "suimen", "mizusoko", "door_monL", "door_monR", "door_omote", "door_ura",
			"pompOya", "pomp1", "pomp2", "pomp3");
		Scenes.Obj("Directional_light", null, typeof(Light));
		SceneKit.Floor("yuka04");
		SceneKit.World<iroiroOut>("Out_World", n => n == "mon_temp" ? SceneKit.Prefab(n, "monL_temp", "monR_temp") : null);
	}

	// iroiroOut builds the grounds from the flags (gate, screen doors, pump) and keeps the lights and the
	// distant view with the player.
	[Fact]
	public void GroundsSetUpFromFlagsAndFollowThePlayer()
	{
		SceneKit.Load("Scene", new string[0], Out);
		Engine.Run(3);
		SceneKit.NoExceptionsFrom("iroiroOut");
		Assert.True(SceneKit.Exists("db_door_mon") && SceneKit.Exists("db_door_omote"));
		Assert.Equal("monL_temp", GameObject.Find("door_monL").transform.parent.name);
		Assert.Contains("sideways", GameObject.Find("pomp1").GetComponent<SetPropaty>().bun2);
		Assert.Equal(new Vector3(12f, 2.16f, -30.71f), SceneKit.Pos("PointLight1"));
		Assert.Equal(GameObject.Find("PC").transform.position.y * 0.246f + 91.116f, SceneKit.Pos("enkei").y, 3);

		SceneKit.Load("Scene", new[] { "mon_Opened", "kisaka_Opened", "pomp_Turned" }, Out);
		SceneKit.NoExceptionsFrom("iroiroOut");
		Assert.False(SceneKit.Exists("db_door_mon") || SceneKit.Exists("db_door_omote") || SceneKit.Exists("mon_temp"));
		Assert.True(SceneKit.Exists("db_hishigata") && SceneKit.Exists("db_door_2Fb"));
		Assert.True(Quaternion.Angle(Quaternion.Euler(-90, -90, 0), GameObject.Find("door_omote").transform.rotation) < 0.1f);
		Assert.Equal(90f, GameObject.Find("pompOya").transform.eulerAngles.y, 3);
	}

	static void In()
	{
		SceneKit.Props(Scenes.Obj("Scene_IN", null).transform, "kagami");
		SceneKit.Props(null, "save_Zone", "tenugui", "handon_1", "hashigo_1", "denwa", "furomizu", "denwa_handle", "oke_1", "oke_2", "oke_4",
			"kaiga_2", "lever_1F", "ugokuyuka_1B", "ugokuyuka_2F", "lever_2F", "kaidan_2", "hondana_2", "hondana_3", "Particle_kagami");
		SceneKit.Props(null, Enumerable.Range(2, 11).Select(i => "harifuda_" + i.ToString("00")).ToArray());
		SceneKit.Floor("IN_yk1B07");
		SceneKit.World<iroiroIN>("IN_World", n => n == "sora" ? SceneKit.Prefab(n, "kumo", "kumo01", "enkei") : null);
	}

	// iroiroIN builds the house from the flags (keys, doors, hand candle, save point) and moves the room
	// lights with the player.
	[Fact]
	public void HouseSetsUpFromFlagsAndLightsTheRoom()
	{
		SceneKit.Load("Scene_IN", new string[0], In);
		Engine.Run(3);
		SceneKit.NoExceptionsFrom("iroiroIN");
		Assert.True(SceneKit.Exists("temochi_handle") && SceneKit.Exists("db_door_kia1") && SceneKit.Exists("kabe_himei"));
		Assert.False(SceneKit.Exists("key_G"));
		Assert.False(GameObject.Find("denwa_handle").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(new Vector3(10.6f, -3.587f, -16.54f), SceneKit.Pos("save_Zone"));
		Assert.Equal(new Vector3(10.110f, -0.650f, -7.299f), SceneKit.Pos("PointLight1"));

		SceneKit.Load("Scene_IN", new[] { "kisaka_Opened", "handle_Set", "jocyu_Katsugi" }, In, 3);
		SceneKit.NoExceptionsFrom("iroiroIN");
		Assert.True(SceneKit.Exists("key_G") && SceneKit.Exists("db_door_1F") && SceneKit.Exists("ef_hikari4"));
		Assert.False(SceneKit.Exists("temochi_handle") || SceneKit.Exists("db_door_kia1") || SceneKit.Exists("kabe_himei"));
		Assert.True(GameObject.Find("denwa_handle").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(new Vector3(12.908f, 6.435f, -5.691f), SceneKit.Pos("save_Zone"));
	}

	static void Hnr()
	{
		SceneKit.Props(Scenes.Obj("Scene_Hnr", null).transform, "harifuda_01", "tansuB_1", "naginata", "magatama", "zabuton_S");
		SceneKit.Props(null, "hishi_pleat", "handon_1", "col_hakokai5_d", "sansyou1", "sansyou2", "lever_hnrS", "Particle_magatama", "Particle_naginata");
		Scenes.Obj("PointLight0", null, typeof(Light));
		SceneKit.World<iroiroHnr>("Hnr_World");
	}

	// iroiroHnr lights the storeroom or leaves it dark by whether the hand candle was used, and keeps the
	// event light at rest.
	[Fact]
	public void StoreroomIsLitOnlyOnceTheCandleIsUsed()
	{
		GlobalSet g = SceneKit.Load("Scene_Hnr", new string[0], Hnr);
		Engine.RunSeconds(3);
		SceneKit.NoExceptionsFrom("iroiroHnr");
		Assert.False(g.HnrAkari);
		Assert.False(SceneKit.Exists("handon_1") || SceneKit.Exists("Particle_magatama"));
		Assert.True(SceneKit.Exists("madoakari") && SceneKit.Exists("key_B"));
		Assert.True(SceneKit.L("PointLight0").enabled && !SceneKit.L("PointLight1").enabled);
		Assert.Equal("BGM_kaze1", GameObject.Find("BGM_Introer").GetComponent<AudioSource>().clip.name);

		g = SceneKit.Load("Scene_Hnr", new[] { "handon_Used", "1F_Opened" }, Hnr);
		Engine.RunSeconds(3);
		SceneKit.NoExceptionsFrom("iroiroHnr");
		Assert.True(g.HnrAkari);
		Assert.True(SceneKit.Exists("handon_1") && SceneKit.Exists("db_kusuri_4") && SceneKit.Exists("Particle_magatama"));
		Assert.False(SceneKit.Exists("madoakari") || SceneKit.Exists("key_B"));
		Assert.True(!SceneKit.L("PointLight0").enabled && SceneKit.L("PointLight1").enabled && SceneKit.L("PointLight1").intensity == 5f);
		Assert.Equal("BGM_yamiji1", GameObject.Find("BGM_Introer").GetComponent<AudioSource>().clip.name);
		GameObject.Find("PointLight6").transform.position = Vector3.one;
		Engine.Step();
		Assert.Equal(Vector3.zero, SceneKit.Pos("PointLight6"));
	}

	internal static void Dou()
	{
		Transform dou = Scenes.Obj("Scene_Dou", null).transform;
		SceneKit.Props(dou, "fusagiishi", "fusagiita", "kuzureishi", "kuzureita", "sabuta", "iwatobira", "simenawa_L");
		foreach (string a in new[] { "iwatobira", "simenawa_L" }) dou.Find(a).gameObject.AddComponent<Animation>().clip = new AnimationClip { name = a, length = 5 };
		SceneKit.Props(null, "yashiro", "PT_Sabuta", "takidou_F", "takidou_B", "tubokawa1", "tubokawa2", "kawaTamari1", "kawaTamari2", "belto1", "belto2",
			"belto3", "kuruma1", "kuruma2", "kuruma3", "kuruma4", "kuruma5", "nawabashigo", "tatamibashigo", "lever_rift", "rift_oriba");
		SceneKit.Props(null, Enumerable.Range(1, 6).Select(i => "hougyoku" + i).ToArray());
		GameObject.Find("tubokawa1").GetComponent<Renderer>().materials = new[] { new Material(Shader.Find("Toon")), new Material(Shader.Find("Toon")) };
		Scenes.Obj("suisya", null, typeof(Animation), typeof(AudioSource));
		foreach (string r in new[] { "Rift_temp1", "Rift_temp2" }) Scenes.Obj(r, null, typeof(Animator));
		GameObject.Find("camTempLegacy").AddComponent<iwatoOpen>();
		SceneKit.Floor("Dou_yuka6");
		SceneKit.World<iroiroDou>("Dou_World", n =>
		{
			if (!n.StartsWith("db_hougyoku")) return null;
			GameObject socket = SceneKit.Prefab(n);
			socket.AddComponent<gyokuCollide>();
			return socket;
		});
	}

	// iroiroDou restores the lit jewels from the flags; the last socket hit by the mirror (gyokuCollide)
	// opens the rock door, and with the door opened before it stands open at once.
	[Fact]
	public void JewelSocketsOpenTheRockDoor()
	{
		string[] five = Enumerable.Range(1, 5).Select(i => "gyokuOK" + i).ToArray();
		GlobalSet g = SceneKit.Load("Scene_Dou", five, Dou);
		Engine.RunSeconds(2);
		SceneKit.NoExceptionsFrom("iroiroDou");
		Assert.False(SceneKit.Exists("db_hougyoku1"));
		Assert.Equal(new Color(0.4f, 1f, 0.47f), GameObject.Find("hougyoku1").GetComponent<Renderer>().sharedMaterial.GetColor("_EmissionColor"));
		Assert.True(SceneKit.Exists("kabe_iwatomae") && SceneKit.Exists("PT_Gyoku5"));
		Assert.Equal(new Vector3(31.382f, -13.562f, -12.998f), SceneKit.Pos("PointLight1"));

		GameObject socket = GameObject.Find("db_hougyoku6");
		socket.SendMessage("OnTriggerEnter", GameObject.Find("ef_kagami").GetComponent<Collider>());
		Assert.Contains("gyokuOK6", g.joutaiList);
		Assert.Equal(1, g.EVcamfrag);
		Engine.RunSeconds(1.1f);
		SceneKit.NoExceptionsFrom("iroiroDou");
		Assert.False(SceneKit.Exists("db_hougyoku6"));
		Assert.Equal(1000, g.EVcamfrag);
		Assert.True(GameObject.Find("Scene_Dou/iwatobira").GetComponent<Animation>().isPlaying);

		SceneKit.Load("Scene_Dou", five.Append("gyokuOK6").Append("iwato_Opened").ToArray(), Dou);
		SceneKit.NoExceptionsFrom("iroiroDou");
		Assert.Equal(new Vector3(25.806f, -18.519f, 19.825f), SceneKit.Pos("iwatobira"));
		Assert.True(SceneKit.Exists("kabe_fusagimae") && !SceneKit.Exists("kabe_iwatomae"));
	}

	// iroiroNon, the loading step, opens the scene that EVcamfrag names.
	[Fact]
	public void LoadingStepOpensTheSceneOfTheEventNumber()
	{
		foreach (var (ev, scene) in new[] { (62, "Scene_Mori"), (29, "Scene_Dou") })
		{
			SceneKit.Load("Scene_Non", new string[0], () => Scenes.Obj("Non", null, typeof(iroiroNon)), ev, false);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}
	}
}
