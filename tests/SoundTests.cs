using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Two-part music, fades and stop; event jingles; event sounds; ambience by the player's position.</summary>
public class SoundTests
{
	static AudioSource Source(string name) { return GameObject.Find(name).GetComponent<AudioSource>(); }

	/// <summary>The errors and exceptions logged from now on (Unity logs them and the frame goes on).</summary>
	internal static List<string> Errors()
	{
		var errors = new List<string>();
		Application.logMessageReceived += (m, t, type) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(m + " " + t?.Split((char)10)[0]); };
		return errors;
	}

	/// <summary>The title as the scene file holds it; the loop players loop, as set in the Inspector.</summary>
	static void Title()
	{
		Engine.Reset();
		UnityEngine.SceneManagement.SceneManager.SetActiveSceneName("Title");
		Engine.BuildScene(Scenes.Title);
		Source("BGM_Looper").loop = true;
		Source("ME_LooperA").loop = true;
		Engine.Step();
	}

	// The title's Start plays BGM_dilemma1 and hands over to BGM_dilemma2; BGMfadeIN / BGMfadeOUT by SendMessage.
	[Fact]
	public void TitleMusicPlaysIntroThenLoopAndFadesOutToAStop()
	{
		Title();
		AudioSource intro = Source("BGM_Introer"), loop = Source("BGM_Looper");
		Assert.Equal("BGM_dilemma1", intro.clip.name);
		Assert.True(intro.isPlaying);
		Assert.Equal("BGM_dilemma2", loop.clip.name);

		GameObject.Find("BGM_Introer").SendMessage("BGMfadeIN", 0.05f);
		Assert.True(intro.volume < 0.1f);
		Engine.RunSeconds(0.5f);
		Assert.Equal(0.5f, intro.volume);

		Engine.RunSeconds(0.6f);
		Assert.False(intro.isPlaying);
		Assert.True(loop.isPlaying);
		Assert.Equal(0.5f, loop.volume);

		GameObject.Find("BGM_Looper").SendMessage("BGMfadeOUT", 0.01f);
		Engine.Run(2);
		Assert.True(loop.isPlaying && loop.volume < 0.5f);
		Engine.RunSeconds(1.2f);
		Assert.False(loop.isPlaying);
		Assert.Equal(0.23f, loop.volume);
		Assert.Empty(GameObject.Find("BGM_Introer").GetComponent<BGMplay>().BGMintroClip);
	}

	// BGMplay.cs:42: a stop left pending by a track without a loop part must not fire while the next track waits for the fade.
	[Fact]
	public void PendingStopOfAnEndedTrackDoesNotCutTheNextTrack()
	{
		Title();
		var errors = Errors();
		BGMplay bgm = GameObject.Find("BGM_Introer").GetComponent<BGMplay>();
		Fade fade = GameObject.Find("Global_Null").GetComponent<Fade>();

		bgm.BGMintro("BGM_hitomitoji", "nashi", 0, 0.27f);
		fade.gamenFadeStart("OUT", "Black");
		Engine.RunSeconds(0.8f);
		bgm.BGMintro("BGM_kaze1", "BGM_kaze2", 0, 0.23f);
		fade.gamenFadeStart("IN", "Black");
		Engine.RunSeconds(0.8f);

		AudioSource intro = Source("BGM_Introer");
		Assert.Equal("BGM_kaze1", intro.clip.name);
		Assert.True(intro.isPlaying);
		Assert.Equal("BGM_kaze2", Source("BGM_Looper").clip.name);
		Assert.Empty(errors);
	}

	// MEplay.MEintro plays the jingle from Sound/Event and hands over to MEloop; MEfadeOUT stops and unloads.
	[Fact]
	public void EventJinglePlaysIntroThenLoopAndFadesOut()
	{
		Title();
		GameObject.Find("ME_IntroerA").GetComponent<MEplay>().MEintro("ME_chenbaro1", "ME_chenbaro2", 0, 0.27f);
		AudioSource intro = Source("ME_IntroerA"), loop = Source("ME_LooperA");
		Assert.Equal("ME_chenbaro1", intro.clip.name);
		Assert.True(intro.isPlaying);

		Engine.RunSeconds(1.1f);
		Assert.False(intro.isPlaying);
		Assert.Equal("ME_chenbaro2", loop.clip.name);
		Assert.True(loop.isPlaying);

		GameObject.Find("ME_LooperA").SendMessage("MEfadeOUT", 0.01f);
		Engine.RunSeconds(0.8f);
		Assert.False(loop.isPlaying);
		Assert.Equal(1f, loop.volume);
		Assert.Empty(GameObject.Find("ME_IntroerA").GetComponent<MEplay>().MEintroClip);
	}

	// eventSE.playSE_EV loops or plays once; a queued message line pauses the sound until ReStartPlay.
	[Fact]
	public void EventSoundPausesForAMessageAndResumesOnReStartPlay()
	{
		Title();
		GameObject se = GameObject.Find("Event_SE2");
		eventSE seScript = se.GetComponent<eventSE>();
		AudioSource audio = se.GetComponent<AudioSource>();

		seScript.playSE_EV("OFF", "SE_hashi_Break", 0.59f);
		Assert.Equal("SE_hashi_Break", audio.oneShots[0].name);

		seScript.playSE_EV("ON", "SE_count", 0.59f);
		Assert.True(audio.loop && audio.isPlaying);
		Assert.Equal("SE_count", audio.clip.name);

		GameObject.Find("message").GetComponent<Message>().serifu("line", "default", 0.5f);
		Engine.Step();
		Assert.False(audio.isPlaying);
		Engine.RunSeconds(0.6f);
		Assert.False(audio.isPlaying);
		se.SendMessage("ReStartPlay");
		Assert.True(audio.isPlaying);

		seScript.EventSEstop();
		Assert.False(audio.isPlaying);
		Assert.Empty(seScript.SE_EVclip);
	}

	// DouTakiSound / suisyaSound set the volume from the player's distance; PTenvSound fades in, and every
	// ambience fades out once the player dies (ATfrag 8).
	[Fact]
	public void AmbienceFollowsThePlayersPositionAndFadesOutOnDeath()
	{
		AudioSource taki = null, suisya = null, env = null;
		Scenes.Game("Scene_Dou", () =>
		{
			Scenes.Prop("Dou_yuka3", null, "yuka", "Dou_yuka3").GetComponent<BoxCollider>().size = new Vector3(400, 1, 400);
			GameObject.Find("Dou_yuka3").transform.position = new Vector3(0, -30, 0);
			Scenes.Obj("camTempLegacy", null, typeof(Animation));
			taki = Scenes.Obj("taki_sound", null, typeof(AudioSource), typeof(DouTakiSound)).GetComponent<AudioSource>();
			taki.clip = new AudioClip(); taki.loop = true;
			suisya = Scenes.Obj("suisya", null, typeof(AudioSource), typeof(suisyaSound)).GetComponent<AudioSource>();
			suisya.transform.position = new Vector3(30, 0, 10);
			env = Scenes.Obj("PT_env", null, typeof(AudioSource), typeof(PTenvSound)).GetComponent<AudioSource>();
			env.clip = new AudioClip(); env.loop = true;
			Scenes.Set(env.GetComponent<PTenvSound>(), "maxVolume", 0.4f);
		});
		var errors = Errors();
		GameObject.Find("Global_Null").GetComponent<GlobalSet>().joutaiList.Add("sabuta_Opened");
		Engine.Step();
		GameObject pc = GameObject.Find("PC");

		pc.transform.position = new Vector3(40, -20, 10);
		Engine.Run(2);
		float takiNear = taki.volume, suisyaFar = suisya.volume;
		pc.transform.position = new Vector3(0, -20, 10);
		Engine.Step();
		Assert.True(taki.volume < takiNear - 0.2f);
		pc.transform.position = new Vector3(30, 0, 10);
		Engine.Step();
		Assert.True(suisya.volume > suisyaFar);
		Assert.True(taki.isPlaying);

		Engine.RunSeconds(1f);
		Assert.Equal(0.4f, env.volume);
		pc.GetComponent<PCmotion>().ATfrag = 8;
		Engine.RunSeconds(3f);
		Assert.Equal(0f, env.volume);
		Assert.Equal(0f, taki.volume);
		Assert.Equal(0f, suisya.volume);
		Assert.Empty(errors);
	}
}
