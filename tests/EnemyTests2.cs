using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The enemy families kt, mk, nr, kk, ko/ko2 and the simple chaser; the shared builders are in EnemyTests.cs.
public partial class EnemyTests
{
	// kt, the flying one. Child 0 is KT (its animator and ktAnimEnd): the bones, the body, the model, the
	// clogs, the robe, the body collider with the beak collider and the sound, the shadow. It hovers 3 above the
	// player, turns to face them in the 3.6-5 band and pecks.
	[Fact]
	public void KtIsTintedForTheCaveHoversTurnsAndPecksDiesToTwoSlashesAndIsRemovedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		Load("Scene_Dou", KtWorld);
		GameObject kt1 = GameObject.Find("kt1"), KT = kt1.transform.Find("KT").gameObject, model = KT.transform.Find("kt_model").gameObject;
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), model.GetComponent<Renderer>().sharedMaterial.GetColor("_Color"));

		En.Enter("Dou_01");
		Engine.Run(2);
		Assert.Equal(-120f, Mathf.DeltaAngle(0, kt1.transform.eulerAngles.y), 1);
		En.Stand(kt1.transform.position + new Vector3(3, 0, 0));
		Assert.True(En.Until(() => model.activeSelf && KT.transform.localScale == Vector3.one, 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(KT, "col_kt"));
		Engine.Step();
		Assert.Equal(En.PC.transform.position.y + 3, kt1.transform.position.y, 3);
		model.SendMessage("OnBecameVisible");
		BoxCollider beak = KT.transform.Find("col_kt/colAT_kt").GetComponent<BoxCollider>();
		Assert.True(En.Until(() => beak.enabled, 3), "it turns to the player and pecks");
		Assert.True(KT.GetComponent<Animator>().IsTriggerSet("ktGoAttack"));
		Vector3 toPC = En.PC.transform.position - KT.transform.position;
		Assert.True(Vector3.Angle(KT.transform.forward, new Vector3(toPC.x, 0, toPC.z)) < 5, "facing the player");

		En.SlashTwice(KT.transform.Find("col_kt").gameObject, KT.GetComponent<Animator>(), "kt", 1.2f);
		KT.SendMessage("deadAfter_Rev");
		Assert.Equal(Vector3.zero, KT.transform.localScale);
		Engine.RunSeconds(1);
		Assert.False(model.activeSelf);

		GameObject kt2 = GameObject.Find("kt2"), model2 = kt2.transform.Find("KT/kt_model").gameObject;
		En.Stand(kt2.transform.position + new Vector3(3, 0, 0));
		Assert.True(En.Until(() => model2.activeSelf, 0.1f));
		En.Stand(new Vector3(100, 0, 100));
		En.Enter("Dou_02");
		Engine.Run(2);
		Assert.False(model2.activeSelf, "the one still up is removed");
		Assert.Equal(Vector3.zero, kt2.transform.Find("KT").localScale);
		Assert.Empty(log);
	}

	/// <summary>Scene_Dou's world with two kt (kt1, kt2) in the areas Dou_01 and Dou_02.</summary>
	static void KtWorld()
	{
		GameObject kt = En.Prefab("kt", new[] { typeof(ktControl) },
			"KT", typeof(Animator), typeof(ktAnimEnd), "KT/karaten/koshi", "KT/kt_body", typeof(SkinnedMeshRenderer),
			"KT/kt_model", typeof(SkinnedMeshRenderer), typeof(CamInOut), "KT/kt_geta", typeof(SkinnedMeshRenderer), "KT/kt_kesa", typeof(SkinnedMeshRenderer),
			"KT/col_kt", typeof(MeshCollider), typeof(AudioSource), typeof(ktCollide), "KT/col_kt/colAT_kt", typeof(BoxCollider),
			"KT/ktShadowProjector", typeof(KagePos_kt));
		Scenes.Set(kt.GetComponentInChildren<KagePos_kt>(), "NullktKoshi", kt.transform.Find("KT/karaten/koshi").gameObject);
		ktSet set = En.World<ktSet>("Dou_World", "kt_prfb", kt);
		Scenes.Set(set, "gengonKT_prfb", Engine.MakePrefab(new GameObject("gengonKT")));
		Scenes.Set(set, "motoKT_prfb", Engine.MakePrefab(new GameObject("motoKT")));
		En.Area("Dou_01"); En.Area("Dou_02");
	}

	// A kt killed while it turns back from the player (state 2, its return to idle still pending) stays dead.
	[Fact]
	public void KtKilledWhileTurningBackStaysDead()
	{
		var log = En.Exceptions();
		Load("Scene_Dou", KtWorld);
		GameObject kt1 = GameObject.Find("kt1"), KT = kt1.transform.Find("KT").gameObject, model = KT.transform.Find("kt_model").gameObject;
		En.Enter("Dou_01");
		Engine.Run(2);
		En.Stand(kt1.transform.position + new Vector3(3, 0, 0));
		Assert.True(En.Until(() => model.activeSelf, 0.1f));
		Engine.Step();
		model.SendMessage("OnBecameVisible");
		Engine.Step();
		En.Stand(kt1.transform.position + new Vector3(10, 0, 0));
		Engine.Step();
		En.Hit(KT.transform.Find("col_kt").gameObject, "ef_kagami");
		Assert.True(KT.GetComponent<Animator>().IsTriggerSet("ktGoDead"));
		KT.SendMessage("deadAfter_Rev");
		Engine.RunSeconds(1);
		Assert.False(model.activeSelf);
		Assert.Empty(log);
	}

	// mk, the eyes in the wall. Children 0-4: the body collider, the wall model, the eye (with its gaze
	// collider), the shadow, the point it looks down from. It only stares out on the player's own floor.
	[Fact]
	public void MkGuardsThenStaresOnThePlayersFloorDiesToOneSlashMidStareAndIsRemovedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		Load("Scene_IN", () =>
		{
			En.World<mkSet>("IN_World", "mk_prfb", En.Prefab("mk", new[] { typeof(Animator), typeof(AudioSource), typeof(mkControl) },
				"col_mk", typeof(MeshCollider), typeof(mkCollide), "mk_model", typeof(MeshRenderer), typeof(CamInOut),
				"mk_eye", typeof(MeshRenderer), "mk_eye/colAT_mk", typeof(MeshCollider), "mk_kage", "UnderNull"));
			En.Area("IN_1F"); En.Area("IN_2F");
			En.Floor("IN_yk1F02", new Vector3(12, 0, -15));
		});
		En.Enter("IN_1F");
		Engine.Run(2);
		GameObject mk = new[] { GameObject.Find("mk1"), GameObject.Find("mk2") }.First(m => m.transform.position.y < 3);
		En.Stand(mk.transform.position + mk.transform.forward * 3, mk.transform.eulerAngles.y + 180);
		Assert.True(En.Until(() => En.Shown(mk), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(mk));
		Engine.Step();
		GameObject col = mk.transform.Find("col_mk").gameObject;
		En.Hit(col);
		Assert.NotNull(GameObject.Find("PT_guardEN" + mk.name));

		mk.transform.Find("mk_model").SendMessage("OnBecameVisible");
		Animator anim = mk.GetComponent<Animator>();
		Assert.True(En.Until(() => anim.IsTriggerSet("mkGoAttack"), 5), "it stares out at the player on its floor");
		Assert.Equal("IN_yk1F02", En.PC.GetComponent<PCmove>().bokoName);
		mk.SendMessage("ENattack1");
		MeshCollider gaze = mk.transform.Find("mk_eye/colAT_mk").GetComponent<MeshCollider>();
		Assert.True(gaze.enabled);
		Assert.NotNull(GameObject.Find("PT_mkAttack" + mk.name));
		Engine.RunSeconds(1.1f);
		Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), gaze.transform.localScale);

		En.Hit(col);
		Assert.Contains("SE_NGhit", En.Sounds(mk));
		Engine.RunSeconds(0.2f);
		Assert.True(En.Gone(mk));
		Assert.False(gaze.enabled);

		GameObject other = new[] { GameObject.Find("mk1"), GameObject.Find("mk2") }.First(m => m != mk);
		En.Stand(other.transform.position + other.transform.forward * 3);
		Assert.True(En.Until(() => En.Shown(other), 0.1f));
		En.Stand(new Vector3(100, 0, 100));
		En.Enter("IN_2F");
		Engine.Run(2);
		Assert.True(En.Gone(other), "the one still out is removed");
		Assert.Empty(log);
	}

	// nr, the wall. Children 0-5: the bones, the model, the body collider (with the weak point under it),
	// the shadow; it brings two rolling balls (kabedama, kbdmAnimEnd on their model) and two graves (boxA).
	// After the bridge is broken it attacks by sending a ball; a slash knocks it down, a hit on its weak point
	// then kills it.
	[Fact]
	public void NrRollsABallIsKnockedDownBySlashDiesByItsWeakPointAndIsRemovedOnLeavingTheArea()
	{
		var log = En.Exceptions();
		Load("Scene_Mori", () =>
		{
			nrSet set = En.World<nrSet>("Mori_World", "nr_prfb", En.Prefab("nr", new[] { typeof(Animator), typeof(AudioSource), typeof(nrControl) },
				"nurikabe/koshi", "nr_model", typeof(SkinnedMeshRenderer), "col_nr", typeof(MeshCollider), typeof(nrCollide),
				"col_nr/colWP_nr", typeof(MeshCollider), typeof(nrWpCollide), "nr_kage", "nr_box", "nr_mark"));
			Scenes.Set(set, "kabedama_prfb", En.Prefab("kabedama", new Type[0], "kbdm_Model", typeof(Animator), typeof(AudioSource), typeof(kbdmAnimEnd)));
			Scenes.Set(set, "boxA_prfb", En.Prefab("boxA", new[] { typeof(Animator) }));
			Scenes.Obj("camShake_temp", null, typeof(camShake)).AddComponent<Animator>();
			Scenes.Set(GameObject.Find("kemuriMaker").GetComponent<EFkemuri>(), "ef_kemuri_prfb", En.Prefab("ef_kemuri", new[] { typeof(MeshRenderer) }));
			En.Area("Mori_00"); En.Area("Mori_01");
		}, "hashi_Broken");
		GameObject nr = GameObject.Find("nr1");
		En.Enter("Mori_00");
		Engine.Run(2);
		Assert.Equal(new Vector3(54.07f, -1.68f, 35.9f), nr.transform.position);
		En.Stand(nr.transform.position + nr.transform.forward * 4, nr.transform.eulerAngles.y + 180);
		Assert.True(En.Until(() => En.Shown(nr), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(nr));
		Assert.True(En.Until(() => nr.GetComponent<Animator>().IsTriggerSet("nrGoAttack"), 0.1f), "it calls a ball from its grave");
		Assert.True(GameObject.Find("boxA1").GetComponent<Animator>().IsTriggerSet("boxAGo"));
		nr.SendMessage("ENattackFuriwake");
		GameObject ball = GameObject.Find("kabedama1");
		Assert.Equal(Vector3.one, ball.transform.localScale);
		Assert.True(ball.transform.Find("kbdm_Model").GetComponent<Animator>().IsTriggerSet("kbdmMoriGo"));
		Assert.Contains("SE_dosun", En.Sounds(nr));
		ball.transform.Find("kbdm_Model").SendMessage("kbdmAfter_Rev");
		Assert.Equal(Vector3.zero, ball.transform.localScale);
		nr.SendMessage("ENattackEnd");

		En.Hit(nr.transform.Find("col_nr").gameObject);
		Assert.True(nr.GetComponent<Animator>().IsTriggerSet("nrGoDown"));
		Assert.NotNull(GameObject.Find("PT_guardENnr"));
		nr.SendMessage("ENopenWP");
		En.Hit(nr.transform.Find("col_nr/colWP_nr").gameObject);
		Assert.Contains("SE_NGhit", En.Sounds(nr));
		nr.SendMessage("ENwakeUp");
		Assert.True(nr.GetComponent<Animator>().IsTriggerSet("nrGoDead"));
		nr.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(nr));

		En.Enter("Mori_01");
		Engine.Run(2);
		Assert.Equal(Vector3.zero, GameObject.Find("Mori_00").transform.position);
		Assert.True(En.Gone(nr));
		Assert.Empty(log);
	}

	// kk, the skeleton in the tap. The scene holds it (kk: the summoning animation; KK: its animator, the
	// two meshes and the body collider); CheckON asks kk_Judge when a tap is examined and jaguchi_hineru with the
	// answer.
	[Fact]
	public void KkComesOutOfTheTurnedTapAndGoesBackIntoItOnASlash()
	{
		var log = En.Exceptions();
		Load("Scene_IN", () =>
		{
			GameObject kk = En.Prefab("kk", new[] { typeof(Animation), typeof(AudioSource), typeof(kkControl) },
				"KK", typeof(Animator), "KK/kyokotsu_body", typeof(SkinnedMeshRenderer), "KK/kyokotsu_teAtama", typeof(SkinnedMeshRenderer),
				"KK/kyokotsu/koshi/mune/col_kk", typeof(MeshCollider), typeof(kkCollide));
			foreach (string clip in new[] { "kk_Scale_temp1", "kk_Scale_temp2" }) kk.GetComponent<Animation>().AddClip(new AnimationClip(), clip);
			UnityEngine.Object.Instantiate(kk).name = "kk";
			Scenes.Prop("suidou_1", null, "suidou", "suidou_1");
		});
		GameObject kk = GameObject.Find("kk"), tap = GameObject.Find("suidou_1");
		Assert.False(kk.transform.Find("KK").gameObject.activeSelf);
		kkControl control = kk.GetComponent<kkControl>();
		control.kk_Judge(tap);
		control.jaguchi_hineru(1, tap);
		Assert.True(kk.transform.Find("KK").gameObject.activeSelf);
		Assert.Equal(new Vector3(12.99f, 1.49f, -23.01f), kk.transform.position);
		Assert.True(kk.transform.Find("KK").GetComponent<Animator>().IsTriggerSet("kkGoWake"));
		Assert.Contains("SE_Out_kk", En.Sounds(kk));
		Assert.Equal(0, En.Global.EVcamfrag);
		MeshCollider body = kk.transform.Find("KK/kyokotsu/koshi/mune/col_kk").GetComponent<MeshCollider>();
		Assert.True(En.Until(() => body.enabled, 0.2f));

		En.Hit(body.gameObject);
		Assert.False(body.enabled);
		Assert.True(kk.transform.Find("KK").GetComponent<Animator>().IsTriggerSet("kkGoDamage"));
		Assert.True(kk.GetComponent<Animation>().IsPlaying("kk_Scale_temp2"));
		Assert.Contains("SE_In_kk", En.Sounds(kk));
		Assert.Empty(log);
	}

	/// <summary>Scene_IN's world with ko on IN_yk3F and ko2 in the hanging scroll by IN_yk2F04.</summary>
	static void KoWorld()
	{
		object[] ghost = { "kageOnna/root/col_ko", typeof(BoxCollider), typeof(SetPropaty), typeof(koCollide), "ko_model", typeof(SkinnedMeshRenderer), "ko_kage", "ko_eye" };
		GameObject ko = En.Prefab("ko", new[] { typeof(Animator), typeof(AudioSource), typeof(koControl) }, ghost.Concat(new object[] { "ko_fusuma", "ko_fusuma_b" }).ToArray());
		GameObject ko2 = En.Prefab("ko2", new[] { typeof(Animator), typeof(AudioSource), typeof(ko2Control) }, ghost);
		ko2.transform.position = new Vector3(100, 5, 0);
		koSet set = En.World<koSet>("IN_World", "ko_prfb", ko);
		Scenes.Set(set, "ko2_prfb", ko2);
		En.Node(Scenes.Obj("Scene_IN", null).transform, "kakejiku_D/col_kkjkD").gameObject.AddComponent<BoxCollider>().gameObject.AddComponent<kkjkCollide>();
		En.Floor("IN_yk3F", new Vector3(0, 10, 0));
		En.Floor("IN_yk2F04", new Vector3(100, 4, 0));
	}

	// ko killed while it fades in stays dead: it does not go on to show and fade with the player's look.
	[Fact]
	public void KoKilledWhileFadingInStaysDead()
	{
		var log = En.Exceptions();
		Load("Scene_IN", KoWorld, "kaidan2_Down", "kisaka_Opened");
		GameObject ko = GameObject.Find("ko");
		Material koLook = ko.transform.Find("ko_model").GetComponent<Renderer>().sharedMaterial;
		En.Stand(new Vector3(0, 10.5f, -3), 10);
		Assert.True(En.Until(() => koLook.color.a > 0, 1));
		En.Hit(ko.transform.Find("kageOnna/root/col_ko").gameObject);
		Assert.True(ko.GetComponent<Animator>().IsTriggerSet("koGoDead"));
		En.PC.transform.eulerAngles = new Vector3(0, 180, 0);
		Engine.RunSeconds(1);
		Assert.Equal(1, koLook.color.a);
		Assert.Empty(log);
	}

	// ko and ko2, the shadow women. ko (3F) shows when the player on IN_yk3F looks north and fades when
	// they look away; ko2 (2F) shows in the hanging scroll when the player on IN_yk2F04 steps back from it, and
	// the scroll's collider (kkjkCollide) takes the hits. Each: children 0-3, kageOnna/root/col_ko the body.
	[Fact]
	public void KoShowsWhenLookedAtAndKo2WhenSteppedBackFromEachGuardsWhileUnseenAndDiesToOneSlash()
	{
		var log = En.Exceptions();
		Load("Scene_IN", KoWorld, "kaidan2_Down", "kisaka_Opened");
		GameObject ko = GameObject.Find("ko"), ko2 = GameObject.Find("ko2");
		Material koLook = ko.transform.Find("ko_model").GetComponent<Renderer>().sharedMaterial;
		GameObject body = ko.transform.Find("kageOnna/root/col_ko").gameObject;
		En.Stand(new Vector3(0, 10.5f, -3), 180);
		Engine.Run(2);
		En.Hit(body);
		Assert.NotNull(GameObject.Find("PT_guardENko"));
		Assert.Equal(0, koLook.color.a);

		En.Stand(new Vector3(0, 10.5f, -3), 10);
		Assert.True(En.Until(() => body.GetComponent<SetPropaty>().namae == "kageonna", 1), "it fades in while looked at");
		Assert.Equal(1, koLook.color.a);
		Assert.Contains("SE_Ufufu_ko", En.Sounds(ko));
		En.PC.transform.eulerAngles = new Vector3(0, 180, 0);
		Assert.True(En.Until(() => body.GetComponent<SetPropaty>().namae == "shoujiMado", 1), "and fades out when not");
		En.PC.transform.eulerAngles = new Vector3(0, 350, 0);
		Assert.True(En.Until(() => koLook.color.a == 1, 1));
		En.Hit(body);
		Assert.True(ko.GetComponent<Animator>().IsTriggerSet("koGoDead"));
		ko.SendMessage("ENdeadAfter");
		Assert.True(En.Gone(ko));
		Assert.Contains("fusuma3F_Opened", En.Global.joutaiList);

		GameObject scroll = GameObject.Find("Scene_IN/kakejiku_D/col_kkjkD");
		En.Stand(new Vector3(100, 5.5f, -4));
		BoxCollider ko2Body = ko2.transform.Find("kageOnna/root/col_ko").GetComponent<BoxCollider>();
		Assert.True(En.Until(() => ko2Body.enabled, 1), "it shows in the scroll while the player stands back");
		Assert.Equal("IN_yk2F04", En.PC.GetComponent<PCmove>().bokoName);
		En.Hit(scroll);
		Assert.True(ko2.GetComponent<Animator>().IsTriggerSet("koGoDead"));
		ko2.SendMessage("ENdeadAfter");
		Assert.False(GameObject.Find("Scene_IN").transform.Find("kakejiku_D").gameObject.activeSelf);
		Assert.Contains("jikuura_Opened", En.Global.joutaiList);
		Assert.Empty(log);
	}

	// The simple chaser (EnemyMove), its trigger (EnemyCollide) and the visibility flag (CamInOut).
	[Fact]
	public void SimpleEnemyChasesThePlayerButHoldsDuringAFadeLogsASlashAndKnowsWhenItIsSeen()
	{
		var messages = new List<string>();
		Application.logMessageReceived += (m, trace, type) => messages.Add(m);
		Load("Scene", () =>
		{
			GameObject en = Scenes.Obj("enemy", null, typeof(CharacterController), typeof(EnemyMove), typeof(EnemyCollide), typeof(MeshRenderer), typeof(CamInOut));
			Scenes.Set(en.GetComponent<EnemyMove>(), "ENmoveSpeed", 2f);
		});
		GameObject enemy = GameObject.Find("enemy");
		En.Stand(new Vector3(0, 0, 10));
		Engine.RunSeconds(1);
		Assert.InRange(enemy.transform.position.z, 1.5f, 2.5f);
		Assert.Equal(0, enemy.transform.position.x, 2);

		var fade = GameObject.Find("fadePanel").GetComponent<UnityEngine.UI.Image>();
		fade.color = new Color(0, 0, 0, 0.5f);
		float z = enemy.transform.position.z;
		Engine.RunSeconds(0.5f);
		Assert.Equal(z, enemy.transform.position.z, 3);

		enemy.SendMessage("OnTriggerEnter", GameObject.Find("ef_slash").GetComponent<Collider>());
		Assert.Single(messages, "enemy");
		CamInOut seen = enemy.GetComponent<CamInOut>();
		enemy.SendMessage("OnBecameVisible");
		Assert.True(seen.CamInOutfrag);
		enemy.SendMessage("OnBecameInvisible");
		Assert.False(seen.CamInOutfrag);
	}
}
