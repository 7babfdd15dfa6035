/*
 * Plays a door-opening cutscene when the scene starts, but only if joutaiList holds
 * "leverhnrS_move". Afterwards it records the door as open and loads Scene_Non. Start caches
 * shared objects and calls kisakaOpen_yobu, which blacks out the screen and waits one frame before
 * kisakaOpen. kisakaOpen registers camera clips, clones a rig prefab and reparents both door
 * halves onto its animated parts. The public kisakaOpen2 switches the camera shot. The public
 * kisakaFadeOut schedules kisakaOpened one second later; kisakaOpened restores the doors, disables
 * blocking objects, updates joutaiList and loads Scene_Non.
 */
using UnityEngine;
using System.Collections;//IEnumerator
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;//List

public class kisaka : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Fade FadeScript;
	Image fadePanel;

	//外のSEとBGM
	GameObject BGM_Looper;
	GameObject Event_SE1;
	eventSE eventSE1Script;
	
	//RTイベント用
	Camera EVcam01;
	Animation animCam;//凄い奥の手
	AnimationClip camClip1;//凄い奥の手
	AnimationClip camClip2;

	public GameObject kisaka_tempprfb;
	GameObject kisaka_temp;

	GameObject door_omote;
	GameObject door_ura;

	GameObject omote_temp;
	GameObject ura_temp;

	/// <summary>
	/// True from kisakaOpen until kisakaOpened starts, so the ending runs only once.
	/// </summary>
	bool RTnowFrag_kisakaOpen;

	void Start () {
		//グローバルスクリプト
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		FadeScript = Global_Null.GetComponent<Fade>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		
		//BGM
		BGM_Looper = GameObject.Find("BGM_Looper");
		//SE
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		
		//カメラ類
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

		kisakaOpen_yobu();
	}
	
	/*--------リアルタイムイベントスタート--------*/
	void kisakaOpen_yobu (){
		// Without the lever state nothing happens, and the scene plays normally.
		if(!GlobalSetScript.joutaiList.Contains("leverhnrS_move")){return;}
		fadePanel.color = new Color(0,0,0,1);
		StartCoroutine("CorKisakaOpen");
	}
	IEnumerator CorKisakaOpen()
	{
		// Resumes on the next frame, so the setup runs after this frame's Start calls.
		yield return null;
		kisakaOpen();
		yield break;
	}
	void kisakaOpen()
	{
		//リアルタイムの前後
		GlobalSetScript.EVcamfrag = 1000;
		//リアルタイムスタート
		RTnowFrag_kisakaOpen = true;

		//camTemp用のアニメ登録してセット
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load("RT/kisaka_temp/camTemp_kisaka1") as AnimationClip;
		camClip2 = Resources.Load("RT/kisaka_temp/camTemp_kisaka2") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);		
		//最初のアニメ指定
		animCam.Play(camClip1.name);
		//camTempのFOVを同じにしておく
		EVcam01.fieldOfView = 45f;
		//開く機械を生成してアニメーション再生
		kisaka_temp = Instantiate(kisaka_tempprfb) as GameObject;
		kisaka_temp.name = kisaka_tempprfb.name;

		door_omote = GameObject.Find("door_omote");
		door_ura = GameObject.Find("door_ura");
		// Each door is detached, given its rig part's rotation and then parented to that part, so
		// it follows the rig's animation.
		door_omote.transform.parent = null;
		door_ura.transform.parent = null;

		omote_temp = kisaka_temp.transform.Find("omote_temp").gameObject;
		ura_temp = kisaka_temp.transform.Find("ura_temp").gameObject;
		door_omote.transform.eulerAngles = omote_temp.transform.eulerAngles;
		door_ura.transform.eulerAngles = ura_temp.transform.eulerAngles;

		door_omote.transform.parent = omote_temp.transform;
		door_ura.transform.parent = ura_temp.transform;

		Animation kisaka_tempAnim = kisaka_temp.GetComponent<Animation>();
		kisaka_tempAnim.Play();

		//オープニング画面
		FadeScript.gamenFadeStart("IN","Black");
		//環境に流す音と会話を開始
		Invoke("SE_kisaka_Play",0.266f);
		// Two door sounds are scheduled, at 0.266 s and 3.266 s after setup.
		Invoke("SE_kisaka_Play",3.266f);
	}
	
	void SE_kisaka_Play(){
	eventSE1Script.playSE_EV("OFF", "SE_kisaka", 0.59f);
	}

	//アニメーションイベントから呼び出す
	public void kisakaOpen2()
	{
		//カメラアニメショット変更
		animCam.Play(camClip2.name);
	}
	/*--------リアルタイムイベントスタート--------*/
	
	/*--------リアルタイムイベント終了ここから--------*/
	//camTempのアニメーションイベントから呼び出す
	public void kisakaFadeOut()//fadeoutイベント
	{
		//帰りのフェード処理
		FadeScript.gamenFadeStart ("OUT", "Black");
		//BGMストップ
		BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
		//終了処理イベントよびだす
		Invoke("kisakaOpened",1f);
	}
	//RTイベント終了処理
	void kisakaOpened()
	{
		//イベントを二回通さない
		if(!RTnowFrag_kisakaOpen){return;}
		//フェードを黒に固定
		fadePanel.color = new Color(0,0,0,1);
		
		//アニメーションを一旦削除する
		RTnowFrag_kisakaOpen = false;
		animCam = GetComponent<Animation>();
		// These names must equal the clip asset names that kisakaOpen registered.
		animCam.RemoveClip("camTemp_kisaka1");
		animCam.RemoveClip("camTemp_kisaka2");
		camClip1 = null;
		camClip2 = null;
		
		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		
		Resources.UnloadUnusedAssets();
		
		//プレイヤーの動きのフラグをもとに戻す
		GlobalSetScript.EVcamfrag = 1;
		
		//明るさやらもとにもどす
			door_omote.transform.parent = null;
			door_ura.transform.parent = null;

			// After detaching, the doors get fixed world rotations, because the rig that posed
			// them is destroyed next.
			door_omote.transform.eulerAngles = new Vector3(-90f,-90f, 0f);
			door_ura.transform.eulerAngles = new Vector3(-90f,90f, 0f);

			Destroy(kisaka_temp);

			//NCdoorを消して当たり判定されないようにする
			GameObject db_door_omote = GameObject.Find("db_door_omote");
			// GameObject.Find returns only active objects, so these objects must still be active
			// here.
			db_door_omote.SetActive(false);
			GameObject db_door_ura = GameObject.Find("db_door_ura");
			db_door_ura.SetActive(false);

			//壁を消して入れるようにする
			GameObject db_camkabe_omote = GameObject.Find("camkabe_omote");
			db_camkabe_omote.SetActive(false);

			// Removing the lever state stops kisakaOpen_yobu from replaying the cutscene on a
			// later load. The two entries added next record the result.
			GlobalSetScript.joutaiList.Remove("leverhnrS_move");
			GlobalSetScript.joutaiList.Add("kisaka_Opened");
			
			GlobalSetScript.joutaiList.Add("Battle_Boss1");
			
		EVcam01.fieldOfView = 45f;
		//効果音止める
		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource> ().volume = 1f;

		GlobalSetScript.EVcamfrag = 17;
		SceneManager.LoadScene("Scene_Non");
	}
	/*--------リアルタイムイベント終了ここまで--------*/
}
