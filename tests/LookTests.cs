/*
 * Each test builds a scene through Scenes.Game with a setup callback, advances frames or simulated
 * seconds with Engine, and asserts on what the look scripts left behind: panel colours, values in
 * the shared post-processing profile, transforms and shared material properties. SoundTests.Errors
 * is called before the scene loads, so errors raised during set-up are caught too. Several tests
 * then load Scene_Non to end the scene and check what is put back on destroy. Objects that will be
 * destroyed are read before the load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

/// <summary>Screen fades, and looks and effects: pixel filter, post-processing, toon, shadows, billboards, particles,
/// UV scrolls, material resets.</summary>
public class LookTests
{
	/// <summary>
	/// Looked up again on every use, so after Scenes.Game reloads it reaches the new scene's
	/// Global_Null instead of a destroyed one.
	/// </summary>
	static GlobalSet Global => GameObject.Find("Global_Null").GetComponent<GlobalSet>();

	static GameObject Floor(string name, Vector3 center)
	{
		GameObject f = Scenes.Prop(name, null, "yuka", name).gameObject;
		// The 20 by 20 box reaches 10 units each way from the centre, so the floors at x 0 and x
		// 40 in the material test do not overlap.
		f.GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		f.transform.position = center;
		return f;
	}

	/// <summary>
	/// Moves the player with no walking and then runs two frames, so scripts that react to the
	/// ground underneath can see the new position.
	/// </summary>
	static void StandOn(Vector3 p) { GameObject.Find("PC").transform.position = p; Engine.Run(2); }

	/// <summary>
	/// Reads sharedMaterial rather than material, so the check does not make a per-renderer copy;
	/// it sees the asset the scripts change and reset.
	/// </summary>
	static Material Shared(GameObject go) { return go.GetComponent<Renderer>().sharedMaterial; }

	// worldFadeIN covers a new scene in black and fades it in; Fade fades fadePanel (after its sound ends)
	// and fadePanel_L in or out to black or white over fixed steps.
	[Fact]
	public void NewSceneFadesInAndThePanelsFadeOverFixedSteps()
	{
		Scenes.Game("Scene_Mori", () => Scenes.Obj("worldFade", null, typeof(worldFadeIN)));
		Image panel = GameObject.Find("fadePanel").GetComponent<Image>();
		Fade fade = GameObject.Find("Global_Null").GetComponent<Fade>();
		// After one frame worldFadeIN has already made the panel fully opaque black.
		Engine.Step();
		Assert.Equal(new Color(0, 0, 0, 1), panel.color);
		Engine.RunSeconds(0.2f);
		Assert.True(panel.color.a > 0 && panel.color.a < 1);
		// By 0.8 s in total the fade-in has finished and the panel is clear.
		Engine.RunSeconds(0.6f);
		Assert.Equal(new Color(0, 0, 0, 0), panel.color);

		fade.gamenFadeStart("OUT", "White");
		Engine.RunSeconds(0.2f);
		Assert.True(panel.color.a > 0 && panel.color.a < 1);
		Engine.RunSeconds(0.3f);
		// The fade out to white is complete within 0.5 s.
		Assert.Equal(new Color(1, 1, 1, 1), panel.color);

		AudioSource sound = GameObject.Find("fadePanel").GetComponent<AudioSource>();
		// A sound playing on fadePanel holds back the next fade: half a second later the panel is
		// still opaque white.
		sound.clip = new AudioClip();
		sound.Play();
		fade.gamenFadeStart("IN", "Black");
		Engine.RunSeconds(0.5f);
		Assert.Equal(new Color(1, 1, 1, 1), panel.color);
		Engine.RunSeconds(1.4f);
		// The fade-in runs once the sound ends, and by 1.9 s after the start the panel is clear.
		Assert.Equal(new Color(0, 0, 0, 0), panel.color);

		Image panelL = GameObject.Find("fadePanel_L").GetComponent<Image>();
		// fadePanel_L does not wait for a sound; each fade finishes within 0.8 s.
		fade.gamenFadeStart_L("OUT", "Black");
		Engine.RunSeconds(0.8f);
		Assert.Equal(new Color(0, 0, 0, 1), panelL.color);
		fade.gamenFadeStart_L("IN", "White");
		Engine.RunSeconds(0.8f);
		// The fade-in takes the colour it was given, so it ends white at zero alpha rather than
		// black.
		Assert.Equal(new Color(1, 1, 1, 0), panelL.color);
	}

	/// <summary>A forest scene with a switching camera, the final camera and panel, and a toon-swapped object.</summary>
	static void LookScene()
	{
		CameraTests.CameraRig();
		// The field of view of 40 lets the test check that finalCam copies it.
		CameraTests.Cam("cam_Main", new Vector3(1, 5, -10), typeof(CamSwapMori)).GetComponent<Camera>().fieldOfView = 40;
		GameObject final = Scenes.Obj("finalCam", null, typeof(Camera), typeof(PostProcessingBehaviour), typeof(finalCam));
		// finalCam uses CameraTests.Profile, the same object the control-mode checks read.
		final.GetComponent<PostProcessingBehaviour>().profile = CameraTests.Profile;
		// The 1090 by 630 texture matches the width finalPanel_kyodaika widens the panel to.
		Scenes.Set(Scenes.Obj("finalPanel", null, typeof(RawImage), typeof(finalPanel_YN)).GetComponent<finalPanel_YN>(), "RenderTexL", new RenderTexture(1090, 630, 0));
		GameObject toon = Scenes.Obj("tubokawa2", null, typeof(MeshRenderer));
		// Gives the toon swap one Toon material, so the test can tell from the shader name whether
		// the swap took place.
		Scenes.Set(toon.AddComponent<Toon_Change>(), "toonMat", new[] { new Material(Shader.Find("Toon")) });
		Floor("seman", new Vector3(0, 0, 0));
	}

	// Pixelate, bloom and grading per control mode (set by the scene cameras and finalCam), the toon swap, the final
	// camera copying the active camera and the final panel; the shared profile is put back when the scene ends.
	[Fact]
	public void PixelFilterPostProcessingAndToonFollowTheControlMode()
	{
		var errors = SoundTests.Errors();
		Scenes.Game("Scene_Mori", LookScene);
		Engine.Step();
		// (0, 1, 0) is above the seman floor that LookScene places at the origin.
		StandOn(new Vector3(0, 1, 0));
		PostProcessingProfile profile = CameraTests.Profile;
		// With no "soutaiIDOU" flag: Pixelate on, bloom threshold 0.8, saturation 0.64, contrast
		// 1.2, and the toon material left unswapped.
		Assert.True(GameObject.Find("cam_Main").GetComponent<Pixelate>().enabled);
		Assert.Equal(0.8f, profile.bloom.settings.bloom.threshold);
		Assert.Equal(0.64f, profile.colorGrading.settings.basic.saturation);
		Assert.Equal(1.2f, profile.colorGrading.settings.basic.contrast);
		Assert.Null(Shared(GameObject.Find("tubokawa2")).shader);

		GameObject final = GameObject.Find("finalCam");
		Assert.Equal(new Vector3(1, 5, -10), final.transform.position);
		// finalCam has taken cam_Main's position and field of view.
		Assert.Equal(40f, final.GetComponent<Camera>().fieldOfView);
		Assert.True(final.GetComponent<PostProcessingBehaviour>().enabled);
		RawImage panel = GameObject.Find("finalPanel").GetComponent<RawImage>();
		Assert.True(panel.enabled);
		// The panel starts 840 wide and is widened to 1090 by finalPanel_kyodaika.
		Assert.Equal(new Vector2(840, 630), panel.rectTransform.sizeDelta);
		panel.GetComponent<finalPanel_YN>().finalPanel_kyodaika();
		Assert.Equal(new Vector2(1090, 630), panel.rectTransform.sizeDelta);
		Assert.NotNull(panel.texture);
		// Setting EVcamfrag to 50 hides the final panel on the next frame.
		Global.EVcamfrag = 50;
		Engine.Step();
		Assert.False(panel.enabled);

		// The flag is added before LookScene, so the scripts read it when they start.
		Scenes.Game("Scene_Mori", () => { Global.joutaiList.Add("soutaiIDOU"); LookScene(); });
		Engine.Step();
		StandOn(new Vector3(0, 1, 0));
		// Read again, because the reload may have replaced the profile.
		profile = CameraTests.Profile;
		// With the flag set: Pixelate off, bloom 0.9 with soft knee 0.6, saturation 0.8, and the
		// Toon shader applied.
		Assert.False(GameObject.Find("cam_Main").GetComponent<Pixelate>().enabled);
		Assert.Equal(0.9f, profile.bloom.settings.bloom.threshold);
		Assert.Equal(0.6f, profile.bloom.settings.bloom.softKnee);
		Assert.Equal(0.8f, profile.colorGrading.settings.basic.saturation);
		Assert.Equal("Toon", Shared(GameObject.Find("tubokawa2")).shader.name);

		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Non");
		Engine.Step();
		// Ending the scene puts the profile back: threshold 0.8, soft knee 0.8, post exposure 0.
		Assert.Equal(0.8f, profile.bloom.settings.bloom.threshold);
		Assert.Equal(0.8f, profile.bloom.settings.bloom.softKnee);
		Assert.Equal(0f, profile.colorGrading.settings.basic.postExposure);
		Assert.Empty(errors.Where(e => !e.Contains("blady_ONOFF")));
	}

	// KagePos_* and kagePos_kbdm hold the shadows over their anchors, muki_Follow3 turns toward the active camera,
	// PTochiba stays over the player.
	[Fact]
	public void ShadowsAndBillboardsFollowTheirAnchors()
	{
		var errors = SoundTests.Errors();
		GameObject[] anchors = null;
		Scenes.Game("Scene_Mori", () =>
		{
			CameraTests.CameraRig();
			CameraTests.Cam("cam_Main", new Vector3(0, 1, -10), typeof(CamSwapMori));
			Floor("seman", new Vector3(0, 0, 0));
			// Anchor i starts at (3i, 2, 5), so the anchors lie 3 units apart along x.
			anchors = new[] { "NullpcKoshi", "NullgkKoshi", "NullhmKoshi", "NullksKoshi", "NullktKoshi", "kbdm" }
				.Select((n, i) => { GameObject a = Scenes.Obj(n, null); a.transform.position = new Vector3(i * 3, 2, 5); return a; }).ToArray();
			// KagePos_PC is given only an offset. Its expected place, (0, 2.1, 6), is the moved
			// NullpcKoshi plus that offset, so it finds the anchor itself.
			Scenes.Set(Scenes.Obj("kage_PC", null, typeof(KagePos_PC)).GetComponent<KagePos_PC>(), "offset", new Vector3(0, 0.1f, 0));
			Scenes.Set(Scenes.Obj("kage_gk", null, typeof(KagePos_gk)).GetComponent<KagePos_gk>(), "NullgkKoshi", anchors[1]);
			Scenes.Set(Scenes.Obj("kage_hm", null, typeof(KagePos_hm)).GetComponent<KagePos_hm>(), "NullhmKoshi", anchors[2]);
			Scenes.Set(Scenes.Obj("kage_ks", null, typeof(KagePos_ks)).GetComponent<KagePos_ks>(), "NullksKoshi", anchors[3]);
			Scenes.Set(Scenes.Obj("kage_kt", null, typeof(KagePos_kt)).GetComponent<KagePos_kt>(), "NullktKoshi", anchors[4]);
			Scenes.Set(Scenes.Obj("kage_kbdm", null, typeof(kagePos_kbdm)).GetComponent<kagePos_kbdm>(), "kbdm", anchors[5]);
			Scenes.Obj("muki", null, typeof(muki_Follow3)).transform.position = new Vector3(0, 1, 0);
			Scenes.Obj("PT_ochiba", null, typeof(PTochiba));
		});
		Engine.Step();
		StandOn(new Vector3(0, 1, 0));
		// The anchors move after set-up and only one frame runs, so the shadows must follow within
		// that frame.
		foreach (GameObject a in anchors) a.transform.position += new Vector3(0, 0, 1);
		Engine.Step();

		Assert.Equal(new Vector3(0, 2.1f, 6), GameObject.Find("kage_PC").transform.position);
		// The gk, hm and kbdm shadows sit 1.5 above their anchors, ks 1.4 and kt 1.0; for example
		// gk is at (3, 2 + 1.5, 5 + 1).
		Assert.Equal(new Vector3(3, 3.5f, 6), GameObject.Find("kage_gk").transform.position);
		Assert.Equal(new Vector3(6, 3.5f, 6), GameObject.Find("kage_hm").transform.position);
		Assert.Equal(new Vector3(9, 3.4f, 6), GameObject.Find("kage_ks").transform.position);
		Assert.Equal(new Vector3(12, 3, 6), GameObject.Find("kage_kt").transform.position);
		Assert.Equal(new Vector3(15, 3.5f, 6), GameObject.Find("kage_kbdm").transform.position);
		// muki is at (0, 1, 0) and the camera at (0, 1, -10), so facing the camera means a yaw of
		// 180.
		Assert.Equal(180f, GameObject.Find("muki").transform.eulerAngles.y, 1);
		// PT_ochiba stays 10 units straight above the player.
		Assert.Equal(GameObject.Find("PC").transform.position + new Vector3(0, 10, 0), GameObject.Find("PT_ochiba").transform.position);
		Assert.Empty(errors);
	}

	// UV scrolls and sprite sheets step while no message shows and hold while one does: expAnim, EFkemuri, EFshibuki,
	// mzBombUV (which also freezes its animator), BossColUVMot, gifAnimLike and EFhamon's ripples.
	[Fact]
	public void UvScrollsAndSpriteSheetsStepAndHoldDuringMessages()
	{
		var errors = SoundTests.Errors();
		Texture[] frames = { new Texture2D(), new Texture2D() };
		Scenes.Game("Scene_Dou", () =>
		{
			Scenes.Obj("exp", null, typeof(MeshRenderer), typeof(expAnim));
			Scenes.Obj("bossCol", null, typeof(MeshRenderer), typeof(BossColUVMot));
			GameObject gif = Scenes.Obj("gif", null, typeof(MeshRenderer), typeof(gifAnimLike));
			gif.transform.position = new Vector3(-91.49f, 0, 0);
			Scenes.Set(gif.GetComponent<gifAnimLike>(), "textures", frames);
			// Frames change every 0.2 s, so after 0.3 s one change has happened and frames[1] is
			// showing.
			Scenes.Set(gif.GetComponent<gifAnimLike>(), "changeFrameSecond", 0.2f);
			GameObject mz = Scenes.Obj("mz", null, typeof(Animator));
			// mz_bomb is a child of mz, and mz's Animator is the one whose speed drops to 0 while
			// a message shows.
			Scenes.Obj("mz_bomb", mz.transform, typeof(MeshRenderer), typeof(mzBombUV));
			// The x position of this object is the scroll rate: after 0.3 s the bomb offset is
			// expected to be 0.002 × 1000 × Time.deltaTime.
			Scenes.Obj("mz_bomb_uvMot", null).transform.position = new Vector3(0.002f, 0, 0);
			GameObject hamon = Scenes.Obj("ef_hamon", null, typeof(EFhamon));
			foreach (string r in new[] { "ef_hamon1", "ef_hamon2" })
			{
				GameObject ring = Scenes.Obj(r, hamon.transform, typeof(MeshRenderer), typeof(Animation));
				ring.GetComponent<Animation>().clip = new AnimationClip();
				ring.transform.localScale = Vector3.one * 0.4f;
			}
			// A single prefab serves as the template for every smoke and splash clone.
			GameObject sheet = Engine.MakePrefab(new GameObject("ef_sheet", typeof(MeshRenderer)));
			// kemuriMaker is found, not created, so the scene set-up must already include it.
			Scenes.Set(GameObject.Find("kemuriMaker").GetComponent<EFkemuri>(), "ef_kemuri_prfb", sheet);
			EFshibuki shibuki = Scenes.Obj("shibukiMaker", null, typeof(EFshibuki)).GetComponent<EFshibuki>();
			Scenes.Set(shibuki, "ef_shibuki1_prfb", sheet);
			Scenes.Set(shibuki, "ef_shibuki2_prfb", sheet);
		});
		Engine.Step();
		Renderer exp = GameObject.Find("exp").GetComponent<Renderer>();
		Renderer bomb = GameObject.Find("mz_bomb").GetComponent<Renderer>();
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().cloneKemuri("kemuri1", new Vector3(1, 2, 3), 2f);
		GameObject.Find("shibukiMaker").GetComponent<EFshibuki>().cloneShibuki1("shibuki1", Vector3.zero, 1f);
		Renderer kemuri = GameObject.Find("kemuri1").GetComponent<Renderer>();
		Assert.True(kemuri.enabled);
		// A smoke made with size 2 gets a local scale of (2, 2, 2).
		Assert.Equal(new Vector3(2, 2, 2), kemuri.transform.localScale);

		Engine.RunSeconds(0.3f);
		Assert.True(exp.material.mainTextureOffset.x > 0.25f);
		Assert.True(kemuri.material.mainTextureOffset.x > 0);
		// BossColUVMot's offset is -0.05 times the total clock, not a sum of steps, so the check
		// uses Time.time.
		Assert.Equal(-0.05f * Time.time, GameObject.Find("bossCol").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
		Assert.Equal(0.002f * 1000 * Time.deltaTime, bomb.material.mainTextureOffset.x, 4);
		Assert.Equal(1f, GameObject.Find("mz").GetComponent<Animator>().speed);
		Assert.Same(frames[1], GameObject.Find("gif").GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(0.6f, Shared(GameObject.Find("ef_hamon1")).color.a, 3);
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f), Shared(GameObject.Find("ef_hamon1")).GetColor("_EmissionColor"));

		// A second smoke and splash while the first still play: each plays out and goes.
		GameObject.Find("kemuriMaker").GetComponent<EFkemuri>().cloneKemuri("kemuri2", Vector3.zero, 1f);
		GameObject.Find("shibukiMaker").GetComponent<EFshibuki>().cloneShibuki1("shibuki2", Vector3.zero, 1f);
		// Any non-empty message text counts as a message showing; the offsets are stored so the
		// test can show they do not move during it.
		GameObject.Find("message").GetComponent<Text>().text = "…";
		float expX = exp.material.mainTextureOffset.x, kemuriX = kemuri.material.mainTextureOffset.x;
		Engine.RunSeconds(0.3f);
		Assert.Equal(expX, exp.material.mainTextureOffset.x);
		Assert.Equal(kemuriX, kemuri.material.mainTextureOffset.x);
		Assert.Equal(0f, GameObject.Find("mz").GetComponent<Animator>().speed);

		GameObject.Find("message").GetComponent<Text>().text = "";
		// Two seconds lets both pairs end, including the second pair started while the first still
		// played.
		Engine.RunSeconds(2f);
		foreach (string clone in new[] { "kemuri1", "shibuki1", "kemuri2", "shibuki2" }) Assert.Null(GameObject.Find(clone));

		// The ring material is kept before the load because its object will be gone afterwards.
		Material ring = Shared(GameObject.Find("ef_hamon1"));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Non");
		Engine.Step();
		// Ending the scene sets both scroll offsets back to zero and the ring's emission back to
		// black.
		Assert.Equal(Vector2.zero, exp.material.mainTextureOffset);
		Assert.Equal(Vector2.zero, bomb.material.mainTextureOffset);
		Assert.Equal(new Color(0, 0, 0), ring.GetColor("_EmissionColor"));
		Assert.Empty(errors);
	}

	// PTpara / PTparaL place their particles and remove them after 1.9 s; szkReset restarts the drips; sk_PTautoD
	// goes once its particles die; handon_Flash pulses its emission; a rolling rock hitting ishiCollide / ishiCollde2
	// makes its smoke or splash, its sound and a shake, and the sound stops in an event.
	[Fact]
	public void ParticlesAndRockHitsPlaceThemselvesAndEnd()
	{
		var errors = SoundTests.Errors();
		SetPropaty rock = null;
		Scenes.Game("Scene_Mori", () =>
		{
			CameraTests.CameraRig();
			Scenes.Obj("Para_oya1", null, typeof(PTpara));
			Scenes.Obj("PT_ParaL1", null, typeof(PTparaL));
			Scenes.Obj("sizuku", null, typeof(ParticleSystem), typeof(szkReset));
			Scenes.Obj("sk", null, typeof(skControl)).GetComponent<skControl>().enabled = false;
			// The particles are playing, so sk_PTautoD keeps the object until they stop.
			Scenes.Obj("sk_PT", null, typeof(ParticleSystem), typeof(sk_PTautoD)).GetComponent<ParticleSystem>().Play();
			Scenes.Obj("handon", null, typeof(MeshRenderer), typeof(handon_Flash));
			GameObject sheet = Engine.MakePrefab(new GameObject("ef_sheet", typeof(MeshRenderer)));
			foreach (string hit in new[] { "ishi_hit", "ishi_hit2" })
			{
				GameObject h = hit == "ishi_hit" ? Scenes.Obj(hit, null, typeof(AudioSource), typeof(ishiCollide)) : Scenes.Obj(hit, null, typeof(AudioSource), typeof(ishiCollde2));
				// The 5 s clip is still playing during the checks, so when it stops later that
				// comes from EVcamfrag and not from the clip ending.
				h.GetComponent<AudioSource>().clip = new AudioClip { length = 5f };
				// The hit point (5, 0, 5) is what camShake is expected to receive as ShakePos.
				h.transform.position = new Vector3(5, 0, 5);
			}
			Scenes.Set(GameObject.Find("ishi_hit").GetComponent<ishiCollide>(), "ishiKemuri_prfb", sheet);
			Scenes.Set(GameObject.Find("ishi_hit2").GetComponent<ishiCollde2>(), "ef_shibuki_prfb", sheet);
			rock = Scenes.Prop("iwa", null, "obj", "iwa");
			Scenes.Set(rock, "Bun1", "巨大な岩が転がっている。");
		});
		Engine.Step();
		Vector3 pc = GameObject.Find("PC").transform.position;
		Assert.Equal(pc, GameObject.Find("Para_oya1").transform.position);
		float yaw = GameObject.Find("Para_oya1").transform.eulerAngles.y;
		// Para_oya1 stands on the player with a yaw somewhere in [0, 180).
		Assert.True(yaw >= 0 && yaw < 180);
		// PT_ParaL1 is placed at one of five fixed points.
		Assert.Contains(GameObject.Find("PT_ParaL1").transform.position, new[] { new Vector3(8.92f, -5.49f, 20f), new Vector3(11.4f, -6.81f, 24f),
			new Vector3(8.78f, -5.76f, 29.4f), new Vector3(4.91f, -5.47f, 18.58f), new Vector3(2.44f, -4.64f, 22.73f) });

		ParticleSystem drips = GameObject.Find("sizuku").GetComponent<ParticleSystem>();
		drips.GetComponent<szkReset>().shizuku_Reset();
		Assert.True(drips.isPlaying);

		Material handon = Shared(GameObject.Find("handon"));
		float r0 = handon.GetColor("_EmissionColor").r;
		Engine.Run(3);
		Assert.NotEqual(r0, handon.GetColor("_EmissionColor").r);
		// Over three frames the red of the emission changes while green stays at 0.1.
		Assert.Equal(0.1f, handon.GetColor("_EmissionColor").g);

		Assert.NotNull(GameObject.Find("sk_PT"));
		GameObject.Find("sk_PT").GetComponent<ParticleSystem>().Stop();
		Engine.Step();
		// One frame after its particles stop, sk_PT has destroyed itself.
		Assert.Null(GameObject.Find("sk_PT"));

		// Sending OnTriggerEnter with the rock's collider stands in for the rock rolling into the
		// trigger.
		GameObject.Find("ishi_hit").SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
		GameObject.Find("ishi_hit2").SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("ishi_hit_Kemuri"));
		// The smoke clone is scaled to 10 on each axis.
		Assert.Equal(new Vector3(10, 10, 10), GameObject.Find("ishi_hit_Kemuri").transform.localScale);
		Assert.NotNull(GameObject.Find("ishi_hit2_Shibuki"));
		Assert.True(GameObject.Find("ishi_hit").GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("camShake_temp").GetComponentInChildren<Animator>().IsTriggerSet("goShake"));
		Assert.Equal(new Vector3(5, 0, 5), GameObject.Find("camShake_temp").GetComponent<camShake>().ShakePos);
		// A second hit while the first smoke and splash still play: none of them is left behind.
		Engine.RunSeconds(0.2f);
		// The second hit comes 0.2 s after the first, while the first smoke and splash are still
		// playing.
		GameObject.Find("ishi_hit").SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
		GameObject.Find("ishi_hit2").SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());

		Engine.RunSeconds(2f);
		Assert.Null(GameObject.Find("ishi_hit_Kemuri"));
		Assert.Null(GameObject.Find("ishi_hit2_Shibuki"));
		// By now more than 1.9 s have passed, so both particle holders are gone.
		Assert.Null(GameObject.Find("Para_oya1"));
		Assert.Null(GameObject.Find("PT_ParaL1"));
		// An EVcamfrag of 1000 stops both hit sounds on the next frame.
		Global.EVcamfrag = 1000;
		Engine.Step();
		Assert.False(GameObject.Find("ishi_hit").GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.Find("ishi_hit2").GetComponent<AudioSource>().isPlaying);

		Object.Destroy(GameObject.Find("handon"));
		Engine.Step();
		// Destroying handon puts its emission back to (0.2, 0.1, 0).
		Assert.Equal(new Color(0.2f, 0.1f, 0), handon.GetColor("_EmissionColor"));
		Assert.Empty(errors);
	}

	/// <summary>A character body: child renderers under it, and the hair at the path the reset looks up.</summary>
	static GameObject Body(string name, System.Type reset, string hairPath, params string[] hairs)
	{
		GameObject body = Scenes.Obj(name, null, reset);
		// The part names carry the body name, so they stay unique as keys in the test's
		// dictionary.
		for (int i = 0; i < 5; i++) Scenes.Obj(name + "_part" + i, body.transform, typeof(SkinnedMeshRenderer));
		if (hairPath != null)
		{
			Transform t = body.transform;
			// Each segment of the path is found or created under the last, building the chain the
			// reset script looks up.
			foreach (string part in hairPath.Split('/')) t = t.Find(part) ?? Scenes.Obj(part, t).transform;
			foreach (string hair in hairs) Scenes.Obj(hair, t, typeof(SkinnedMeshRenderer));
		}
		foreach (Renderer r in body.GetComponentsInChildren<Renderer>())
		{
			// Every material is painted red, so a reset shows as a change from red.
			r.sharedMaterial.SetColor("_Color", Color.red);
			r.sharedMaterial.SetColor("_BaseColor", Color.red);
		}
		return body;
	}

	// The *_MatReset scripts, MTmaterial and iconBrend put the shared materials back when their object goes;
	// SemanSetUp tints the seman floor by what the player stands on and leaves it white.
	[Fact]
	public void MaterialResetsPutSharedMaterialsBackOnDestroy()
	{
		var errors = SoundTests.Errors();
		GameObject[] bodies = null;
		Scenes.Game("Scene_Mori", () =>
		{
			// The flag is added before any object starts, as in the post-processing test.
			Global.joutaiList.Add("soutaiIDOU");
			CameraTests.CameraRig();
			CameraTests.Cam("cam_Main", new Vector3(0, 5, -10), typeof(CamSwapMori));
			bodies = new[]
			{
				Body("gl", typeof(gl_MatReset), "girl/koshi/mune/atama", "Girl_kimono_hair"),
				Body("jc", typeof(jc_MatReset), "jocyu/koshi/mune/atama", "Wm_kimono_hair1", "Wm_kimono_hair2"),
				Body("ke", typeof(ke_MatReset), null), Body("mn", typeof(mn_MatReset), null),
				Body("ro", typeof(ro_MatReset), null), Body("hsg", typeof(hsg_MatReset), null), Body("MT", typeof(MTmaterial), null),
			};
			Scenes.Obj("icon_brend", null, typeof(MeshRenderer), typeof(iconBrend));
			Floor("doman", new Vector3(0, 0, 0));
			// seman is placed 40 units away so its collider does not overlap doman's.
			Floor("seman", new Vector3(40, 0, 0)).AddComponent<MeshRenderer>().gameObject.AddComponent<SemanSetUp>();
		});
		Engine.Step();
		Material seman = Shared(GameObject.Find("seman"));
		Material icon = Shared(GameObject.Find("icon_brend"));
		// iconBrend has set its emission to 0.6 grey by the first frame.
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f), icon.GetColor("_EmissionColor"));
		StandOn(new Vector3(40, 1, 0));
		// Standing on seman tints it (0.5, 0.5, 0.5, 0.5).
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), seman.GetColor("_Color"));
		StandOn(new Vector3(0, 1, 0));
		// Standing on doman tints seman (0.8, 0.8, 0.8, 1).
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), seman.GetColor("_Color"));
		// The icon is painted red so its reset to white can be seen.
		icon.SetColor("_Color", Color.red);

		// The materials are collected before the load, because the renderers are destroyed with
		// the scene.
		var parts = bodies.SelectMany(b => b.GetComponentsInChildren<Renderer>()).ToDictionary(r => r.name, r => r.sharedMaterial);
		Material Part(string name) { return parts[name]; }
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Non");
		Engine.Step();
		Color grey = new Color(0.59f, 0.59f, 0.59f, 1), baseGrey = new Color(0.863f, 0.863f, 0.863f, 1);
		// These parts must get grey for _Color and the lighter grey for _BaseColor.
		foreach (string p in new[] { "gl_part1", "gl_part4", "jc_part1", "jc_part4", "mn_part1", "mn_part2", "ro_part2", "Girl_kimono_hair", "Wm_kimono_hair2" })
		{
			Assert.Equal(grey, Part(p).GetColor("_Color"));
			Assert.Equal(baseGrey, Part(p).GetColor("_BaseColor"));
		}
		// ke_part1 and hsg_part0 are checked only for _Color.
		Assert.Equal(grey, Part("ke_part1").GetColor("_Color"));
		Assert.Equal(grey, Part("hsg_part0").GetColor("_Color"));
		Assert.Equal(Color.white, Part("MT_part2").GetColor("_Color"));
		// gl_part0 is left red, so the reset covers only some of a body's parts.
		Assert.Equal(Color.red, Part("gl_part0").GetColor("_Color"));
		Assert.Equal(Color.white, icon.GetColor("_Color"));
		// After the scene ends, seman is left white whatever tint it had.
		Assert.Equal(Color.white, seman.GetColor("_Color"));
		Assert.Empty(errors);
	}
}
