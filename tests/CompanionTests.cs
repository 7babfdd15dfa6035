using System.Linq;
using Rewired;
using UnityEngine;
using Xunit;

public class CompanionTests
{
	static GameObject Spawned(string name) { return GameObject.Find(name); }
	static Color Tint(string name, int child) { return Spawned(name).transform.GetChild(child).GetComponent<Renderer>().sharedMaterial.GetColor("_Color"); }
	static int Now(string name, string parameter) { return Spawned(name).GetComponent<Animator>().GetInteger(parameter); }

	/// <summary>The maid: skeleton first, then her four tinted parts (child 2 the object she holds when not carried).</summary>
	static void Maid()
	{
		SceneKit.Props(null, "temochi_handle");
		const string atama = "jocyu/koshi/mune/atama/";
		Scenes.Obj("IN_World", null, typeof(jcSetUp)).GetComponent<jcSetUp>().jcprfb = SceneKit.Prefab("jc", atama + "Wm_kimono_hair1",
			"jc_body1", "jc_ryoutedama", "jc_body3", "jc_body4", atama + "Wm_kimono_hair2", "jocyu/koshi/mune/ude_L/hiji_L/te_L");
	}

	// jcSetUp spawns the maid from the flags; carried, she follows the player's input; eight hits while she is
	// attacked kill her, and her death ends in the game over screen.
	[Fact]
	public void MaidIsCarriedByInputAndHerDeathEndsTheGame()
	{
		GlobalSet g = SceneKit.Load("Scene_IN", new[] { "jocyu_Nekase" }, Maid);
		Engine.RunSeconds(2);
		Assert.Null(Spawned("jc").transform.parent);
		Assert.Equal(new Vector3(8.5f, -2.936f, -13.822f), Spawned("jc").transform.position);
		Assert.Equal("te_L", GameObject.Find("temochi_handle").transform.parent.name);
		ReInput.players.GetPlayer(0).SetAxis("Horizontal", -1);
		Engine.Step();
		Assert.Equal(2, Now("jc", "jc_Now"));

		g = SceneKit.Load("Scene_IN", new[] { "jocyu_Katsugi", "handle_Set" }, Maid);
		Engine.RunSeconds(2);
		SceneKit.NoExceptionsFrom("jcSetUp");
		GameObject pc = GameObject.Find("PC");
		Assert.Equal(pc.transform, Spawned("jc").transform.parent);
		Assert.Equal(new Color(0.51f, 0.51f, 0.51f, 1f), Tint("jc", 1));
		Assert.Equal(10, Now("jc", "jc_Now"));
		ReInput.players.GetPlayer(0).SetAxis("Horizontal", -1);
		Engine.Step();
		Assert.Equal(11, Now("jc", "jc_Now"));
		ReInput.players.GetPlayer(0).SetAxis("Horizontal", 0);

		jcSetUp maid = GameObject.Find("IN_World").GetComponent<jcSetUp>();
		GameObject.Find("Global_Null").GetComponent<Obj_kouka>().jcOsowareFrag = true;
		for (int i = 0; i < 8; i++) maid.jocyuDamageUke();
		Assert.Equal(0, maid.jocyuHP);
		Assert.Equal(1000, g.EVcamfrag);
		Assert.True(Spawned("jc").GetComponent<Animator>().IsTriggerSet("go_jc_taorekomi"));
		Engine.RunSeconds(4.1f);
		SceneKit.NoExceptionsFrom("jcSetUp");
		Assert.Equal(200, g.EVcamfrag);
		Assert.True(GameObject.Find("GameOverPanel").GetComponent<UnityEngine.UI.Image>().enabled);
	}

