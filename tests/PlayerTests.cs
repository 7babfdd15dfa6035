using System;
using System.Collections.Generic;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The player's body in the forest (PCmove, PCmotion, PCcollide, Param, syukan, bukiChange, wheelChange).</summary>
public class PlayerTests : IDisposable
{
	readonly List<string> log = new List<string>();
	readonly Application.LogCallback onLog;
	public PlayerTests()
	{
		onLog = (m, t, ty) => { if (ty == LogType.Exception) log.Add(m + " " + t); };
		Application.logMessageReceived += onLog;
	}
	public void Dispose() { Application.logMessageReceived -= onLog; }

	static Player Pad => ReInput.players.GetPlayer(0);
	static GameObject PC => GameObject.Find("PC");
	static GlobalSet Global => GameObject.Find("Global_Null").GetComponent<GlobalSet>();
	static AudioSource Steps => PC.transform.GetChild(8).GetComponent<AudioSource>();

	/// <summary>A floor box with its SetPropaty (category, material), a little below the player's feet, where the ray
	/// down finds it.</summary>
	static void Floor(string name, string category, string zaishitu, Vector3 center, Vector3 size)
	{
		SetPropaty p = Scenes.Prop(name, null, category, name);
		Scenes.Set(p, "Zaishitu", zaishitu);
		p.transform.position = center;
		p.transform.localScale = size;
	}

