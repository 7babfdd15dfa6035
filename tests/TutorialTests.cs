using System.Collections.Generic;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The training in the forest. Tutorial sits on camTempLegacy with its prefabs as the Inspector holds them
/// (the mentor with its rendered parts, the three spinning targets, their particles, the talk camera's pivot); the
/// scene holds the fourth target mato_4. Each target carries matoCollide, which physics reaches by OnTriggerEnter
/// with the weapon's collider.
/// </summary>
public class TutorialTests
{
	static GameObject Target(string name, System.Type collider)
	{
		GameObject root = new GameObject("G" + name);
		Mato(name, root.transform, collider);
		return Engine.MakePrefab(root);
	}

	static GameObject Mato(string name, Transform parent, params System.Type[] colliders)
	{
		GameObject m = Scenes.Obj(name, parent, new[] { typeof(MeshRenderer), typeof(Animation), typeof(AudioSource) }.Concat(colliders).ToArray());
		matoCollide c = m.AddComponent<matoCollide>();
		c.SE_matoHit = new AudioClip { name = "SE_matoHit" };
		c.SE_MThit = new AudioClip { name = "SE_MThit" };
		c.SE_KGhit = new AudioClip { name = "SE_KGhit" };
		c.PT_hitEN_prfb = Engine.MakePrefab(new GameObject("PT_hitEN"));
		return m;
	}

	static void Training()
	{
		GameObject.Find("Global_Null").GetComponent<GlobalSet>().LangN = 1;
		Tutorial t = GameObject.Find("camTempLegacy").AddComponent<Tutorial>();
		GameObject si = new GameObject("siRT", typeof(Animator));
		for (int i = 0; i < 6; i++) Scenes.Obj("si" + i, si.transform, typeof(SkinnedMeshRenderer));
		t.siRTprfb = Engine.MakePrefab(si);
		t.Gmato_1prfb = Target("mato_1", typeof(BoxCollider));
		t.Gmato_2prfb = Target("mato_2", typeof(BoxCollider));
		t.Gmato_3prfb = Target("mato_3", typeof(SphereCollider));
		t.Particle_mato1prfb = Engine.MakePrefab(new GameObject("Particle_mato1"));
		t.Particle_mato2prfb = Engine.MakePrefab(new GameObject("Particle_mato2"));
		t.Particle_mato3prfb = Engine.MakePrefab(new GameObject("Particle_mato3"));
		t.kaiwaCamOyaprfb = Engine.MakePrefab(new GameObject("kaiwaCamOya"));
		Mato("mato_4", null, typeof(BoxCollider), typeof(MeshCollider));
		SceneKit.Floor("Mori_yuka00");
		// The event camera takes over while the mentor talks (EVcamfrag 1000), by its forest camera switcher.
		GameObject ev = GameObject.Find("EVcam01");
		foreach (System.Type c in new[] { typeof(AudioListener), typeof(Pixelate), typeof(PostProcessingBehaviour), typeof(CamSwapMori) }) ev.AddComponent(c);
		ev.GetComponent<PostProcessingBehaviour>().profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
		Scenes.Obj("chushiten", null);
		Scenes.Obj("shinescoPanel", null, typeof(RawImage));
		Scenes.Obj("filmLine_L", null).transform.position = new Vector3(-5, -3.21f, 0);
		Scenes.Obj("filmLine_R", null).transform.position = new Vector3(5, -3.21f, 0);
	}

	readonly List<string> shown = new List<string>();

	void Watch(float seconds)
	{
		Text text = GameObject.Find("Canvas1/message").GetComponent<Text>();
		for (int i = Mathf.CeilToInt(seconds / Time.captureDeltaTime); i > 0; i--)
		{
			Engine.Step();
			// The window types a line out letter by letter: a growing text is the same line.
			if (string.IsNullOrEmpty(text.text) || shown.Contains(text.text)) continue;
			if (shown.Count > 0 && text.text.StartsWith(shown[shown.Count - 1])) shown[shown.Count - 1] = text.text;
			else shown.Add(text.text);
		}
	}

	static void Hit(string target, string weapon)
	{
		GameObject.Find(target).SendMessage("OnTriggerEnter", GameObject.Find(weapon).GetComponent<Collider>());
	}

	static string Panel() { Texture t = GameObject.Find("Canvas1/otherPanel").GetComponent<RawImage>().texture; return t == null ? null : t.name; }

	/// <summary>The player confirms: CheckObject pressed for a frame, then released (closes a manual).</summary>
	static void Confirm()
	{
		ReInput.players.GetPlayer(0).Press("CheckObject"); Engine.Step();
		ReInput.players.GetPlayer(0).Release("CheckObject"); Engine.Step();
	}

	static string Line(int n) { return "Book_Tutorial LINE" + n.ToString("00") + " (en)"; }

