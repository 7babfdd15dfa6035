using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

/// <summary>Each scene's cameras switch by the floor under the player, its position and the event state;
/// the follow camera; the shake.</summary>
public class CameraTests
{
	/// <summary>The post-processing profile asset the scene cameras share.</summary>
	public static PostProcessingProfile Profile;

	/// <summary>A scene camera as the scene file holds it: camera, listener, pixel filter, post-processing and its switcher.</summary>
	public static GameObject Cam(string name, Vector3 position, params Type[] scripts)
	{
		var go = Scenes.Obj(name, null, new[] { typeof(Camera), typeof(AudioListener), typeof(Pixelate), typeof(PostProcessingBehaviour) }.Concat(scripts).ToArray());
		go.transform.position = position;
		go.GetComponent<PostProcessingBehaviour>().profile = Profile;
		return go;
	}

	/// <summary>What every camera switcher looks up: the look-at point, the shake rig, the legacy camera animation,
	/// the cinema-scope panel and its two film bars.</summary>
	public static void CameraRig()
	{
		Profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
		Scenes.Obj("chushiten", null);
		GameObject shake = Scenes.Obj("camShake_temp", null, typeof(camShake));
		Scenes.Obj("shakeAnim", shake.transform, typeof(Animator));
		Scenes.Obj("camTempLegacy", null, typeof(Animation));
		Scenes.Obj("shinescoPanel", null, typeof(RawImage));
		Scenes.Obj("filmLine_L", null).transform.position = new Vector3(-5, -3.21f, 0);
		Scenes.Obj("filmLine_R", null).transform.position = new Vector3(5, -3.21f, 0);
	}

	static GameObject Floor(string name, Vector3 center)
	{
		GameObject f = Scenes.Prop(name, null, "yuka", name).gameObject;
		f.GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		f.transform.position = center;
		return f;
	}

	static bool On(string camera) { GameObject c = GameObject.Find(camera); return c.GetComponent<Camera>().enabled && (c.GetComponent<AudioListener>()?.enabled ?? true); }
	static GameObject Now() { return GameObject.Find("Global_Null").GetComponent<NowCam>().NowCamera; }

	static void StandOn(Vector3 p) { GameObject.Find("PC").transform.position = p; Engine.Run(2); }

	// CamSwapMori: the camera named after the floor wins (and pans), listed floors lend a camera, unlisted floors keep
	// the camera NowCam names; event 1000 hands over to EVcam01 and raises the film bars until the event ends.
	[Fact]
	public void ForestCamerasSwitchByFloorAndHandOverToTheEventCamera()
	{
		Scenes.Game("Scene_Mori", () =>
		{
			CameraRig();
			foreach (string c in new[] { "cam_Main", "cam_Mori_yuka01", "EVcam01", "cam_syukan" }) Cam(c, new Vector3(0, 5, -10), typeof(CamSwapMori));
			Floor("Mori_yuka01", new Vector3(20, 0, 0));
			Floor("Mori_yuka02", new Vector3(60, 0, 0));
			Floor("kabe_nagare", new Vector3(100, 0, 0));
		});
		var errors = SoundTests.Errors();
		Engine.Step();
		GlobalSet global = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

		StandOn(new Vector3(20, 1, 0));
		Assert.True(On("cam_Mori_yuka01"));
		Assert.False(On("cam_Main") || On("EVcam01") || On("cam_syukan"));
		Assert.Same(GameObject.Find("cam_Mori_yuka01"), Now());
		Assert.Equal(18.19f, GameObject.Find("cam_Mori_yuka01").transform.position.x, 3);

		StandOn(new Vector3(60, 1, 0));
		Assert.True(On("cam_Main"));
		Assert.False(On("cam_Mori_yuka01"));
		StandOn(new Vector3(100, 1, 0));
		Assert.True(On("cam_Main"));
		Assert.False(On("cam_Mori_yuka01"));

		global.EVcamfrag = 1000;
		global.NowPlayRT = 13;
		Engine.RunSeconds(1f);
		Assert.True(On("EVcam01"));
		Assert.False(On("cam_Main"));
		Assert.Same(GameObject.Find("EVcam01"), Now());
		Assert.True(GameObject.Find("shinescoPanel").GetComponent<RawImage>().enabled);
		Assert.True(GameObject.Find("filmLine_L").transform.position.y > -3.1f);

		global.EVcamfrag = 0;
		global.NowPlayRT = 0;
		StandOn(new Vector3(20, 1, 0));
		Assert.True(On("cam_Mori_yuka01"));
		Assert.False(On("EVcam01"));
		Assert.False(GameObject.Find("shinescoPanel").GetComponent<RawImage>().enabled);
		Assert.Equal(-3.21f, GameObject.Find("filmLine_L").transform.position.y);
		Assert.Empty(errors);
	}

