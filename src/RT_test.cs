using UnityEngine;

//リアルタイムイベントのテスト用スクリプト

public class RT_test : MonoBehaviour {

	GlobalSet GlobalSetScript;

	GameObject message;

	GameObject PC;
	GameObject camOya;
	GameObject target;

	//リアルタイム
	public GameObject PCprfb;
	GameObject PCRT;
	GameObject woman;
	Animation animPCRT;
	AnimationClip pcClip1;
	AnimationClip pcClip2;

	public GameObject UOprfb;
	GameObject uo;
	Animator animUO;

	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;



	// Use this for initialization
	void Start () {
		GlobalSetScript = GameObject.Find ("Global_Null").GetComponent<GlobalSet> ();
		message = GameObject.Find ("message");
		PC = GameObject.Find ("PC");
		camOya=GameObject.Find("Cam_oya");
		target=GameObject.Find("FollowTarget");

	}


	void testEventStart(){

		message.SendMessage ("mssr", "");		//セリフを消す

		//操作を入力させない
		GlobalSetScript.EVcamfrag = 1000 ; //キー操作を封印、（フリーカメラ）
		GlobalSetScript.NowPlayRT = 7 ; //実行中フラグ


		for (int j = 0; j <= 6; j++) {
			GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
			PCcloth.GetComponent<Renderer> ().enabled = false;
		}


		//リアルタイムキャラを生成、セット

		PCRT = Instantiate(PCprfb);   //PC生成
		PCRT.name = PCprfb.name;

		animPCRT=PCRT.GetComponent<Animation>();

		woman = PCRT.gameObject.transform.GetChild (7).gameObject;

		pcClip1 = Resources.Load("RT/ushioniIN/RT_ushioniIN1") as AnimationClip;
		pcClip2 = Resources.Load("RT/ushioniIN/RT_ushioniIN2") as AnimationClip;

		animPCRT.AddClip(pcClip1,pcClip1.name);
		animPCRT.AddClip(pcClip2,pcClip2.name);

		animPCRT.Play (pcClip1.name);



		uo = Instantiate (UOprfb);	//UO生成
		uo.name = UOprfb.name;

		animUO = uo.GetComponent<Animator> ();

		animUO.applyRootMotion = true;
		animUO.Play ("uo_RT_ushioniIN");

		uo.transform.position = new Vector3(3.5534f,3.0614f,-24.5857f);
		uo.transform.eulerAngles=new Vector3(0, -60, 0);



		animCam=GetComponent<Animation>();

		camClip1 = Resources.Load("RT/ushioniIN/camTemp_RT_ushioniIN1") as AnimationClip;
		camClip2 = Resources.Load("RT/ushioniIN/camTemp_RT_ushioniIN2") as AnimationClip;

		// The first event fires at camClip1's last moment and passes camClip2's name, so
		// testEvent2 starts the second camera clip and the second PC clip together.
		AnimationEvent aEvent = new AnimationEvent(); //２、ClipのAnimationEventを作成
		aEvent.functionName = "testEvent2"; //３、AnimationEvent内で実行したい関数名を指定
		aEvent.stringParameter = camClip2.name; //含めるパラメータを変える
		aEvent.time = camClip1.length; //AnimationClipのどのタイミングで実行するかの時間を指定
		camClip1.AddEvent(aEvent); //４、作成したイベントを帰属AnimationClipに登録して完成

		AnimationEvent aEvent2 = new AnimationEvent(); //Clipに登録するイベント情報(2個目)
		aEvent2.functionName = "testEventEnd"; //AnimationEvent内で実行したい関数名を指定
		// Fires at the end of camClip2 and hands off to testEventEnd.
		aEvent2.time = camClip2.length; //AnimationClipのどのタイミングで実行するかの時間を指定
		camClip2.AddEvent(aEvent2);

		animCam.AddClip(camClip1,camClip1.name);
		animCam.AddClip(camClip2,camClip2.name);

		animCam.Play(camClip1.name);
	}

	void testEvent2(string clipName) {
		animPCRT.Play (pcClip2.name);
		animCam.Play(clipName);
	}

	void testEventEnd() {

		animPCRT = PCRT.GetComponent<Animation>();

		animCam=GetComponent<Animation>();

		animCam.RemoveClip ("camTemp_RT_ushioniIN1");
		animCam.RemoveClip ("camTemp_RT_ushioniIN2");
		animPCRT.RemoveClip ("RT_ushioniIN1");
		animPCRT.RemoveClip ("RT_ushioniIN2");
		Resources.UnloadAsset (camClip1);
		Resources.UnloadAsset (camClip2);
		Resources.UnloadAsset (pcClip1);
		Resources.UnloadAsset (pcClip2);
		Destroy (PCRT);
		Resources.UnloadUnusedAssets ();


		// The last statement of this method sets EVcamfrag again, to 0, so this value does not
		// survive the call.
		GlobalSetScript.EVcamfrag = 1;		//キー操作を復活

		PC.transform.position=new Vector3(-4.4f, 0.02f, -18.54f);
		PC.transform.eulerAngles=new Vector3(0, 125f, 0);

		uo.transform.position=new Vector3(0.276f,0.08f,-22.694f);
		uo.transform.eulerAngles=new Vector3(0, -55f, 0);

		camOya.transform.position = target.transform.position;

		animUO.applyRootMotion=false; //リアルタイム終了、リセット
		Destroy (uo);	//仮想キャラ削除

		// The two branches show complementary sets. With kamen_ON, children 0 to 5 show and 6
		// hides; without it, 0 hides and 1 to 6 show.
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) { //ご本人が仮面フラグ持ちの場合、
			for (int j = 0; j <= 5; j++) {		//仮面もオンにして、
				GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
				PCcloth.GetComponent<Renderer> ().enabled = true;
			}
		
			GameObject womanOFF = PC.gameObject.transform.GetChild (6).gameObject;
			womanOFF.GetComponent<Renderer> ().enabled = false;
		} else {
		
			//オフでリスタート
			GameObject PCcloth0 = PC.gameObject.transform.GetChild(0).gameObject;
			PCcloth0.GetComponent<Renderer> ().enabled = false;

			for (int j = 1; j <= 6; j++){	//0を除く非表示１～６を表示

				GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
				PCcloth.GetComponent<Renderer> ().enabled = true;
			}
		}

		GlobalSetScript.NowPlayRT = 0 ; //実行中フラグを始期に戻す
		GlobalSetScript.EVcamfrag = 0 ;//テストだけ特別、フリーカメラ封印を解く
	}

	void Update () {

		if (GlobalSetScript.NowPlayRT != 7) {
			return;
		}

		if (GlobalSetScript.EVcamfrag == 1000) {

			PC.transform.position=woman.transform.position;
			PC.transform.eulerAngles=woman.transform.eulerAngles;

		}
	}
}