	// Once the opening is over, Tutorial.Start stages the training (English lines); the intro's camera
	// events play the mentor's talk; hits on the targets with the slash, the mirror and the bomb bring the next
	// lessons; holding the wooden memo by the mentor brings the last manual, and closing it ends the training
	// (Tutorial_Fixed): its flags, the memo in the inventory, on to the loading step.
	[Fact]
	public void TrainingRunsFromTheIntroThroughTheTargetsToItsEnd()
	{
		GlobalSet g = SceneKit.Load("Scene_Mori", new string[0], Training);
		GameObject cam = GameObject.Find("camTempLegacy");
		Watch(8f);
		Assert.Equal(14, g.NowPlayRT);
		Assert.Contains("crickCanNot", g.joutaiList);
		Assert.Equal(new[] { Line(1) }, shown);
		// The intro clips' events, each once the line before has gone.
		cam.SendMessage("RTEV_Tutorial2");
		Watch(2.5f);
		cam.SendMessage("RTEV_Tutorial3");
		Watch(12f);
		Assert.Equal(Enumerable.Range(1, 5).Select(Line), shown);
		Assert.Equal("manual_idou_E", Panel());
		Confirm();

		Hit("mato_1", "ef_slash");
		Watch(1.7f);
		Assert.False(SceneKit.Exists("Gmato_1") || SceneKit.Exists("Particle_mato1"));
		Assert.Equal(Line(6), shown.Last());
		Watch(28.5f);
		Assert.Equal(Line(11), shown.Last());
		Assert.True(SceneKit.Exists("Particle_mato2") && SceneKit.Exists("Particle_mato3"));
		Assert.Equal("manual_jingi_E", Panel());
		Confirm();

		// Each hit target is taken down a second later, also when the other is hit within that second.
		Hit("mato_2", "ef_kagami");
		Assert.Contains(GameObject.Find("mato_2").GetComponent<AudioSource>().oneShots, c => c.name == "SE_KGhit");
		Watch(0.5f);
		Hit("mato_3", "ef_bomb1");
		Assert.Contains(GameObject.Find("mato_3").GetComponent<AudioSource>().oneShots, c => c.name == "SE_MThit");
		Watch(12f);
		Assert.False(SceneKit.Exists("Gmato_2") || SceneKit.Exists("Gmato_3"));
		Assert.Equal(new[] { Line(14), Line(15) }, shown.Skip(11));
		Assert.Equal("manual_guard_E", Panel());
		Confirm();

		// The player has picked up the wooden memo and walks up to the mentor.
		g.itemUDList.Add(new List<string> { "item", "mokkan_6", "icon_mokkan" });
		GameObject.Find("PC").transform.position = new Vector3(0f, -1.337f, -5.5f);
		Watch(12.5f);
		Assert.Equal(new[] { Line(23), Line(24) }, shown.Skip(13));
		Assert.Equal("manual_item_E", Panel());
		Confirm();
		Engine.Step();
		Assert.Equal(0, g.NowPlayRT);
		Assert.True(g.joutaiList.Contains("Tutorial_Fix") && g.joutaiList.Contains("Battle_Boss0") && !g.joutaiList.Contains("crickCanNot"));
		Assert.Equal(62, g.EVcamfrag);
		Assert.Equal("Scene_Non", SceneManager.GetActiveScene().name);
		SceneKit.NoExceptionsFrom("Tutorial");
		SceneKit.NoExceptionsFrom("matoCollide");
	}

	// While the opening is still to play (OpeningRT) the training is not staged and the skip icon does
	// nothing; once it has played, the skip icon (RTskip on skipUI_Tutorial, NowPlayRT 14) ends the training at
	// once through Tutorial_Fixed, with the damage-manual flag beside the training's own.
	[Fact]
	public void TrainingWaitsForTheOpeningAndTheSkipIconEndsIt()
	{
		GlobalSet g = SceneKit.Load("Scene_Mori", new[] { "OpeningRT" }, Training);
		RTskip skip = GameObject.Find("GUI/skipUI_Tutorial").GetComponent<RTskip>();
		Watch(4f);
		skip.SendMessage("OnMouseDown");
		Watch(1f);
		Assert.Equal(0, g.NowPlayRT);
		Assert.Empty(shown);
		Assert.False(SceneKit.Exists("siRT") || SceneKit.Exists("Gmato_1") || g.joutaiList.Contains("crickCanNot") || g.joutaiList.Contains("Tutorial_Fix"));
		Assert.False(GameObject.Find("mato_4").GetComponent<MeshCollider>().enabled);
		Assert.Equal("Scene_Mori", SceneManager.GetActiveScene().name);

		g = SceneKit.Load("Scene_Mori", new string[0], Training);
		skip = GameObject.Find("GUI/skipUI_Tutorial").GetComponent<RTskip>();
		Watch(4f);
		Assert.Equal(-91.45f, skip.transform.position.x, 3);
		skip.SendMessage("OnMouseDown");
		Engine.Step();
		Assert.Equal(-86.76f, skip.transform.position.x, 3);
		Assert.Equal(string.Empty, GameObject.Find("Canvas1/message").GetComponent<Text>().text);
		Assert.Equal(0, g.NowPlayRT);
		foreach (string flag in new[] { "DamageManual_Fix", "Tutorial_Fix", "Battle_Boss0", "mokkanGet_6" }) Assert.Contains(flag, g.joutaiList);
		Assert.DoesNotContain("crickCanNot", g.joutaiList);
		Assert.Equal("mokkan_6", g.itemUDList.Single()[1]);
		Assert.Equal(62, g.EVcamfrag);
		Assert.Equal("Scene_Non", SceneManager.GetActiveScene().name);
		SceneKit.NoExceptionsFrom("Tutorial");
	}
}
