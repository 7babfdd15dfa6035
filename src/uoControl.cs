/*
 * Drives one enemy object in "Scene" and "Scene_Dou". Start gathers scene objects, and FixedUpdate
 * runs a state machine held in enActionFrag and moves the CharacterController. Update turns the
 * body toward the helper gengonUO, which turnEN aims at the PC. Collision reports come in through
 * bodyColData and dmColData, and HP_dm lowers dm_HP and either schedules a reset or starts ENdead.
 * Death then runs as an Invoke chain ending in a scene load, and GlobalSetScript.EVcamfrag at 1000
 * stops movement and audio throughout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class uoControl : MonoBehaviour
{
	/// <summary>
	/// Read once in Start; a scene other than the two names matches no case in the per-scene
	/// switches.
	/// </summary>
	string sceneName;

	GameObject uoModel;
	Renderer uoRend;

	CamInOut CamInOutScript;

	GameObject col_uo;
	GameObject col_uoHead;

	GameObject VS_BossCol_01;
	Renderer VS_BossCol_01Rend;

	GameObject gengonUO;
	GameObject boxF;
	Animator boxFAnimator;

	GameObject uoDead_EVNull;
	GameObject uoDead_PcNull;

	/// <summary>
	/// dm_HPshoki keeps the starting health so CorParamBoss can size one bar step as 1/dm_HPshoki
	/// of the bar's x scale.
	/// </summary>
	int dm_HP;
	int dm_HPshoki;
	GameObject bar_boss;
	Renderer barBossRend;

	/// <summary>
	/// Values used: 0 far or reset, 1 turning toward the PC, 2 moving forward with the attack
	/// colliders on, 3 after touching the PC or when ATfrag reaches 8, 4 hit, 5 dead. FixedUpdate
	/// only re-chooses a state while it is below 5.
	/// </summary>
	int enActionFrag;
	/// <summary>
	/// uoUnariFrag limits the far-range sound and boxF trigger to one play until uoUnariOFF clears
	/// it. UOturnFrag stays true from turnEN until Update gets the yaw within 3 degrees, and
	/// uoAttack is skipped meanwhile.
	/// </summary>
	bool uoUnariFrag;
	bool UOturnFrag;
	bool uoDamageFrag;

	/// <summary>
	/// EP is this object to the PC, EC this object to VS_BossCol_01, and CP VS_BossCol_01 to the
	/// PC. Update reads the distEP left by the last FixedUpdate.
	/// </summary>
	float distEP;
	float distEC;
	float distCP;
	
	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Text messageText;

	GameObject kemuriMaker;
	EFkemuri EFkemuriScript;

	camShake camShakeScript;

	GameObject BGM_Looper;
	GameObject Event_SE1;
	eventSE eventSE1Script;

	GameObject PC;
	PCmotion PCmotionScript;
	Animator PCanimator;

	Fade FadeScript;
	Image Btn_Close;

	GameObject camTempLegacy;
	Camera EVcam01;
	Animation animCam;
	AnimationClip camClip1;

	//SE
	AudioSource audioS;
	AudioSource audioS2;
	AudioClip maeSEname;
	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_guard;
	public AudioClip SE_unari_uo;
	public AudioClip SE_walk_uo;
	public AudioClip SE_dead_uo;
	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	/// <summary>
	/// FitGuardLight spawns a new effect only while this is null, which a destroyed Unity object
	/// also compares as.
	/// </summary>
	GameObject PT_guardEN;

	//EN操作用
	public float moveSpeed_Out;
	public float moveSpeed_Dou;
	public float moveSpeed_Back;
	float gravity = 20.0F;
	/// <summary>
	/// Persists between steps: y collects gravity, and the whole vector is replaced only when
	/// grounded and a case assigns it.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;
	CharacterController ENcontroller;
	Animator ENanimator;

	//浴びるフェード
	float henkachi;
	bool toutatsuFrag;

	void Start ()
	{
		sceneName = SceneManager.GetActiveScene().name;
		
		//GameObject
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		
		//ENの初期化
		uoModel = gameObject.transform.GetChild (1).gameObject;
		uoRend = uoModel.GetComponent<Renderer>();
		// These writes go to sharedMaterial, so every renderer using it changes and the values
		// persist; OnDestroy writes the same defaults back.
		uoRend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1f));
		uoRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.15f,0.15f,0.15f));
		
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0.15f,0.15f,0.15f));//エミッシブ
			uoRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);//不透明度
			uoRend.sharedMaterial.SetFloat("_Tweak_transparency", 0f);//透明度
		}
		
		//Others
		if(GlobalSetScript.joutaiList.Contains("Battle_Boss1") == true){
			switch(sceneName){
				case "Scene":
					if(GlobalSetScript.joutaiList.Contains("Clear_Boss1") == true) return;
					break;
				case "Scene_Dou":
					if(GlobalSetScript.joutaiList.Contains("Clear_Boss1Rev") == true) return;
					break;
			}

			// Both attack colliders start off; uoAttack turns them on when entering state 2.
			col_uo = transform.Find("col_uo").gameObject;
			col_uo.GetComponent<MeshCollider>().enabled = false;

			col_uoHead = transform.Find("col_uoHead").gameObject;
			col_uoHead.GetComponent<MeshCollider>().enabled = false;

			//colVS_BossCol_01
			VS_BossCol_01 = GameObject.Find("VS_BossCol_01");
			VS_BossCol_01Rend = VS_BossCol_01.GetComponent<Renderer>();

			gengonUO = GameObject.Find("gengonUO");

			//boxF
			boxF = GameObject.Find("boxF");
			boxFAnimator = boxF.GetComponent<Animator>();

			//消滅時の演出
			uoDead_EVNull = GameObject.Find("uoDead_EVNull");
			uoDead_PcNull = uoDead_EVNull.transform.Find("uoDead_PcNull").gameObject;
			
			//HPdm
			switch(sceneName){
				case "Scene":
					dm_HP = 120;
					break;
				case "Scene_Dou":
					dm_HP = 140;
					break;
			}
			dm_HPshoki = dm_HP;
			bar_boss = GameObject.Find("bar_boss");
			barBossRend = bar_boss.GetComponent<Renderer>();

			//EN固有
			uoUnariFrag = false;
			UOturnFrag = false;
			uoDamageFrag = false;
			enActionFrag = 0;
			
			//Others
			messageText = GameObject.Find("message").GetComponent<Text>();
			kemuriMaker = GameObject.Find("kemuriMaker");
			EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
			
			GameObject camShake_temp = GameObject.Find("camShake_temp");
			camShakeScript = camShake_temp.GetComponent<camShake>();
			
			BGM_Looper = GameObject.Find("BGM_Looper");

			//SE_EV
			
			Event_SE1 = GameObject.Find("Event_SE1");
			eventSE1Script = Event_SE1.GetComponent<eventSE>();
			
			//GameObject
			PC = GameObject.Find("PC");
			PCmotionScript = PC.GetComponent<PCmotion>();
			PCanimator = PC.GetComponent<Animator>();
			
			FadeScript = Global_Null.GetComponent<Fade>();
			Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
			
			camTempLegacy = GameObject.Find("camTempLegacy");
			EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
			
			//ENcontroller
			ENcontroller = GetComponent<CharacterController>();
			ENanimator = GetComponent<Animator>();
			audioS = GetComponent<AudioSource>();
			audioS2 = uoModel.GetComponent<AudioSource>();
			
			//ゲンジツ感フェード初期化
			henkachi = 0.15f;
			toutatsuFrag = false;
		}
	}
	
	
	void FixedUpdate ()
	{
		//ゲンジツ感フェード
		if(uoModel.activeSelf == false) return;
		
		// Example: after a hit henkachi is 1, so 0.04 is taken each step: 0.96, 0.92 and so on
		// down to 0.16. The 22nd step gives 0.12, which is clamped to 0.15, and the flag clears.
		if(henkachi >= 1f || toutatsuFrag == true){
			toutatsuFrag = true;
			henkachi -= 0.04f;
			if(henkachi < 0.15f) {
				henkachi = 0.15f;
				toutatsuFrag = false;
			}
		}
		uoRend.sharedMaterial.SetColor("_EmissionColor", new Color(henkachi,henkachi,henkachi));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetColor("_Emissive_Color", new Color(henkachi,henkachi,henkachi));
		}
		
		//↑********↑********↑********↑********↑********↑********↑********↑********↑********↑********↑********↑********↑
		
		//EVcamfrag
		if(GlobalSetScript.EVcamfrag == 1000){
			audioS2.Stop();
			return;
		}
		
		// ATfrag at 8 or more forces state 3 and the idle animation, with the sound played once.
		if(PCmotionScript.ATfrag >= 8){
			audioS2.Stop();
			enActionFrag = 3;
			ENanimator.SetInteger("uoNow", 0);
			if(uoUnariFrag == false){
				uoUnariFrag = true;
				playSE_uo("OFF", SE_unari_uo, 1f);
			}
			return;
		}
		
		// A shown message, or Btn_Close raised above y -360, freezes the animator and silences
		// both sources; the else branch restores normal speed when both end.
		if(messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360){
			ENanimator.speed = 0f;//Animación de pausa.
			audioS.Stop();
			audioS2.Stop();
			return;
		} else {
			ENanimator.speed = 1f;//Animación de reproducción
		}
		
		// For any other nonzero EVcamfrag, state 5 is pinned to the same point ENdead uses, and
		// every state skips movement.
		if(GlobalSetScript.EVcamfrag >= 1) {
			if(enActionFrag == 5){
				//EV位置キープ
				switch(sceneName){
					case "Scene":
						transform.position = new Vector3(-1.087f, 0f, -19.82f);
						break;
					case "Scene_Dou":
						transform.position = new Vector3(58.97f, -15.7f, -13.11f);
						break;
				}
			}
			return;
		}
		
		distEP = Vector3.Distance(transform.position, PC.transform.position);
		distEC = Vector3.Distance(transform.position, VS_BossCol_01.transform.position);
		distCP = Vector3.Distance(VS_BossCol_01.transform.position, PC.transform.position);
		
		//AI状態
		if(enActionFrag < 5){
			if(distEP > 6.5f) {
				//遠い
				enActionFrag = 0;
				ENanimator.SetInteger("uoNow", 0);
				
				camShakeScript.camShake_OFF();
				
				if(uoUnariFrag == false){
					uoUnariFrag = true;
					ENanimator.SetTrigger("uoGoIdl");
					audioS2.Stop();
					playSE_uo("OFF", SE_unari_uo, 1f);
					boxFAnimator.SetTrigger("boxFGo");
				}
				
			} else {
				if(enActionFrag == 0) {
					enActionFrag = 1;
					turnEN();//振り向く
				}
				
				//振り向く前のターン攻撃停止
				if(enActionFrag == 1 && UOturnFrag == false) uoAttack();//前転ターン攻撃するか
				
			}
			
			// Being 7.7 or more from VS_BossCol_01 forces state 1 and a new turn even when the far
			// branch just set 0. This also replaces states 2, 3 and 4.
			if(distEC >= 7.7f) {
				enActionFrag = 1;
				turnEN();//振り向く
				
				//振り向く前のターン攻撃停止
				if(enActionFrag == 1 && UOturnFrag == false) uoAttack();//前転ターン攻撃するか
			}
		}
		
		// When a case's distance test fails, moveDirection keeps its last value; for example,
		// state 2 stops reassigning it once within 1.73 of the PC.
		if(ENcontroller.isGrounded){
			//移動==============================
			switch(enActionFrag){
				case 2:
					if(distEP > 1.73f) {
						//通り抜け防止
						switch(sceneName){
							case "Scene":
								moveDirection = transform.forward * moveSpeed_Out;
								break;
							case "Scene_Dou":
								moveDirection = transform.forward * moveSpeed_Dou;
								break;
						}
					}
					break;
				
				case 3:
					if(distEP > 1.6f && distEP <= 6.5f) {
						//近い
						moveDirection = transform.forward * moveSpeed_Back;
					}
					break;
				
				// States 1 and 4 move at 0.6 (Scene) or 0.65 (Scene_Dou) of full speed.
				case 1:
				case 4:
					if(distEP > 1.73f && distEP <= 6.5f) {
						//遠い
						switch(sceneName){
							case "Scene":
								moveDirection = transform.forward * moveSpeed_Out * 0.6f;
								break;
							case "Scene_Dou":
								moveDirection = transform.forward * moveSpeed_Dou * 0.65f;
								break;
						}
					}
					break;
				
				// States 0 and 5 zero the whole vector, including the collected y.
				default:
					moveDirection = transform.forward * 0;
					break;
			}
		}

		// The 1.5 factor goes on a copy, so moveDirection does not grow from step to step.
		Vector3 idouDirection = moveDirection;
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			idouDirection.x *= 1.5f;
			idouDirection.z *= 1.5f;
		}

		moveDirection.y -= gravity * Time.deltaTime;
		idouDirection.y = moveDirection.y;
		ENcontroller.Move(idouDirection * Time.deltaTime);

		//プレイヤが範囲外に出ようとしたらレッツラゴー
		if(distCP >= 6.4f){
			GlobalSetScript.EVcamfrag = 1;
			FadeScript.gamenFadeStart("OUT", "Black");
			Invoke("moshimoOut1", 1f);
		}
	}
	
	//----------
	
	public void uoUnariOFF()
	{
		uoUnariFrag = false;
	}
	
	//----------
	
	void turnEN()
	{
		// The helper is placed here and aimed at the PC at its own height, so Update only has to
		// match its yaw.
		if(UOturnFrag == true) return;
		gengonUO.transform.position = transform.position;
		Vector3 targetPosition = PC.transform.position;
		targetPosition.y = gengonUO.transform.position.y;
		gengonUO.transform.LookAt(targetPosition);
		
		if(UOturnFrag == false){
			UOturnFrag = true;
			ENanimator.SetInteger("uoNow", 1);
		}
	}

	/// <summary>
	/// Runs one second after the fade-out begins: it returns the PC to the scene's start point,
	/// clears EVcamfrag so FixedUpdate resumes, and fades in.
	/// </summary>
	void moshimoOut1()
	{
		switch(sceneName){
			case "Scene":
				PC.transform.position = new Vector3(0f, 0.02f, -18.54f);
				break;
			case "Scene_Dou":
				PC.transform.position = new Vector3(58.97f, -15.7f, -13.11f);
				break;
		}
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}
	
	//----------
	
	void Update()
	{
		if(uoModel.activeSelf == false) return;
		
		if(GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8){
			audioS2.Stop();
			return;
		}
		
		if(distEP > 6.5f){
			audioS2.Stop();//足音停止
			return;
		}
		
		//振り向く
		if(UOturnFrag == true && enActionFrag == 1) {
			if(messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360){ return; }
			//方向転換
			float dt1 = Mathf.DeltaAngle(transform.eulerAngles.y, gengonUO.transform.eulerAngles.y);
			if(Mathf.Abs(dt1) < 3f) {
				UOturnFrag = false;
			} else if(dt1 > 0f) {
				transform.Rotate(0f, (40f * Time.deltaTime), 0f);
				ENanimator.SetInteger("uoNow", 1);
				playSE_uo2("ON", SE_walk_uo, 1f);
			} else {
				transform.Rotate(0f, (-40f * Time.deltaTime), 0f);
				ENanimator.SetInteger("uoNow", 1);
				playSE_uo2("ON", SE_walk_uo, 1f);
			}
		}
	}
	
	//----------
	
	void uoAttack()
	{
		// Only state 1 leads on. States 2, 4 and 5 return here, and 0 or 3 fall through unchanged.
		if(enActionFrag == 2) return;//すでに攻撃中ならもどる
		
		if(enActionFrag >= 4){ return; }//喰らった時はキャンソル
		
		if(enActionFrag == 1) {
			enActionFrag = 2;
			
			//攻撃判定
			col_uo.GetComponent<MeshCollider>().enabled = true;
			col_uoHead.GetComponent<MeshCollider>().enabled = true;

			Vector3 colSpherePos = transform.position + new Vector3(0f, -29f, 0f);
			camShakeScript.camShake_ON(colSpherePos, 2);

			playSE_uo2("ON", SE_walk_uo, 1f);
		}
	}
	
	//----------
	
	public void bodyColData(GameObject WhatB, Vector3 WhereP)
	{	
		//----------

		if(WhatB.name == "PC"){
			//攻撃を当てた場合、Idle待機へ移行
			if(enActionFrag >= 3){ return; }//喰らった時はキャンソル
			// The sound and shake follow 0.1 s later, and uo_suguModosu returns the state to 0
			// after 1.8 s.
			enActionFrag = 3;
			Invoke("uo_seniHoeru", 0.1f);
			Invoke("uo_suguModosu", 1.8f);
		} else {
			// Any non-PC object must carry SetPropaty, and categories not listed do nothing.
			switch(WhatB.transform.GetComponent<SetPropaty>().category){
				case "kabe_col":
				case "camkabe_col":
					//攻撃判定やめる
					if(enActionFrag != 2){ return; }
					enActionFrag = 0;
					break;
				case "jingi":
					//防御
					if(enActionFrag < 4) FitGuardLight(WhatB, WhereP);
					break;
			}
		}
	}
	
	//----------
	
	void uo_seniHoeru()
	{
		// The 0.1 s delay lets ENdead run first, so a dead object skips this.
		if(enActionFrag == 5){ return; }//死んだら
		
		ENanimator.SetTrigger("uoGoIdl");
		ENanimator.SetInteger("uoNow", 0);
		audioS2.Stop();
		playSE_uo("OFF", SE_unari_uo, 1f);
		Vector3 colSpherePos = transform.position + new Vector3(0f, -30f, 0f);
		camShakeScript.camShake_ON(colSpherePos, 1);
	}
	
	//----------
	
	void FitGuardLight(GameObject WhatB, Vector3 WhereP)
	{
		// Only slash hits notify Global_Null, and names outside the three cases leave the effect
		// at the prefab's own position.
		if(PT_guardEN != null) return;
		playSE_uo("OFF", SE_guard, 0.85f);
		PT_guardEN = (GameObject)Instantiate(PT_guardEN_prfb);
		PT_guardEN.name = PT_guardEN_prfb.name + "uo";
		switch(WhatB.name){
			case "ef_slash":
			case "ef_slash2":
				PT_guardEN.transform.position = col_uo.transform.position;
				Vector3 tp1 = PC.transform.position;
				tp1.y = PT_guardEN.transform.position.y;
				PT_guardEN.transform.LookAt(tp1);
				PT_guardEN.transform.Translate(0f, 1.2f, 1.6f, Space.Self);
				Global_Null.SendMessage("jinkiKaifuku", "enGuard");//確率で
				break;
			
			case "ef_bomb1":
				PT_guardEN.transform.position = col_uo.transform.position;
				Vector3 tp2 = PC.transform.position;
				tp2.y = PT_guardEN.transform.position.y;
				PT_guardEN.transform.LookAt(tp2);
				PT_guardEN.transform.Translate(0f, 0.4f, 1.6f, Space.Self);
				break;
			
			case "ef_kagami":
				PT_guardEN.transform.position = PC.transform.position;
				PT_guardEN.transform.eulerAngles = PC.transform.eulerAngles;
				PT_guardEN.transform.Translate(0f, 2f, 1f, Space.Self);
				break;
		}
	}
	
	//----------
	
	public void dmColData(GameObject WhatB, Vector3 WhereP)
	{
		// If the state leaves 4 before uo_suguModosu2 clears uoDamageFrag 0.6 s later, another hit
		// sets 4 again but deals no damage.
		if(enActionFrag == 4){ return; }
		
		enActionFrag = 4;
		if(uoDamageFrag == true) return;
		uoDamageFrag = true;

		GameObject hitEN = (GameObject)Instantiate(PT_hitEN_prfb);
		hitEN.name = PT_hitEN_prfb.name + transform.name;
		
		// The hit effect needs this child path and is spawned for any name, but only the three
		// listed names deal damage.
		GameObject uoAtama = transform.Find("ushioni/koshi/atama").gameObject;
		hitEN.transform.position = uoAtama.transform.position;
		hitEN.transform.eulerAngles = uoAtama.transform.eulerAngles;
		hitEN.transform.Translate(-0.7f, -0.4f, 0f, Space.Self);
		
		switch(WhatB.name){
			case "ef_slash":
			case "ef_slash2":
				playSE_uo("OFF", SE_NGhit, 0.85f);//喰らい音
				HP_dm(WhereP, 10);
				break;
			
			case "ef_bomb1":
				playSE_uo("OFF", SE_MThit, 0.85f);//喰らい音
				HP_dm(WhereP, 10);
				break;
			
			case "ef_kagami":
				playSE_uo("OFF", SE_KGhit, 0.85f);//喰らい音
				HP_dm(WhereP, 10);
				break;
		}

	}
	
	/// <summary>
	/// paraMoveBoss runs first so the zero test sees the lowered dm_HP; enEmissiveRev undoes the
	/// flash colours 0.1 s later.
	/// </summary>
	void HP_dm(Vector3 WhereP, int Datai)
	{
		paraMoveBoss(Datai);
		barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(1f,1f,1f));
		uoRend.sharedMaterial.SetColor("_Color", new Color(1f,0.7f,0.7f,1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetFloat("_Unlit_Intensity", 2f);//不透明度
		}
		henkachi = 1f;//ゲンジツ感
		
		if(dm_HP <= 0){
			ENdead();
		} else {
			ENdamage();
		}
		Invoke("enEmissiveRev", 0.1f);
	}
	
	//----------
	
	void paraMoveBoss(int mainasChi)
	{
		// Clamping gives the coroutine the real change: with dm_HP at 5 and a hit of 10, dm_HP
		// becomes 0 and paraHen is -5, so the bar moves 5 steps.
		if(mainasChi != 0) {
			int paraBK = dm_HP;
			dm_HP -= mainasChi;
			if(dm_HP < 0) dm_HP = 0;
			
			int paraHen = dm_HP - paraBK;
			StartCoroutine(CorParamBoss(paraHen));
		}
	}
	
	/// <summary>
	/// Example: with dm_HPshoki at 120, a change of -10 shrinks x by 1/120 per fixed step over 10
	/// steps. The subtraction also zeroes y and z, which the following line restores.
	/// </summary>
	IEnumerator CorParamBoss(int hnk)
	{
		int hnkABS = Mathf.Abs(hnk);
		float heruAtai = 1f / (float)dm_HPshoki;
		for(int j = 1; j <= hnkABS; j++){
			Vector3 bar_bossScl = bar_boss.transform.localScale;
			if(hnk < 0){
				bar_boss.transform.localScale = bar_bossScl - new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);//hnkがマイナスなら減らす
			} else {
				bar_boss.transform.localScale = bar_bossScl + new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);//hnkがプラスなら増やす
			}
			bar_boss.transform.localScale = new Vector3(bar_boss.transform.localScale.x, bar_bossScl.y, bar_bossScl.z);
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	//----------
	
	void enEmissiveRev()
	{
		barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f,0.6f,0.6f));
		uoRend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);//不透明度
		}
	}
	
	//----------
	
	void ENdamage()
	{
		Invoke("uo_suguModosu2", 0.6f);//ターン攻撃のためのテスト
	}
	
	//----------
	
	void uo_suguModosu()
	{
		// Neither reset runs while ATfrag is 8 or more or overrides state 5; only uo_suguModosu2
		// clears uoDamageFrag.
		if(PCmotionScript.ATfrag >= 8) return;
		
		if(enActionFrag != 5){
			enActionFrag = 0;
		}
	}
	
	void uo_suguModosu2()
	{
		if(PCmotionScript.ATfrag >= 8) return;
		
		if(enActionFrag != 5){
			enActionFrag = 0;
			uoDamageFrag = false;
		}
	}
	
	//----------
	
	void ENdead()
	{
		// A repeat call while dead returns here, and so does ATfrag at 8 or more, leaving dm_HP at
		// 0 without the sequence.
		if(enActionFrag == 5) {
			return;//二重呼び出し防止
		}
		
		if(PCmotionScript.ATfrag >= 8) return;
		
		enActionFrag = 5;
		// EVcamfrag 1000 makes FixedUpdate, Update and playSE_uo2 stop audioS2 and return, which
		// also stops the "Stop" call below.
		GlobalSetScript.EVcamfrag = 1000;
		GlobalSetScript.joutaiList.Remove("BossBar_ON");
		camShakeScript.camShake_OFF();
		
		playSE_uo2("Stop", SE_dead_uo, 1f);
		
		col_uo.GetComponent<MeshCollider>().enabled = false;
		col_uoHead.GetComponent<MeshCollider>().enabled = true;
		ENanimator.SetTrigger("uoGoDead");
		playSE_uo("OFF", SE_dead_uo, 0.85f);
		
		PCanimator.SetInteger("nowKey", 0);
		
		//EV位置調整
		uoDead_EVNull.transform.eulerAngles = transform.eulerAngles;
		
		switch(sceneName){
			case "Scene":
				uoDead_EVNull.transform.position = new Vector3(-1.087f, 0f, -19.82f);
				transform.position = new Vector3(-1.087f, 0f, -19.82f);
				break;
			
			case "Scene_Dou":
				uoDead_EVNull.transform.position = new Vector3(58.97f, -15.7f, -13.11f);
				transform.position = new Vector3(58.97f, -15.7f, -13.11f);
				break;
		}
		
		//プレイヤを死亡位置へ
		PC.transform.position = uoDead_PcNull.transform.position;
		PC.transform.eulerAngles = uoDead_PcNull.transform.eulerAngles;
		
		//崩れ去る演出開始
		camTempLegacy.transform.position = uoDead_EVNull.transform.position;
		camTempLegacy.transform.eulerAngles = uoDead_EVNull.transform.eulerAngles;

		// Parenting makes the camera clip move camTempLegacy relative to uoDead_EVNull;
		// uoDeadAfter clears the parent.
		camTempLegacy.transform.parent = uoDead_EVNull.transform;
		
		GlobalSetScript.EVcamfrag = 1000;
		animCam = camTempLegacy.GetComponent<Animation>();
		// uoDeadAfter removes the clip by the name "camTemp_uoDead", so the loaded asset must
		// carry that name.
		camClip1 = Resources.Load("Others/camTemp_uoDead") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);
		animCam.Play(camClip1.name);
		
		EVcam01.fieldOfView = 45f;
	}
	
	//----------
	
	public void uoDeadShake()
	{
		string kemuriName = "uoDead_kemuri";
		Vector3 kemuriPos = transform.position;
		float dido=40f;
		
		//パーティクル生成
		EFkemuriScript.cloneKemuri(kemuriName, kemuriPos, dido);
		
		//SE
		eventSE1Script.playSE_EV("NoLayer", "SE_Doon", 1f);
	}
	
	//----------
	
	public void uoFadeStart()
	{
		// Both fades run together, one step per fixed update: the body loses 0.025 alpha, about 40
		// steps, and VS_BossCol_01 loses 0.01, about 100 steps.
		StartCoroutine("uoFadeCor");
		StartCoroutine("BossCol1_FadeCor");
	}
	
	IEnumerator uoFadeCor()
	{
		uoRend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,1f);
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetFloat("_Tweak_transparency", 0f);//透明度
		}
		while(uoRend.sharedMaterial.color.a > 0) {
			uoRend.sharedMaterial.color = uoRend.sharedMaterial.color - new Color(0f,0f,0f,0.025f);
			if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
				// The shader value is minus the lost alpha: alpha 0.75 gives -0.25, reaching -1
				// when fully clear.
				uoRend.sharedMaterial.SetFloat("_Tweak_transparency", (1f - uoRend.sharedMaterial.color.a) * -1f);//透明度
			}
			yield return new WaitForFixedUpdate();
		}
		// Final values are set exactly because repeated float subtraction can overshoot below 0.
		uoRend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,0f);
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetFloat("_Tweak_transparency", -1f);//透明度
		}
	}
	
	IEnumerator BossCol1_FadeCor()
	{
		VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,1f);
		while(VS_BossCol_01Rend.sharedMaterial.color.a > 0) {
			VS_BossCol_01Rend.sharedMaterial.color = VS_BossCol_01Rend.sharedMaterial.color - new Color(0f,0f,0f,0.01f);
			yield return new WaitForFixedUpdate();
		}
		VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,0f);
	}
	
	//----------
	
	public void uoDeadAfter()
	{
		BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);//永続
		
		//Invoke同士の再生順を管理するため、Invokeを停止する
		CancelInvoke();
		FadeScript.gamenFadeStop();
		
		//クリップ解放
		animCam = camTempLegacy.GetComponent<Animation>();
		animCam.RemoveClip("camTemp_uoDead");
		Resources.UnloadAsset(camClip1);
		Resources.UnloadUnusedAssets();
		EVcam01.fieldOfView = 45f;
		
		//camTempLegacyの位置と親子関係を戻す
		camTempLegacy.transform.parent = null;
		
		GameObject onRevEN = (GameObject)Instantiate(PT_OnRevEN_prfb);
		onRevEN.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		onRevEN.transform.position = transform.position;
		onRevEN.transform.localScale = new Vector3(3f, 3f, 3f);
		
		//消滅時の音
		playSE_uo("OFF", SE_syoshitsu, 1f);
		
		Global_Null.SendMessage("jinkiKaifuku", transform.name);
		
		// Needs at least five children. Child 1 is uoModel, so FixedUpdate and Update then return
		// at their first check.
		for(int i = 0; i <= 4; i++){
			gameObject.transform.GetChild(i).gameObject.SetActive(false);//スクリプトを有効にしてるのでfalseにする
		}
		
		transform.localScale = new Vector3(0f, 0f, 0f);
		
		Invoke("uoDeadEnd", 1.0f);
		
	}
	
	//----------
	
	void uoDeadEnd()
	{
		FadeScript.gamenFadeStart("OUT", "Black");
		Invoke("uoDeadEnded", 2f);
	}
	
	void uoDeadEnded()
	{
		//colBar消す
		Vector3 bar_bossPos = bar_boss.transform.position;
		bar_bossPos.y = -6.1f;
		bar_boss.transform.position = bar_bossPos;
		bar_boss.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// Battle_Boss1 is removed even when ATfrag is 8 or more. Only otherwise is the clear flag
		// added and Scene_Non loaded, and that flag makes Start return early on later loads.
		GlobalSetScript.joutaiList.Remove("Battle_Boss1");
		if(PCmotionScript.ATfrag >= 8) return;
		
		switch(sceneName){
			case "Scene":
				GlobalSetScript.joutaiList.Add("Clear_Boss1");
				GlobalSetScript.EVcamfrag = 63;
				
				SceneManager.LoadScene("Scene_Non");
				break;
			
			case "Scene_Dou":
				GlobalSetScript.joutaiList.Add("Clear_Boss1Rev");
				GlobalSetScript.EVcamfrag = 65;
				
				SceneManager.LoadScene("Scene_Non");
				break;
		}

	}
	
	//----------
	
	public void playSE_uo(string loopOnOff, AudioClip SEname, float onryou)
	{
		// "OFF" layers a one-shot over whatever is playing, "NoLayer" replaces the clip without
		// looping, and any other string does nothing.
		switch(loopOnOff){
			case "Stop":
				audioS.Stop();
				break;
			
			case "ON":
				audioS.loop = true;
				audioS.clip = SEname;
				audioS.volume = onryou;
				audioS.Play();
				break;
			
			case "OFF":
				audioS.loop = false;
				audioS.PlayOneShot(SEname, onryou);
				break;
			
			case "NoLayer":
				audioS.loop = false;
				audioS.clip = SEname;
				audioS.volume = onryou;
				audioS.Play();
				break;
		}
	}
	
	//ENの足音専用SE再生
	public void playSE_uo2(string loopOnOff, AudioClip SEname, float onryou)
	{
		//アイドルまたはイベント中ならAudioの再生を停止する
		if(GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8){
			audioS2.Stop();
			return;
		}
		
		//足音の場合は再生中に再生指示しても無視する
		if(audioS2.isPlaying && SEname == SE_walk_uo && maeSEname == SEname) return;
		maeSEname = SEname;
		
		switch(loopOnOff){
			case "Stop":
				audioS2.Stop();
				break;
			
			case "ON":
				audioS2.loop = true;
				audioS2.clip = SEname;
				audioS2.volume = onryou;
				audioS2.Play();
				break;
			
			case "OFF":
				audioS2.loop = false;
				audioS2.PlayOneShot(SEname, onryou);
				break;
			
			case "NoLayer":
				audioS2.loop = false;
				audioS2.clip = SEname;
				audioS2.volume = onryou;
				audioS2.Play();
				break;
		}
	}
	
	//----------
	
	void OnDestroy()
	{
		// Puts back the shared material defaults from Start, since sharedMaterial changes outlive
		// this object.
		uoRend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1f));
		uoRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.15f,0.15f,0.15f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == true){
			uoRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0.15f,0.15f,0.15f));//エミッシブ
			uoRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);//不透明度
			uoRend.sharedMaterial.SetFloat("_Tweak_transparency", 0f);//透明度
		}
	}
}
