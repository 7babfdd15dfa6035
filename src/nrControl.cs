/*
 * Drives one enemy in the scene: it appears when the PC object comes within range, runs an attack
 * cycle with two box animators and two kabedama objects, reacts to weapon hits on a body collider
 * and a weak-point collider, and disappears on death or on a global reset. Progress is kept in the
 * integer enActionFrag, which moves from 0 (placed) through 1 (armed), 2 (attacking), 3 (down) and
 * 4 (hit while down) to 5 (dead or removed). Update handles pauses, arming, appearance and a
 * two-frame reset. The public methods take hit reports and timing calls that move or roll back
 * that state. Several steps write the renderer's shared material, so the base colour is restored
 * in OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class nrControl : MonoBehaviour {
	/// <summary>
	/// Child at index 1; its active state is the test used throughout for whether the enemy is
	/// currently shown.
	/// </summary>
	GameObject nrModel;
	Renderer nrRend;
	GameObject nrKoshi;
	GameObject colDM;
	GameObject colWPDM;
	GameObject nr_kage;
	GameObject kabedama1, kabedama2;
	GameObject kbdm1_Model, kbdm2_Model;
	Animator kbdm1Animator, kbdm2Animator;
	AudioSource kbdm1AudioS, kbdm2AudioS;
	GameObject boxA1, boxA2;
	Animator boxA1Animator, boxA2Animator;
	GameObject kemuriMaker;
	EFkemuri EFkemuriScript;
	Vector3 kemuri1Pos, kemuri2Pos;
	camShake camShakeScript;

	/// <summary>
	/// Starts at 10 and is set back to 10 on reset. One weak-point hit of 10 or 15 brings it to 0
	/// or -5, so a single hit while down kills.
	/// </summary>
	int dm_HP;
	/// <summary>
	/// Action state 0 to 5 as described above; many checks compare with these numbers (&lt;3,
	/// &gt;=4), so any new state must keep the order.
	/// </summary>
	int enActionFrag;
	/// <summary>
	/// True in normal play; false only between removal and re-placement during a reset, which keeps
	/// the appearance block from firing in between.
	/// </summary>
	bool dmSetFrag;
	bool attackSwichFrag; //見送り防止。護符接触後の接近攻撃用。
	/// <summary>
	/// Distance to PC, refreshed each active frame; appearance needs it between 0.3 and 50.
	/// </summary>
	float distEP;
	/// <summary>
	/// Name of whatever the downward ray last hit. It keeps its old value when nothing is hit, and
	/// it picks the start point in ENattack and ENattack_Sec.
	/// </summary>
	string dmUnderName;

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	NowCam NowCamScript;
	Text messageText;
	Image Btn_Close;
	GameObject PC;
	PCmotion PCmotionScript;
	GameObject BGM_Introer;
	BGMplay BGMplayScript;
	GameObject BGM_Looper;
	Animator ENanimator;

	string sceneName;
	nrSet nrSetScript;
	bool dmFadeRunning; //0401追記

	//0139追記 Sounds                           
	AudioSource audioS;
	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syutugen;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_guard;
	public AudioClip SE_dead_nr;
	public AudioClip SE_dosun;
	public AudioClip SE_dosunL;
	//0139追記ここまで

	//0329追記 Prefabs
	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	/// <summary>
	/// The single live guard effect; while it exists FitGuardLight makes no new one, and Update
	/// destroys it once the state reaches 4.
	/// </summary>
	GameObject PT_guardEN;


	void Awake ()
	{
		Global_Null=GameObject.Find("Global_Null");
		GlobalSetScript=Global_Null.GetComponent<GlobalSet>();
		//ｚ軸回転をしていてもEmissiveを常時発行にしたいのでInspectorから移す。Rendererの後ろの引き数=Sub Mesh番号
		nrModel = gameObject.transform.GetChild (1).gameObject;
		nrRend = nrModel.GetComponent<Renderer> ();
		// Sets the base grey of 0.59 on the shared material, the same value that enEmissiveRev and
		// OnDestroy restore.
		nrRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));

		//0302 ISURUなら最初から光っていてほしいため追記
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			nrRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1);	
		}
	}


	void Start(){
		//Awakeでは確実にnullが発生するので、Prefab外で存在している参照を取りに行く処理は必ずStart()かUpdate()で行う。
		nrKoshi=transform.Find("nurikabe/koshi").gameObject;
		colDM=transform.Find("col_nr").gameObject;
		// Both colliders start off. The appearance block enables colDM, and only ENopenWP enables
		// colWPDM.
		colDM.GetComponent<MeshCollider>().enabled=false;
		colWPDM = colDM.transform.Find ("colWP_nr").gameObject;
		colWPDM.GetComponent<MeshCollider>().enabled=false;
		nr_kage = transform.Find("nr_kage").gameObject;

		// The kabedama scale works as a flag: zero means at rest and free to launch, one means
		// launched.
		kabedama1 = GameObject.Find ("kabedama1");
		kabedama2 = GameObject.Find ("kabedama2");
		kbdm1_Model = kabedama1.transform.Find ("kbdm_Model").gameObject;
		kbdm2_Model = kabedama2.transform.Find ("kbdm_Model").gameObject;
		kbdm1Animator = kbdm1_Model.GetComponent<Animator> ();
		kbdm2Animator = kbdm2_Model.GetComponent<Animator> ();

		kbdm1AudioS = kbdm1_Model.GetComponent<AudioSource> ();
		kbdm2AudioS = kbdm2_Model.GetComponent<AudioSource> ();

		boxA1 = GameObject.Find ("boxA1");
		boxA2 = GameObject.Find ("boxA2");
		boxA1Animator = boxA1.GetComponent<Animator> ();
		boxA2Animator = boxA2.GetComponent<Animator> ();

		kemuriMaker = GameObject.Find ("kemuriMaker");
		EFkemuriScript = kemuriMaker.GetComponent<EFkemuri> ();

		GameObject camShake_temp = GameObject.Find ("camShake_temp");
		camShakeScript = camShake_temp.GetComponent<camShake> ();

		dm_HP=10;
		enActionFrag=0;
		dmSetFrag = true;
		attackSwichFrag = false;
		dmFadeRunning = false;

		NowCamScript=Global_Null.GetComponent<NowCam>();
		messageText=GameObject.Find("message").GetComponent<Text>();
		Btn_Close=GameObject.Find("Btn_Close").GetComponent<Image>();
		PC=GameObject.Find("PC");
		PCmotionScript=PC.GetComponent<PCmotion>();
		BGM_Introer=GameObject.Find("BGM_Introer");
		BGMplayScript=BGM_Introer.GetComponent<BGMplay>();
		BGM_Looper=GameObject.Find("BGM_Looper");
		ENanimator=GetComponent<Animator>();
		sceneName=SceneManager.GetActiveScene().name;

		//0432 SCENEごとに配置が異なるが、戦闘ルーチン等は同一であるところまでは共通。
		switch(sceneName){
		case "Scene_Mori":
			GameObject MoriEntrys = GameObject.Find("Mori_World");
			nrSetScript = MoriEntrys.GetComponent<nrSet>();
			break;
		case "Scene_Dou":
			GameObject DouEntrys = GameObject.Find("Dou_World");
			nrSetScript = DouEntrys.GetComponent<nrSet>();
			break;
		}

		//0139追
		//子オブジェクトに入っているオーディオソースをスクリプト無しで参照したかったので、スクリプトつきの子を別途作りそこから参照する方式をやめた
		audioS = GetComponent<AudioSource>();

	}


	void Update () {
		// EVcamfrag 1000 or 200 freezes all five animators and stops all three audio sources, and
		// skips everything below, including the collider and shadow following.
		if(GlobalSetScript.EVcamfrag==1000||GlobalSetScript.EVcamfrag==200){ 
			ENanimator.speed = 0;
			kbdm1Animator.speed = 0;
			kbdm2Animator.speed = 0;
			boxA1Animator.speed = 0;
			boxA2Animator.speed = 0;
			audioS.Stop ();
			kbdm1AudioS.Stop ();
			kbdm2AudioS.Stop ();
			return; 
		}

		// Once the state reaches 4, dmColData ignores hits, so the remaining guard effect is
		// cleared here.
		if (enActionFrag >= 4 && PT_guardEN != null) {
			Destroy (PT_guardEN);//4は死亡準備段階以降		
		}

		// Keeps the weak-point collider on the koshi bone every frame, and the shadow under it at
		// its own height.
		colWPDM.transform.position=nrKoshi.transform.position;
		Vector3 a=nr_kage.transform.position;
		a.x=nrKoshi.transform.position.x;
		a.z=nrKoshi.transform.position.z;
		nr_kage.transform.position=a;

		// While a message is shown or Btn_Close sits above -360 local y, animation halts and
		// kabedama sounds pause. Any other frame falls through and sets speed back to 1.
		if (messageText.text != string.Empty||Btn_Close.rectTransform.localPosition.y > -360) { //0301調整済
			ENanimator.speed = 0;
			kbdm1Animator.speed = 0;
			kbdm2Animator.speed = 0;
			boxA1Animator.speed = 0;
			boxA2Animator.speed = 0;
			if(kbdm1AudioS.isPlaying){kbdm1AudioS.Pause ();}
			if(kbdm2AudioS.isPlaying){kbdm2AudioS.Pause ();}
			return; }

		ENanimator.speed = 1;
		kbdm1Animator.speed = 1;
		kbdm2Animator.speed = 1;
		boxA1Animator.speed = 1;
		boxA2Animator.speed = 1;
		if(kbdm1AudioS.isPlaying){kbdm1AudioS.UnPause ();}
		if(kbdm2AudioS.isPlaying){kbdm2AudioS.UnPause ();}

		// Animators resume first, so with EVcamfrag at 1 or more the animation runs but none of
		// the logic below does.
		if (GlobalSetScript.EVcamfrag >= 1) { return; } 

		distEP = Vector3.Distance (this.transform.position, PC.transform.position);
		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (this.transform.position, Vector3.down, out hit)) { dmUnderName = hit.transform.name;}

		//0402追記 boxは常に登場させており、護符による封印が解かれていない場合は動作させないようにnrControlに実装(=boxの中に入れておく)。
		if (nrModel.activeSelf && GlobalSetScript.joutaiList.Contains("hashi_Broken")
			&& enActionFrag<3 && enActionFrag==0) {
			enActionFrag = 1;
			ENanimator.SetInteger ("nrNow", 0);
			kbdm1Animator.SetInteger ("kbdmNow", 0);
			kbdm2Animator.SetInteger ("kbdmNow", 0);
			boxA1Animator.SetInteger ("boxANow", 0);
			boxA2Animator.SetInteger ("boxANow", 0);
			if(!attackSwichFrag){
				attackSwichFrag = true;
				ENattackStart();
			}
		}

		// Appearance needs a hidden model, a state other than 5, no reset in progress and PC
		// within 0.3–50 units. For example, at distance 20 after a reset, children 0–5 are
		// switched on, which requires at least six children. The state returns to 0, and the body
		// collider is enabled.
		if (enActionFrag != 5 && dmSetFrag && distEP >= 0.3f && distEP <=50f&& nrModel.activeSelf==false) {
			for (int i = 0; i <= 5; i++) {
				gameObject.transform.GetChild (i).gameObject.SetActive (true);
			}
			transform.localScale = new Vector3 (1, 1, 1);
			ENanimator.SetInteger ("nrNow", 0);
			kbdm1Animator.SetInteger ("kbdmNow", 0);
			kbdm2Animator.SetInteger ("kbdmNow", 0);
			boxA1Animator.SetInteger ("boxANow", 0);
			boxA2Animator.SetInteger ("boxANow", 0);
			enActionFrag=0;
			colDM.GetComponent<MeshCollider>().enabled=true;
			attackSwichFrag = false;//0402追記
			// Started by name; the dmFadeRunning flag inside makes a second start exit at once.
			StartCoroutine ("nrFadeCor");
			GameObject PT_nrAppear = Instantiate (PT_OnRevEN_prfb); //0329追記 Prefabの利用によるラムダ化
			PT_nrAppear.name = PT_OnRevEN_prfb.name + transform.name + "On";
			PT_nrAppear.transform.position = transform.position;
			PT_nrAppear.transform.localScale = new Vector3 (2f, 2f, 2f);
			playSE_nr ("OFF", SE_syutugen, 0.85f); //0330追記 SEアウトライン反映状況が不十分
		}

		// Second frame of a reset. The model was hidden by ENremove the frame before, so
		// nrHaichi(1) re-places it. "nr" is cleared, and the state goes back to 0 so appearance
		// can fire on a later frame.
		if (dmSetFrag==false) {
			if (GlobalSetScript.enResetFrag.Contains ("nr")) {
				if (!nrModel.activeSelf) {
					for (int i = 1; i <= 1; i++) {
						nrSetScript.nrHaichi (i); //0404訂正 印のON／OFFは他の箇所に任せる
					}
				}
				GlobalSetScript.enResetFrag.Remove ("nr");
			}
			enActionFrag = 0;
			dmSetFrag = true;
		}

		// First frame of a reset: removes a shown enemy and refills HP. Clearing dmSetFrag makes
		// the block above run on the next frame, not this one, because it sits earlier in Update.
		if (GlobalSetScript.enResetFrag.Contains("nr") && dmSetFrag) {
			if (nrModel.activeSelf) {
				ENremove();
			}
			dm_HP = 10;
			dmSetFrag = false;
		}

		// Outside EVcam01 and with paramList[0] above zero, a kabedama at scale exactly one gets
		// its loop started if it is silent.
		if (NowCamScript.NowCamera.name != "EVcam01" && GlobalSetScript.paramList [0] > 0) {
			if (kabedama1.transform.localScale == new Vector3 (1, 1, 1) && !kbdm1AudioS.isPlaying) { kbdm1AudioS.Play (); }
			if (kabedama2.transform.localScale == new Vector3 (1, 1, 1) && !kbdm2AudioS.isPlaying) { kbdm2AudioS.Play (); }
		}
	}


	IEnumerator nrFadeCor(){//0401追記 nrが出現する時徐々に透過度を変えるコルーチン
		if(dmFadeRunning){ yield break;}
		dmFadeRunning=true;
		nrRend.sharedMaterial.color=new Color (0.59f, 0.59f, 0.59f, 0f);

		// Alpha rises by 0.025 per physics step, about 40 fixed updates from 0 to 1. The last
		// assignment snaps it to exactly 1.
		while (nrRend.sharedMaterial.color.a<1f) {
			nrRend.sharedMaterial.color+=new Color (0f, 0f, 0f, 0.025f);
			yield return new WaitForFixedUpdate ();
		}
		nrRend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);

		dmFadeRunning=false;
	}


	public void dmColData(GameObject WhatB,Vector3 WhereP){//印をかざす
		// State 4 and above ignores hits. At states 0–2 every hit shows the guard effect and a
		// slash knocks the enemy down to 3. At state 3 only the guard effect shows.
		if (enActionFrag >= 4) { return; }
		if (enActionFrag <= 2) {
			FitGuardLight (WhatB, WhereP);
			if (WhatB.name == "ef_slash"||WhatB.name == "ef_slash2") {  //0330訂正 ef_slash2は訂正に伴い追記
				ENdown ();
			}
		} else {
			FitGuardLight (WhatB, WhereP);
		}
	}

	void FitGuardLight(GameObject WhatB, Vector3 WhereP){//0330追記 護符受け流しStar
		if (PT_guardEN != null) { return; } //0330はじめのFitSwordの受けStarの使いまわしリスクを排除しておく
		playSE_nr ("OFF", SE_guard, 0.85f); //0330追記 SEアウトライン反映状況が不十分
		PT_guardEN=Instantiate(PT_guardEN_prfb);
		PT_guardEN.name = PT_guardEN_prfb.name +"nr";
		float pcx = PC.transform.position.x;
		float pccy = PC.transform.position.y;

		// Placement depends on the weapon name. Any other name leaves the effect at the prefab's
		// own position, although the guard sound has already played.
		switch (WhatB.name) {
		// Put at the hit point but at PC's height.
		case "ef_bomb1":
			PT_guardEN.transform.position = WhereP;
			Vector3 P_guardYpo=PT_guardEN.transform.position;
			P_guardYpo.y = pccy;
			PT_guardEN.transform.position=P_guardYpo;
			break;

		case "ef_slash":case "ef_slash2":
			// Moved 1.2 up and 1 forward along PC's own axes, then x is set back to PC's x. For
			// example, PC at (5,0,0) facing +z gives (5,1.2,1).
			PT_guardEN.transform.position = PC.transform.position;
			PT_guardEN.transform.eulerAngles = PC.transform.eulerAngles;
			PT_guardEN.transform.Translate (0f, 1.2f, 1f, Space.Self); //0327訂正 prefabの位置修正により数値変更
			Vector3 P_guardENpo=PT_guardEN.transform.position;
			P_guardENpo.x = pcx;//0326追記 Prefabのひっかかりによる暫定対処
			PT_guardEN.transform.position = P_guardENpo;
			Global_Null.SendMessage ("jinkiKaifuku","enGuard"); //0330 receiveFragに対応させた形に変更
			break;
			
		case "ef_kagami":
			PT_guardEN.transform.position = PC.transform.position;
			PT_guardEN.transform.eulerAngles = PC.transform.eulerAngles;
			PT_guardEN.transform.Translate (0f, 2f, 1f, Space.Self); //0327訂正 prefabの位置修正により数値変更
			Vector3 P_guardEN=PT_guardEN.transform.position;
			P_guardEN.x = pcx;//0326追記 Prefabのひっかかりによる暫定対処
			PT_guardEN.transform.position = P_guardEN;
			break;
		}
	} //ここまで


	void ENdown(){
		// State 3 blocks arming and ENattack, and makes dmColWPdata accept the next weak-point
		// hit.
		enActionFrag = 3;
		playSE_nr ("OFF", SE_dead_nr, 0.85f);
		ENanimator.SetTrigger ("nrGoDown");
	}

	public void ENdownKemuri(){//0329追記
		// Passes a kind name, the enemy's position and a value of 30 to cloneKemuri, then shakes
		// the camera at that position with 1.
		string kemuriKind = "nr_down_Kemuri";
		Vector3 kemuriPos = transform.position;
		float vols = 30f;
		EFkemuriScript.cloneKemuri (kemuriKind,kemuriPos,vols);
		playSE_nr ("OFF", SE_dosunL, 0.85f);
		Vector3 cs = transform.position;
		camShakeScript.camShake_ON(cs,1);
	}

	public void ENopenWP(){
		// WPRev_nr turns this off again only while the state is 3 or less, so a hit that reached 4
		// leaves it on.
		colWPDM.GetComponent<MeshCollider>().enabled=true;
	}

	public void ENwakeUp(){
		// A state of 4 or more means the weak point was hit during the down, so the enemy dies
		// instead of getting up.
		if(enActionFrag>=4){ ENdead (); return; }
		ENanimator.SetTrigger ("nrGoWakeUp");
	}

	public void WPRev_nr(){
		if (enActionFrag <= 3) {
			colWPDM.GetComponent<MeshCollider>().enabled=false;
		}
	}

	public void ENwakeUp_after(){
		if (nrModel.activeSelf && enActionFrag<4) {
			// Back to 0 with attackSwichFrag cleared, so on the next frame Update re-arms and
			// calls ENattackStart again.
			enActionFrag = 0;
			attackSwichFrag = false;
		}
	}


	public void dmColWPdata(GameObject WhatWpB,Vector3 WhereWpP){
		// Only state 3 accepts a hit. Moving to 4 first makes any later report ignored. Names
		// other than the three listed still reach 4 without damage, and ENwakeUp then calls
		// ENdead.
		if (enActionFrag >= 4) { return; }
		if (enActionFrag==3) {
			enActionFrag = 4;
			Vector3 thisWpP = transform.position + new Vector3(0, 2.2f , 0);
			switch (WhatWpB.name) {
			case "ef_slash":case "ef_slash2":
				playSE_nr ("OFF", SE_NGhit, 0.85f);
				HP_dm (thisWpP, 10);
				break;
			 case "ef_bomb1":
				playSE_nr ("OFF", SE_MThit, 0.85f);
				HP_dm (thisWpP, 15);
				break;
			 case "ef_kagami":
				playSE_nr ("OFF", SE_KGhit, 0.85f);
				HP_dm (thisWpP, 15);
				break;		
			}
		}
	}

	void HP_dm (Vector3 thisWpP,int Datai) {
		//0329追記 Prefab
		dm_HP -= Datai;
		nrRend.sharedMaterial.SetColor ("_Color", new Color (1f, 0.7f, 0.7f, 1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){  //0302追記
			nrRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 2);	
		}
		GameObject PT_hitEN = Instantiate (PT_hitEN_prfb);
		PT_hitEN.name = PT_hitEN_prfb.name + transform.name;
		PT_hitEN.transform.position = thisWpP;
		PT_hitEN.transform.eulerAngles = transform.eulerAngles;//0329追記 なぜかedior上はAxisのLocalはRotationのLocalと一致しないのでPCmotionでやったことをもう一度実施
		PT_hitEN.transform.Translate (0f, 0f, 0.5f, Space.Self);//0329追記 あまりに重なると被弾エフェクトが見えないので、生物で1.5f程度、印で0.5~1f程度
		if (dm_HP<=0) {ENdead ();}
		Invoke ("enEmissiveRev",0.1f);
	}

	void enEmissiveRev(){//0302 発光サインを青→白に変更
		nrRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){  //0302追記
			nrRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1);	
		}
	}

	public void ENattackStart(){
		//0401 box(墓場)からの攻撃をnrのアクションに同期するために追記。
		if(nrModel.activeSelf && enActionFrag==1 && GlobalSetScript.joutaiList.Contains("hashi_Broken")
			&& kabedama1.transform.localScale==new Vector3(0, 0, 0) && enActionFrag<2){
			enActionFrag = 2;
			ENanimator.SetTrigger ("nrGoAttack");
			boxA1Animator.SetTrigger ("boxAGo");
		}
	}

	public void ENattackFuriwake(){
		// Picks kabedama1 when it is at rest, otherwise kabedama2.
		if(kabedama1.transform.localScale==new Vector3(0, 0, 0)){
			ENattack ();
		}else{
			ENattack_Sec ();
		}
	}

	void ENattack(){
		// State below 3 means a downed or dead enemy launches nothing. The kabedama is shown at
		// scale one at the world origin and moved by the scene's own trigger.
		if(nrModel.activeSelf && GlobalSetScript.joutaiList.Contains("hashi_Broken") && enActionFrag<3){ 
			kabedama1.transform.localScale = new Vector3(1, 1, 1);
			kabedama1.transform.position = new Vector3(0, 0, 0);

			switch(sceneName)
			{
			case "Scene_Mori":
				kbdm1Animator.SetTrigger ("kbdmMoriGo");
				break;
			case "Scene_Dou":
				kbdm1Animator.SetTrigger ("kbdmDouGo");
				break;
			}

			string kemuriName = "kbdm1_start";
			// On any other floor name, kemuri1Pos keeps its last value, which is the zero vector
			// before the first set.
			switch (dmUnderName) {
			case "Mori_yuka02":
				kemuri1Pos = new Vector3(54.97f, -1.6647f, 37.253f);
				break;
			case "Dou_yuka2":
				kemuri1Pos = new Vector3(3.44f, -8.02f, -12.12f);
				break;
			}

			float vols = 20f;
			EFkemuriScript.cloneKemuri (kemuriName, kemuri1Pos,vols);
			playSE_nr ("OFF", SE_dosun, 0.85f);
		}
	}

	public void kbdm1Modosu(){
		// Scale zero puts kabedama1 back at rest. This lets ENattackStart pick it again and stops
		// Update from restarting its sound.
		kabedama1.transform.localScale = new Vector3(0, 0, 0);
		kbdm1AudioS.Stop ();
	}

	public void ENattackStart_Sec(){//s
		// Same as ENattackStart, but for kabedama2 and boxA2.
		if(nrModel.activeSelf && enActionFrag==1 && GlobalSetScript.joutaiList.Contains("hashi_Broken")
			&& kabedama2.transform.localScale==new Vector3(0, 0, 0) && enActionFrag<2){ 
			enActionFrag = 2;
			ENanimator.SetTrigger ("nrGoAttack");
			boxA2Animator.SetTrigger ("boxAGo");
		}
	}//e

	void ENattack_Sec(){//s
		// Same as ENattack, but for kabedama2 and kemuri2Pos.
		if(nrModel.activeSelf && GlobalSetScript.joutaiList.Contains("hashi_Broken") && enActionFrag<3){ 
			kabedama2.transform.localScale = new Vector3(1, 1, 1);
			kabedama2.transform.position = new Vector3(0, 0, 0);

			switch(sceneName)
			{
			case "Scene_Mori":
				kbdm2Animator.SetTrigger ("kbdmMoriGo");
				break;
			case "Scene_Dou":
				kbdm2Animator.SetTrigger ("kbdmDouGo");
				break;
			}

			string kemuriName = "kbdm2_start";
			switch (dmUnderName) {
			case "Mori_yuka02":
				kemuri2Pos = new Vector3(54.97f, -1.6647f, 37.253f);
				break;
			case "Dou_yuka2":
				kemuri2Pos = new Vector3(3.44f, -8.02f, -12.12f);
				break;
			}

			float vols = 20f;
			EFkemuriScript.cloneKemuri (kemuriName, kemuri2Pos,vols);
			playSE_nr ("OFF", SE_dosun, 0.85f);
		}
	}//e

	public void kbdm2Modosu(){//s
		kabedama2.transform.localScale = new Vector3(0, 0, 0);
		kbdm2AudioS.Stop ();
	}//e

	public void ENattackEnd(){
		// Only an attack in progress falls back to armed; a down or dead state reached mid-attack
		// is kept.
		if (enActionFrag == 2) {
			enActionFrag=1;
		}
	}

	void enActionFragRev(){
		// Unlike ENattackEnd, sets state 1 from any state.
		enActionFrag = 1;
	}


	void ENdead(){
		// State 5 keeps the appearance block from firing until a reset sets the state back to 0.
		colDM.GetComponent<MeshCollider> ().enabled = false;
		enActionFrag = 5;
		ENanimator.SetTrigger ("nrGoDead");
		playSE_nr ("OFF", SE_dead_nr, 0.85f); //0330訂正 アニメーションのClip Startとの間の時差を埋める再生に。
	}

	public void ENdeadKemuri(){//0329追記
		string kemuriKind = "nr_dead_Kemuri";
		Vector3 kemuriPos = transform.position + new Vector3(0, 0.3f, 0);
		float vols = 30f;
		EFkemuriScript.cloneKemuri (kemuriKind,kemuriPos,vols);
		playSE_nr ("OFF", SE_dosunL, 0.85f);
		Vector3 cs = transform.position;
		camShakeScript.camShake_ON(cs,1);
		// Silences both kabedama loops so they do not outlast the death.
		if(kbdm1AudioS.isPlaying){kbdm1AudioS.Stop ();}
		if(kbdm2AudioS.isPlaying){kbdm2AudioS.Stop ();}
	}

	public void ENdeadAfter(){
		// The effect is turned -90° about world X, raised 1 world unit and scaled to 2. Then
		// Global_Null is told the enemy's name, and children 0–5 are hidden.
		GameObject PT_ENdead_After_prfb = Instantiate (PT_OnRevEN_prfb); //0329追記 Prefabの利用によるラムダ化
		PT_ENdead_After_prfb.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		PT_ENdead_After_prfb.transform.position = transform.position;
		PT_ENdead_After_prfb.transform.eulerAngles = transform.eulerAngles;
		PT_ENdead_After_prfb.transform.Rotate (-90f,0f,0f,Space.World);//0327追記 アニメーションじゃ無理！っぽかったので実装
		PT_ENdead_After_prfb.transform.Translate (0f,1f,0f,Space.World);
		PT_ENdead_After_prfb.transform.localScale = new Vector3 (2f, 2f, 2f);
		playSE_nr ("OFF", SE_syoshitsu, 0.85f); //0330訂正 鳴りきるまで影響がわからないので元の位置で
		Global_Null.SendMessage("jinkiKaifuku",transform.name);
		for (int i = 0; i <= 5; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}
		transform.localScale = new Vector3 (0, 0, 0);
		// In Scene_Mori the loop fades, stops at 1.5 s, and the new intro starts at 2 s, leaving a
		// 0.5 s gap.
		if (sceneName == "Scene_Mori") {
			BGM_Looper.SendMessage ("BGMfadeOUT", 0.01f);
			Invoke ("MoriBGMstop", 1.5f);
			Invoke ("MoriBGMchange", 2f);
		}
	}
	void MoriBGMstop(){
		BGMloop BGMLooperScript = BGM_Looper.GetComponent<BGMloop> ();
		BGMLooperScript.BGMstop();
	}
	void MoriBGMchange(){
		int setbgm=0;
		BGMplayScript.BGMintro("BGM_kaze1","BGM_kaze2",setbgm,0.23f);
		BGM_Introer.SendMessage ("BGMfadeIN", 0.0025f);
	}


	void ENremove(){
		// Same disappearance as ENdeadAfter but with no notification and no music change. It is
		// only reached from the reset path in Update.
		enActionFrag=5;
		attackSwichFrag = false;

		GameObject PT_ENremove_prfb = Instantiate (PT_OnRevEN_prfb); //0329追記 Prefabの利用によるラムダ化
		PT_ENremove_prfb.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		PT_ENremove_prfb.transform.position = transform.position;
		PT_ENremove_prfb.transform.eulerAngles = transform.eulerAngles;
		PT_ENremove_prfb.transform.Rotate (-90f,0f,0f,Space.World);//0327追記 アニメーションじゃ無理！っぽかったので実装
		PT_ENremove_prfb.transform.Translate (0f,1f,0f,Space.World);
		PT_ENremove_prfb.transform.localScale = new Vector3 (2f, 2f, 2f);
		// NoLayer makes this the source's own clip, so a later Stop on audioS cuts it.
		playSE_nr ("NoLayer", SE_syoshitsu, 0.85f); //0330訂正 鳴りきるまで影響がわからないので元の位置で
		colDM.GetComponent<MeshCollider> ().enabled = false;
		for (int i = 0; i <= 5; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}
		transform.localScale = new Vector3 (0, 0, 0);
	}


	public void playSE_nr(string loopOnOff,AudioClip SEname,float onryou){
		// During EVcamfrag 1000 or ATfrag 8 and above, any request just stops the source. An
		// unknown mode string does nothing.
		if(GlobalSetScript.EVcamfrag==1000 || PCmotionScript.ATfrag >= 8){ audioS.Stop ();return; } //0330追記 死亡演出とEVcam中の発生音を抑えた。
		switch(loopOnOff)
		{
		case "Stop":
			audioS.Stop();
			break;
		case "ON":
			audioS.loop=true;
			audioS.clip = SEname;
			audioS.volume=onryou;
			audioS.Play();
			break;
		case "OFF":
			audioS.loop=false;
			// PlayOneShot leaves clip and volume untouched, so these sounds can overlap each other
			// and a looping clip.
			audioS.PlayOneShot (SEname,onryou);
			break;
		case "NoLayer":
			audioS.loop=false;
			audioS.clip=SEname;
			audioS.volume=onryou;
			audioS.Play();
			break;
		}
	}


	void OnDestroy(){//0302追記 HowToPlayでPC倒すと、nrRevで色情報がsharedの方に記録されるため次回ゲームプレイで光るようになる
		// Restores the same defaults that Awake sets.
		nrRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			nrRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1);	
		}
	}


}