	/// <summary>The frog and the man; in the house scenes also the old man and the girl (with the girl's charm light).</summary>
	static void Companions(bool houseFolk)
	{
		GameObject o = Scenes.Obj("Companions", null, typeof(keSetUp), typeof(mnSetUp));
		o.GetComponent<keSetUp>().keprfb = SceneKit.Prefab("ke", "kaeru/mune/ke_Col_body", "ke_model");
		o.GetComponent<mnSetUp>().mnprfb = SceneKit.Prefab("mn", "man", "mn_body1", "mn_body2");
		if (!houseFolk) return;
		SceneKit.Props(null, "ef_hikari6");
		o.AddComponent<roSetUp>().roprfb = SceneKit.Prefab("ro", "roujin", "ro_body1", "ro_body2");
		o.AddComponent<glSetUp>().glprfb = SceneKit.Prefab("gl", "girl/koshi/mune/atama/Girl_kimono_hair", "gl_body1", "gl_body2", "gl_body3",
			"gl_body4", "girl/koshi/mune/omamori");
	}

	// The frog (keSetUp), the man (mnSetUp), the old man (roSetUp) and the girl (glSetUp) spawn where and when
	// their flags say, in their scene's tint.
	[Fact]
	public void CompanionsSpawnWhereTheirFlagsSayInTheSceneTint()
	{
		SceneKit.Load("Scene_IN", new[] { "kaeru_ON", "yayoi_Looked" }, () => Companions(true));
		foreach (string s in new[] { "keSetUp", "mnSetUp", "roSetUp", "glSetUp" }) SceneKit.NoExceptionsFrom(s);
		Assert.Equal("kata_L", Spawned("ke").transform.parent.name);
		Assert.Equal(1, Now("ke", "ke_Now"));
		Assert.Equal(new Vector3(9.775f, -3.585f, -15.65f), Spawned("ro").transform.position);
		Assert.Equal(320f, Spawned("ro").transform.eulerAngles.y, 2);
		Assert.Equal(new Vector3(9.26f, -3.585f, -14.58f), Spawned("gl").transform.position);
		Assert.Equal("omamori", GameObject.Find("ef_hikari6").transform.parent.name);
		foreach (string c in new[] { "ke", "mn", "ro", "gl" }) Assert.Equal(new Color(0.51f, 0.51f, 0.51f, 1f), Tint(c, 1));

		SceneKit.Load("Scene", new[] { "fusuma3F_Opened", "Clear_Boss0" }, () => Companions(true));
		Engine.Run(2);
		Assert.False(SceneKit.Exists("ke"));
		Assert.Equal(new Vector3(14.54f, 11.75f, -19.61f), Spawned("ro").transform.position);
		Vector3 pc = GameObject.Find("PC").transform.position;
		foreach (string c in new[] { "ro", "gl" })
		{
			Transform t = Spawned(c).transform;
			Vector3 toPC = new Vector3(pc.x - t.position.x, 0, pc.z - t.position.z);
			Assert.True(Vector3.Angle(t.forward, toPC) < 1f, c + " faces the player");
		}

		SceneKit.Load("Scene_Dou", new[] { "jocyu_Katsugi", "Clear_Boss0" }, () => Companions(false));
		Engine.RunSeconds(2);
		Assert.False(SceneKit.Exists("ke"));
		Assert.Equal(GameObject.Find("PC").transform, Spawned("mn").transform.parent);
		Assert.Equal(new Color(0.59f, 0.59f, 0.59f, 1f), Tint("mn", 1));
		ReInput.players.GetPlayer(0).SetAxis("Horizontal", 1);
		Engine.Step();
		Assert.Equal(12, Now("mn", "mn_Now"));

		// In the forest before the last boss nobody is spawned, and the set-ups stay idle.
		SceneKit.Load("Scene_Mori", new string[0], () => { Companions(false); Maid(); });
		Engine.Run(2);
		Assert.False(SceneKit.Exists("mn") || SceneKit.Exists("jc"));
		foreach (string s in new[] { "mnSetUp", "jcSetUp" }) SceneKit.NoExceptionsFrom(s);
	}
}