	/// <summary>Scene_Mori with the player and the scene's own objects; runs until the player has started.</summary>
	static void Mori(Action sceneObjects)
	{
		Scenes.Game("Scene_Mori", sceneObjects);
		Engine.Run(3);
		// The Inspector's clips, named as their fields.
		foreach (MonoBehaviour b in PC.GetComponents<MonoBehaviour>())
			foreach (var f in b.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
				f.SetValue(b, new AudioClip { name = f.Name });
	}

	/// <summary>What the Animator controller shows for the current nowKey: the test plays that state.</summary>
	static void Plays(string state) { PC.GetComponent<Animator>().Play(state); }
	static int NowKey => PC.GetComponent<Animator>().GetInteger("nowKey");

	// Tank controls walk, run, back and turn; the footstep clip follows the state and the floor under the
	// player (Physics.Raycast + SetPropaty); walking off onto "tani" falls into game over.
	[Fact]
	public void WalkRunBackTurnWithFootstepsByFloorAndDeadlyFall()
	{
		Mori(() =>
		{
			Floor("Mori_yuka02", "yuka", "ishi", new Vector3(0, -1.5f, -2.25f), new Vector3(20, 1, 9.5f)); // z -7..2.5, stone
			Floor("Mori_yuka03", "yuka", "ita", new Vector3(0, -1.5f, 4.25f), new Vector3(20, 1, 3.5f));   // z 2.5..6, boards
			Floor("tani", "map", "nashi", new Vector3(0, -31, 21), new Vector3(20, 2, 30));                // z 6..36, the valley far below
		});
		PCmove move = PC.GetComponent<PCmove>();
		float ground = PC.transform.position.y;

		Pad.SetAxis("Vertical", 1);
		Engine.Step();
		Assert.Equal(1, NowKey);
		Plays("walk");
		Engine.RunSeconds(0.5f);
		Assert.InRange(PC.transform.position.z, 0.9f, 1.1f);                 // 2 m/s forward
		Assert.Equal("Mori_yuka02", move.bokoName);
		Assert.Equal("SE_ishiWalk", Steps.clip.name);
		Assert.True(Steps.isPlaying && Steps.loop);

		Pad.Press("Run/Turn");
		Engine.Step();
		Assert.Equal(5, NowKey);
		Plays("Run");
		Engine.RunSeconds(0.25f);
		Assert.Equal("SE_ishiRun", Steps.clip.name);                        // same floor, new state
		Engine.RunSeconds(0.4f);
		Assert.Equal("Mori_yuka03", move.bokoName);
		Assert.Equal("SE_itaRun", Steps.clip.name);                         // same state, new floor
		Pad.Release("Run/Turn");
		Engine.Step();

		Pad.SetAxis("Vertical", -1);
		Engine.Step();
		Assert.Equal(2, NowKey);
		Plays("walk_B");
		float z = PC.transform.position.z;
		Engine.RunSeconds(0.5f);
		Assert.InRange(z - PC.transform.position.z, 0.65f, 0.85f);          // 1.5 m/s backward
		Assert.Equal("SE_itaWalk", Steps.clip.name);
		Assert.Equal(ground, PC.transform.position.y);                     // the ground holds the player

		Pad.SetAxis("Vertical", 0);
		Pad.SetAxis("Horizontal", 1);
		Engine.Run(2);                                               // (the release of back sets 0 in its frame)
		Assert.Equal(4, NowKey);
		float yaw = PC.transform.eulerAngles.y;
		Engine.RunSeconds(0.5f);
		Assert.InRange(PC.transform.eulerAngles.y - yaw, 45f, 55f);         // 100°/s
		Pad.SetAxis("Horizontal", 0);
		PC.transform.eulerAngles = Vector3.zero;

		// Forward off the boards: the valley is the first thing below, and the controller leaves the ground.
		Pad.SetAxis("Vertical", 1);
		for (int i = 0; i < 120 && move.bokoName != "tani"; i++) Engine.Step();
		Assert.Equal("tani", move.bokoName);
		Pad.SetAxis("Vertical", 0);
		PC.GetComponent<CharacterController>().isGrounded = false;
		Engine.RunSeconds(2.5f);
		Assert.True(PC.GetComponent<Animator>().IsTriggerSet("goFall"));
		Assert.Contains(PC.GetComponent<AudioSource>().oneShots, c => c.name == "SE_sakebi");
		Assert.Equal(1, Global.EVcamfrag);
		Engine.RunSeconds(1.1f);
		Assert.Equal(200, Global.EVcamfrag);
		Assert.True(GameObject.Find("GameOverPanel").GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("GUI").transform.GetChild(74).gameObject.activeSelf);
		Assert.Empty(log);
	}

	// Standing still past the idle time (10-16 s) fidgets once; releasing Run/Turn while pulling back turns 180°.
	[Fact]
	public void IdleFidgetAfterIdleTimeAndQuickTurn()
	{
		Mori(() => Floor("Mori_yuka02", "yuka", "ishi", new Vector3(0, -1.5f, 0), new Vector3(20, 1, 20)));
		Animator animator = PC.GetComponent<Animator>();
		Engine.RunSeconds(9.5f);
		Assert.False(animator.IsTriggerSet("goMachi"));
		Engine.RunSeconds(7f);
		Assert.True(animator.IsTriggerSet("goMachi"));
		// In the fidget state the next timeout sets no new trigger.
		animator.ResetTrigger("goMachi");
		Plays("machi");
		Engine.RunSeconds(17f);
		Assert.False(animator.IsTriggerSet("goMachi"));

		Global.joutaiList.Add("Tutorial_Fix");      // after the forest tutorial
		Pad.Press("Run/Turn");
		Pad.SetAxis("Vertical", -1);
		Engine.Step();
		Assert.Equal(2, NowKey);
		Pad.Release("Run/Turn");
		Engine.Step();
		Assert.Equal(2, PC.GetComponent<PCmotion>().ATfrag);
		Engine.RunSeconds(0.45f);
		Assert.InRange(PC.transform.eulerAngles.y, 171f, 189f);
		Assert.Equal(0, PC.GetComponent<PCmotion>().ATfrag);
		Assert.Empty(log);
	}

	static string Selected => new[] { "bk_icon_NG", "bk_icon_MT", "bk_icon_KG" }.Single(n => GameObject.Find(n).transform.localPosition.x == 7.82f);
	static void Tap(string action) { Pad.Press(action); Engine.Step(); Pad.Release(action); Engine.Step(); }
	static float BarX(string bar) => GameObject.Find(bar).transform.localScale.x;

	// Attack with each weapon; the bomb costs the green bar and is refused below its threshold, the mirror
	// drains it while held; the weapon changes by its button, by a click on the HUD icon and by the wheel.
	[Fact]
	public void WeaponsSlashBombMirrorAndSwitching()
	{
		Mori(() => Floor("Mori_yuka02", "yuka", "ishi", new Vector3(0, -1.5f, 0), new Vector3(20, 1, 20)));
		PCmotion motion = PC.GetComponent<PCmotion>();
		Animator animator = PC.GetComponent<Animator>();
		GameObject slash = GameObject.Find("ef_slash");

		Tap("Attack");
		Assert.True(animator.IsTriggerSet("goAttackNG"));
		Assert.Equal(1, motion.ATfrag);
		Engine.Step();                                               // the slash shows at 0.033 s
		Assert.True(slash.GetComponent<Renderer>().enabled && slash.GetComponent<Collider>().enabled);
		Assert.Equal(PC.transform.position, slash.transform.position);
		Engine.RunSeconds(0.8f);
		Assert.False(slash.GetComponent<Renderer>().enabled);
		Assert.Equal(new Vector3(0, 100, 0), slash.transform.position);
		Assert.Equal(0, motion.ATfrag);

		Tap("changeWeapon");
		Assert.Equal("bk_icon_MT", Selected);
		Tap("Attack");
		Assert.True(animator.IsTriggerSet("goAttackMT"));
		Engine.RunSeconds(0.6f);                                     // the bomb goes off at 0.566 s
		Assert.Equal(75, Global.paramList[1]);
		Assert.Equal(0.75f, BarX("bar_green"), 3);
		Assert.NotNull(GameObject.Find("PT_MTattack"));
		Engine.RunSeconds(1.2f);
		Assert.Equal(new Vector3(0, 100, 0), GameObject.Find("ef_bomb").transform.position);
		Assert.Equal(0, motion.ATfrag);
		GameObject.Find("Global_Null").GetComponent<Param>().paraMove(1, -52, "bar_green");  // 23 left: not enough
		animator.ResetTrigger("goAttackMT");
		Tap("Attack");
		Assert.False(animator.IsTriggerSet("goAttackMT"));
		Assert.Equal(0, motion.ATfrag);
		Assert.Equal(23, Global.paramList[1]);

		// A click on the HUD icon of the weapon in hand (the mouse over it through the GUI camera, then CheckObject)
		// changes to the next, as the button does; the others wait off screen.
		Input.mousePosition = Scenes.OnScreen("bk_icon_MT");
		Engine.Step();
		Tap("CheckObject");
		Assert.Equal("bk_icon_KG", Selected);
		Input.mousePosition = Vector3.zero;

		Pad.Press("Attack");
		Engine.RunSeconds(0.4f);                                     // the mirror comes up at 0.366 s
		Assert.True(animator.IsTriggerSet("goAttackKG2"));
		Engine.RunSeconds(0.6f);
		Assert.InRange(Global.paramList[1], 9, 11);                  // 2 every 0.1 s from 0.376 s while held
		Pad.Release("Attack");
		Engine.Step();
		Assert.True(animator.IsTriggerSet("goAttackKG3"));
		int left = Global.paramList[1];
		Engine.RunSeconds(0.5f);
		Assert.Equal(left, Global.paramList[1]);
		Assert.Equal(new Vector3(0, 100, 0), GameObject.Find("ef_kagami").transform.position);
		Assert.Equal(0, motion.ATfrag);

		// The wheel: ticks up add until past 0.1, then one more switches (KG to MT); a tick in a frame where the check
		// from the last one still waits for its fixed step is not seen, as in the game.
		int ticks = 0;
		for (; ticks < 8 && Selected == "bk_icon_KG"; ticks++)
		{
			Input.SetAxis("Mouse ScrollWheel", 0.1f);
			Engine.Step();
			Input.SetAxis("Mouse ScrollWheel", 0);
			Engine.Run(3);
		}
		Assert.InRange(ticks, 3, 6);
		Assert.Equal("bk_icon_MT", Selected);
		Assert.Empty(log);
	}

	/// <summary>An enemy's weapon: a trigger collider whose SetPropaty category is "enemy".</summary>
	static Collider EnemyWeapon() { return Scenes.Prop("colat_gk", null, "enemy", "gk").GetComponent<Collider>(); }
	static Color BodyColor => PC.transform.GetChild(1).GetComponent<Renderer>().sharedMaterial.GetColor("_Color");

	// An enemy weapon in the player's trigger: guarding (holding back) raises the green bar; otherwise the
	// red bar drops with a flash and, once after the tutorial, the damage manual; at 0 the player dies and the
	// game-over screen comes in the player's language.
	[Fact]
	public void EnemyWeaponGuardDamageDeathAndGameOver()
	{
		Collider weapon = null;
		Mori(() => { Floor("Mori_yuka02", "yuka", "ishi", new Vector3(0, -1.5f, 0), new Vector3(20, 1, 20)); weapon = EnemyWeapon(); });
		weapon.transform.position = new Vector3(0, 1, 1);
		PCcollide collide = PC.GetComponent<PCcollide>();
		PCmotion motion = PC.GetComponent<PCmotion>();
		Animator animator = PC.GetComponent<Animator>();
		Param param = GameObject.Find("Global_Null").GetComponent<Param>();
		Global.joutaiList.Add("Tutorial_Fix");
		param.paraMove(1, -50, "bar_green");

		Pad.SetAxis("Vertical", -1);
		PC.SendMessage("OnTriggerStay", weapon);
		Assert.Equal(3, motion.ATfrag);
		Assert.Equal(63, Global.paramList[1]);
		Assert.Equal(0.63f, BarX("bar_green"), 3);
		Assert.Equal(100, Global.paramList[0]);
		Assert.True(animator.IsTriggerSet("mamotta"));
		Assert.False(PC.GetComponent<CharacterController>().enabled);
		Engine.RunSeconds(0.7f);
		Assert.Equal(4, motion.ATfrag);                              // the guard pose lets go at 0.666 s
		Assert.True(PC.GetComponent<CharacterController>().enabled);
		Pad.SetAxis("Vertical", 0);                                  // letting go of back ends the guard at once
		Engine.Step();
		Assert.Equal(0, motion.ATfrag);

		PC.SendMessage("OnTriggerStay", weapon);
		Assert.Equal(87, Global.paramList[0]);
		Assert.Equal(0.87f, BarX("bar_red"), 3);
		Assert.Equal(new Color(1f, 0.75f, 0.75f, 1f), BodyColor);
		Assert.True(animator.IsTriggerSet("kuratta"));
		Assert.Equal("SE_damage", PC.GetComponent<AudioSource>().clip.name);
		Assert.NotNull(GameObject.Find("PT_hitPC"));
		PC.SendMessage("OnTriggerStay", weapon);                     // still in the trigger: no second hit yet
		Assert.Equal(87, Global.paramList[0]);
		Engine.RunSeconds(1.2f);
		Assert.Equal(new Color(0.59f, 0.59f, 0.59f, 1f), BodyColor);
		Assert.Contains("DamageManual_Fix", Global.joutaiList);
		Assert.Equal("manual_damage", GameObject.Find("otherPanel").GetComponent<RawImage>().texture.name);
		Engine.RunSeconds(1f);
		GameObject.Find("Global_Null").GetComponent<CheckON>().ManualClose();   // the manual's Close button
		Assert.Equal(0, Global.EVcamfrag);

		Global.LangN = 1;
		collide.GameOver_Tex = new Sprite { name = "GameOver" };
		collide.GameOver_E_Tex = new Sprite { name = "GameOver_E" };
		param.paraMove(0, -74, "bar_red");                           // 13 left
		PC.SendMessage("OnTriggerStay", weapon);
		Assert.Equal(0, Global.paramList[0]);
		Assert.Equal(8, motion.ATfrag);
		Assert.True(animator.IsTriggerSet("goDead"));
		Assert.Contains(PC.GetComponent<AudioSource>().oneShots, c => c.name == "SE_dead");
		Engine.RunSeconds(4.3f);
		Assert.Equal(200, Global.EVcamfrag);
		Image panel = GameObject.Find("GameOverPanel").GetComponent<Image>();
		Assert.True(panel.enabled);
		Assert.Equal("GameOver_E", panel.sprite.name);
		Assert.True(GameObject.Find("Btn_Back").GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("GUI").transform.GetChild(74).gameObject.activeSelf);
		Assert.Empty(log);
	}

	// While FirstPersonViewing is held where syukan_OK allows it, cam_syukan is the camera, the body is
	// hidden and the mouse turns the view; on release the view and the body come back. Without syukan_OK nothing.
	[Fact]
	public void FirstPersonLookWhereAllowed()
	{
		Mori(() =>
		{
			Floor("Mori_yuka02", "yuka", "ishi", new Vector3(0, -1.5f, 0), new Vector3(20, 1, 20));
			foreach (string cam in new[] { "cam_Main", "cam_syukan" })
			{
				GameObject c = Scenes.Obj(cam, null, typeof(Camera), typeof(AudioListener), typeof(Pixelate), typeof(UnityEngine.PostProcessing.PostProcessingBehaviour), typeof(CamSwapMori));
				c.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile = new UnityEngine.PostProcessing.PostProcessingProfile();
			}
			GameObject.Find("cam_Main").tag = "MainCamera";
			GameObject syukanCam = GameObject.Find("cam_syukan");
			syukanCam.transform.position = new Vector3(0, 1.5f, 0);
			syukanCam.AddComponent<syukan>().mouseDistance = 0.1f;
			Scenes.Obj("chushiten", null);
			Scenes.Obj("ShakeAnim", Scenes.Obj("camShake_temp", null, typeof(camShake)).transform, typeof(Animator));
			Scenes.Obj("camTempLegacy", null, typeof(Animation));
			Scenes.Obj("shinescoPanel", null, typeof(RawImage));
			Scenes.Obj("filmLine_L", null); Scenes.Obj("filmLine_R", null);
		});
		Transform view = GameObject.Find("cam_syukan").transform;
		Camera syukanCamera = view.GetComponent<Camera>(), mainCamera = GameObject.Find("cam_Main").GetComponent<Camera>();
		Renderer body1 = PC.transform.GetChild(1).GetComponent<Renderer>();
		Input.mousePosition = new Vector3(Screen.width * 0.4f, Screen.height * 0.45f, 0);

		Pad.Press("FirstPersonViewing");
		Engine.Run(2);
		Assert.True(body1.enabled);
		Assert.Equal(Quaternion.identity, view.rotation);
		Pad.Release("FirstPersonViewing");
		Engine.Step();

		Global.joutaiList.Add("syukan_OK");
		Pad.Press("FirstPersonViewing");
		Engine.Run(2);
		Assert.True(syukanCamera.enabled);
		Assert.False(mainCamera.enabled);
		Assert.False(body1.enabled);
		Assert.False(PC.transform.Find("atama_Col").GetComponent<Collider>().enabled);
		float yaw = view.eulerAngles.y;
		Input.mousePosition += new Vector3(100, 0, 0);
		Engine.Step();
		Assert.Equal(yaw + 10f, view.eulerAngles.y, 2);             // 100 px × 0.1
		Pad.Release("FirstPersonViewing");
		Engine.Step();
		Assert.Equal(Vector3.zero, view.localEulerAngles);
		Assert.True(body1.enabled);
		Assert.False(PC.transform.GetChild(0).GetComponent<Renderer>().enabled);
		Assert.True(PC.transform.Find("atama_Col").GetComponent<Collider>().enabled);
		Assert.True(mainCamera.enabled);
		Assert.False(syukanCamera.enabled);
		Assert.Empty(log);
	}
}