	// CamSwapOut picks among cameras on one floor by the player's distance to the doors and by the boss model being
	// out; CamSwapSC takes over for events 40-42 while every CamSwapOut camera stays off.
	[Fact]
	public void OutsideCamerasSwitchByDoorDistanceBossAndClockEvent()
	{
		GameObject uoModel = null;
		Scenes.Game("Scene", () =>
		{
			CameraRig();
			foreach (string c in new[] { "cam_Main", "cam_1F", "BossCam01" }) Cam(c, new Vector3(0, 5, -10), typeof(CamSwapOut));
			Scenes.Obj("cam_clock", null, typeof(Camera), typeof(CamSwapSC));
			Scenes.Obj("door_1F", null).transform.position = new Vector3(0, 1, 5);
			Scenes.Obj("door_hnrS", null).transform.position = new Vector3(50, 1, 5);
			Scenes.Obj("door_hnrW", null).transform.position = new Vector3(-50, 1, 5);
			Transform uo = Scenes.Obj("uo", null).transform;
			Scenes.Obj("uo_root", uo);
			uoModel = Scenes.Obj("uo_model", uo);
			uoModel.SetActive(false);
			GameObject yard = Floor("yuka00", new Vector3(0, 0, 0));
			yard.GetComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		});
		var errors = SoundTests.Errors();
		Engine.Step();
		GlobalSet global = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

		StandOn(new Vector3(10, 1, 0));
		Assert.True(On("cam_Main"));
		Assert.False(On("cam_1F") || On("BossCam01") || On("cam_clock"));

		StandOn(new Vector3(0, 1, 4));
		Assert.True(On("cam_1F"));
		Assert.False(On("cam_Main"));
		Assert.Equal(3.5f, GameObject.Find("cam_1F").transform.position.z, 2);

		uoModel.SetActive(true);
		StandOn(new Vector3(10, 1, 0));
		Assert.True(On("BossCam01"));
		Assert.False(On("cam_Main") || On("cam_1F"));

		global.EVcamfrag = 40;
		Engine.Run(2);
		Assert.True(On("cam_clock"));
		Assert.False(GameObject.Find("BossCam01").GetComponent<Camera>().enabled);
		Assert.Same(GameObject.Find("cam_clock"), Now());
		global.EVcamfrag = 0;
		Engine.Run(2);
		Assert.False(On("cam_clock"));
		Assert.Empty(errors);
	}

	// FollowCam eases toward its target; a wall touching col_Cam (CamCol) slides it sideways until the player walks on;
	// FollowCamReset (sent by basyoIdou) snaps it back over the target.
	[Fact]
	public void FollowCameraEasesToTargetAndSlidesOffWalls()
	{
		GameObject rig = null, wall = null;
		Scenes.Game("Scene_Mori", () =>
		{
			rig = Scenes.Obj("Cam_oya", null, typeof(FollowCam));
			rig.transform.position = new Vector3(0, 6, -12);
			GameObject col = Scenes.Obj("col_Cam", rig.transform, typeof(SphereCollider), typeof(CamCol));
			Scenes.Obj("cam_L", col.transform).transform.localPosition = new Vector3(-1, 0, 0);
			Scenes.Obj("cam_R", col.transform).transform.localPosition = new Vector3(1, 0, 0);
			Scenes.Obj("FollowTarget", null).transform.position = new Vector3(0, 3, -6);
			Scenes.Obj("FollowTarget2", null).transform.position = new Vector3(0, 4, -5);
			Scenes.Obj("FollowTarget3", null).transform.position = new Vector3(0, 3, -7);
			wall = Scenes.Obj("kabe_cam01", null, typeof(BoxCollider));
			wall.tag = "kabe_cam";
		});
		Engine.Step();
		GameObject.Find("PC").transform.position = new Vector3(0, 0, 0);
		CamCol camCol = rig.GetComponentInChildren<CamCol>();

		Engine.RunSeconds(1f);
		float dist = Vector3.Distance(rig.transform.position, new Vector3(0, 3, -6));
		Assert.True(dist < 3f && dist > 0.01f);

		var hit = new Collision { collider = wall.GetComponent<BoxCollider>(), contacts = new[] { new ContactPoint { point = rig.transform.position + new Vector3(1.2f, 0, 0) } } };
		camCol.gameObject.SendMessage("OnCollisionEnter", hit);
		camCol.gameObject.SendMessage("OnCollisionStay", hit);
		Assert.Equal(1, camCol.camLRfrag);
		Assert.True(camCol.CamColFrag);
		float x = rig.transform.position.x;
		Engine.RunSeconds(0.5f);
		Assert.True(rig.transform.position.x < x);

		camCol.gameObject.SendMessage("OnCollisionExit", hit);
		Assert.False(camCol.CamColFrag);
		rig.transform.position = new Vector3(0, 6, -12);
		Rewired.ReInput.players.GetPlayer(0).SetAxis("Vertical", 1);
		Engine.Step();
		Assert.Equal(0, camCol.camLRfrag);
		Rewired.ReInput.players.GetPlayer(0).SetAxis("Vertical", 0);

		rig.SendMessage("FollowCamReset");
		Assert.Equal(new Vector3(0, 3.2f, -6), rig.transform.position);
	}

	// camShake: a single shake fires the animator's trigger, a long shake holds nowShake until camShake_OFF.
	[Fact]
	public void CameraShakeFiresOnceOrHoldsUntilStopped()
	{
		Engine.Reset();
		GameObject rig = null;
		Engine.BuildScene(() => { rig = Scenes.Obj("camShake_temp", null, typeof(camShake)); Scenes.Obj("shakeAnim", rig.transform, typeof(Animator)); });
		Engine.Step();
		camShake shake = rig.GetComponent<camShake>();
		Animator anim = rig.GetComponentInChildren<Animator>();

		shake.camShake_ON(new Vector3(1, 2, 3), 1);
		Assert.True(anim.IsTriggerSet("goShake"));
		Assert.Equal(new Vector3(1, 2, 3), shake.ShakePos);
		shake.camShake_ON(Vector3.zero, 2);
		Assert.Equal(2, anim.GetInteger("nowShake"));
		shake.camShake_OFF();
		Assert.Equal(0, anim.GetInteger("nowShake"));
	}
}
