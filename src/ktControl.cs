/*
 * Runs one winged enemy from fade-in to death or reset. The integer enActionFrag drives it: Update
 * reads the player's distance and the camera flag to move between idle, approach, return and
 * attack. LateUpdate then turns the body toward a target pose that turnEN writes into the gengonKT
 * and motoKT helpers. Invoke timers and an animation event move the later states on, and hits come
 * in through dmColData. A reset request in GlobalSet.enResetFrag is handled over two Updates,
 * which hide the body and then re-place both instances through ktSet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ktControl : MonoBehaviour {

	/// <summary>
	/// Body root, the first child of this object. Its children 0 to 6 are shown and hidden
	/// together; child 2 is the tinted model whose activeSelf means "visible".
	/// </summary>
	private GameObject KT;
	private GameObject ktModel;
	private Renderer ktRend;
	private GameObject ktKoshi;
	private Renderer ktModel_bodyRend;
	private Renderer ktModel_getaRend;
	private Renderer ktModel_kesaRend;
	private CamInOut CamInOutScript;
	/// <summary>
	/// Damage mesh collider, moved onto the koshi bone every frame. Its child colATDM is the attack
	/// box, kept at zero scale and disabled outside the attack window.
	/// </summary>
	private GameObject colDM;
	private GameObject colATDM;
	/// <summary>
	/// Per-instance helpers found by name: gengonKT holds the pose to face the player, motoKT the
	/// saved home pose to return to.
	/// </summary>
	private GameObject gengonKT;
	private GameObject motoKT;
	private GameObject ktKage;
	private int dm_HP;
	/// <summary>
	/// 0 idle spin, 1 near the player, 2 returning, 3 attacking, 4 just hit, 5 dead or removed;
	/// each value is set only by the methods below.
	/// </summary>
	private int enActionFrag;
	/// <summary>
	/// False from the frame a reset is accepted until the next frame re-places the enemies; it also
	/// gates fade-in.
	/// </summary>
	private bool dmSetFrag;
	private bool dmFadeRunning;
	/// <summary>
	/// Set by turnEN and cleared by LateUpdate once the body is within 3 degrees of its target yaw.
	/// </summary>
	private bool KTturnFrag;
	private float distEP;
	private float distEP2;
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;
	private Text messageText;
	private Image Btn_Close;
	private GameObject PC;
	private PCmotion PCmotionScript;
	private Image fadePanel;
	private Animator ENanimator;
	private string sceneName;
	private ktSet ktSetScript;
	private AudioSource audioS;

	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syutugen;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_habataki;
	public AudioClip SE_attack_kt;
	public AudioClip SE_dead_kt;
	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;

	void Awake () {
		Global_Null = GameObject.Find ( "Global_Null" );
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		//エネミーオブジェクト子供
		KT = gameObject.transform.GetChild ( 0 ).gameObject;
		//エネミー親
		ktModel = KT.transform.GetChild ( 2 ).gameObject;
		//↑のレンダー 色食らいになるやつ
		ktRend = ktModel.GetComponent<Renderer> ();
		//ツム色を暗く
		ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 0.59f , 0.59f , 0.59f , 1.0f ) );

		//移動ステートの時はエミッションなし
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			// These are the same unlit and transparency values that enEmissiveRev and OnDestroy
			// restore in the soutaiIDOU state.
			ktRend.sharedMaterial.SetFloat ( "_Unlit_Intensity" , 1.3f );
			ktRend.sharedMaterial.SetFloat ( "_Tweak_transparency" , 0.0f );
		}
	}

	// Use this for initialization
	void Start () {
		//森と洞窟は明るすぎるからちょっと暗く
		if ( ( sceneName = SceneManager.GetActiveScene ().name ) == "Scene_Mori" || sceneName == "Scene_Dou" ) {
			ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 0.8f , 0.8f , 0.8f , 1.0f ) );
		}
		//カラテンコシ子供↓
		ktKoshi = KT.transform.Find ( "karaten/koshi" ).gameObject;
		//カラテンボディ
		GameObject ktModel_body = KT.transform.GetChild ( 1 ).gameObject;
		ktModel_bodyRend = ktModel_body.GetComponent<Renderer> ();
		//カラテンゲタ
		GameObject ktModel_geta = KT.transform.GetChild ( 3 ).gameObject;
		ktModel_getaRend = ktModel_geta.GetComponent<Renderer> ();
		//カラテンケサ
		GameObject ktModel_kesa = KT.transform.GetChild ( 4 ).gameObject;
		ktModel_kesaRend = ktModel_kesa.GetComponent<Renderer> ();

		CamInOutScript = ktModel.GetComponent<CamInOut> ();
		colDM = KT.transform.Find ( "col_kt" ).gameObject;
		// The hurt collider stays off until the enemy fades in.
		colDM.GetComponent<MeshCollider> ().enabled = false;
		colATDM = colDM.transform.Find ( "colAT_kt" ).gameObject;
		// Zero scale plus a disabled collider keeps the attack box from touching anything until
		// ENattack opens it.
		colATDM.transform.localScale = new Vector3 ( 0 , 0 , 0 );
		colATDM.GetComponent<BoxCollider> ().enabled = false;

		//当たり判定の列
		switch ( gameObject.transform.name ) {
		case "kt1":
			gengonKT = GameObject.Find ( "gengonKT1" );
			motoKT = GameObject.Find ( "motoKT1" );
			break;
		case "kt2":
			gengonKT = GameObject.Find ( "gengonKT2" );
			motoKT = GameObject.Find ( "motoKT2" );
			break;
		}

		ktKage = transform.Find ( "KT/ktShadowProjector" ).gameObject;
		dm_HP = 15;
		enActionFrag = 0;
		dmSetFrag = true;
		dmFadeRunning = false;
		KTturnFrag = false;
		messageText = GameObject.Find ( "message" ).GetComponent<Text> ();
		Btn_Close = GameObject.Find ( "Btn_Close" ).GetComponent<Image> ();
		PC = GameObject.Find ( "PC" );
		PCmotionScript = PC.GetComponent<PCmotion> ();
		fadePanel = GameObject.Find ( "fadePanel" ).GetComponent<Image> ();
		ENanimator = gameObject.GetComponentInChildren<Animator> ();
		sceneName = SceneManager.GetActiveScene ().name;

		/* ここから↓はカラテン配置用スクリプトから値をもらうだけの部分↓ */
		GameObject ktHaichiObj;
		// The placement script is chosen by scene; in any other scene ktSetScript stays
		// unassigned.
		switch ( sceneName ) {
		case "Scene":
			ktHaichiObj = GameObject.Find ( "Out_World" );
			ktSetScript = ktHaichiObj.GetComponent<ktSet> ();
			break;
		case "Scene_Mori":
			ktHaichiObj = GameObject.Find ( "Mori_World" );
			ktSetScript = ktHaichiObj.GetComponent<ktSet> ();
			break;
		case "Scene_Dou":
			ktHaichiObj = GameObject.Find ( "Dou_World" );
			ktSetScript = ktHaichiObj.GetComponent<ktSet> ();
			break;
		}
		//SE
		audioS = colDM.GetComponent<AudioSource> ();

		/* ここから↓はカラテンの角度をいい感じにするための処理↓ */
		switch ( gameObject.transform.name ) {
		case "kt1":
			transform.eulerAngles = new Vector3 ( 0 , -120f , 0 );
			break;
		case "kt2":
			transform.eulerAngles = new Vector3 ( 0 , -240f , 0 );
			break;
		}
	} // Start終わり  //


	void Update () {
		//エンディング中は、カメラ関係を抹消して辻褄合わせをしなくていいように
		if ( GlobalSetScript.EVcamfrag == 1000 ) {
			audioS.Stop ();
			ktRend.enabled = false;
			ktModel_bodyRend.enabled = false;
			ktModel_getaRend.enabled = false;
			ktModel_kesaRend.enabled = false;
			ktKage.SetActive ( false );
		} else if ( enActionFrag != 5 ) {
			ktRend.enabled = true;
			ktModel_bodyRend.enabled = true;
			ktModel_getaRend.enabled = true;
			ktModel_kesaRend.enabled = true;
			ktKage.SetActive ( true );
		}

		//エンディングの敵は即死するのでSoundも止める
		if ( PCmotionScript.ATfrag >= 8 ) {
			audioS.Stop ();
		}

		//当たり判定はコシの位置に同期する
		colDM.transform.position = ktKoshi.transform.position;

		//カラテンがあるときは 影のプロジェクターがずれるのでここで吸収する
		if ( ktModel.activeSelf ) {
			Vector3 posi = transform.position;
			if ( GlobalSetScript.joutaiList.Contains ( "Battle_Boss2" ) ) {
				posi.y = PC.transform.position.y + 2.8f;
			} else {
				posi.y = PC.transform.position.y + 3.0f;
			}
			transform.position = posi;
		}

		//メニューやダイアログが表示されている間は止める
		if ( messageText.text != string.Empty || ( Btn_Close.rectTransform.localPosition.y > -360f ) ) {
			ENanimator.speed = 0;
			return;
		} else {
			ENanimator.speed = 1.0f;
		}

		if ( enActionFrag == 0 ) {
			//回転してないかも知れないからとりあえず正面
			KT.transform.localEulerAngles = new Vector3 ( 0 , 0 , 0 );
			//アニメーション止める アイドリングにする
			ENanimator.SetInteger ( "ktNow" , 1 );
			//アイドリング中は回る
			transform.Rotate ( 0 , -20f * Time.deltaTime , 0 );
		}

		//なんかカメラ動いてたら止めておこう
		if ( GlobalSetScript.EVcamfrag >= 1 ) {
			return;
		}
		//遷移中は動かさないようにする
		if ( fadePanel.color.a != 0 ) {
			return;
		}
		// distEP is measured from the body and drives approach and attack; distEP2 is measured
		// from the root and drives appearance.
		distEP = Vector3.Distance ( KT.transform.position , PC.transform.position );
		distEP2 = Vector3.Distance ( transform.position , PC.transform.position );
		if ( ktModel.activeSelf ) {
			// Example: the body is 4 units away and CamInOutfrag is set. State 0 goes to 1, the
			// current pose is saved in motoKT and the body turns toward the player. When
			// LateUpdate clears KTturnFrag, the attack starts.
			if ( distEP >= 3.6f && distEP <= 5f ) {
				if ( CamInOutScript.CamInOutfrag ) {
					if ( enActionFrag == 0 ) {
						//アイドリング止める
						ENanimator.SetInteger ( "ktNow" , 0 );
						enActionFrag = 1; //近づいたことに
						//行き先は
						motoKT.transform.position = KT.transform.position; //現在地にする
						motoKT.transform.eulerAngles = KT.transform.eulerAngles; //現在地にする
						turnEN ();
						//ハバタキSE
						playSE_kt ( "OFF" , SE_habataki , 0.85f );
					}
					if ( enActionFrag == 1 && !KTturnFrag ) {
						//近づいてきてカメラが切り替わったら攻撃開始
						enAttackGo ();
					}
				} else {
					//とっくんカメラじゃないのに入ってる・・・ カラテン浮いてるのかな？
					if ( enActionFrag == 1 ) {
						enActionFrag = 2;
						ENanimator.SetInteger ( "ktNow" , 0 );
						turnEN ();
						// After 0.5 s ENmotoRot squares the body up and goes back to idle.
						Invoke ( "ENmotoRot" , 0.5f );
					}
				}
			} else {
				//遠くに離れたら戻る
				if ( enActionFrag == 1 ) {
					enActionFrag = 2;
					ENanimator.SetInteger ( "ktNow" , 0 );
					turnEN ();
					Invoke ( "ENmotoRot" , 0.5f );
				}
			}
		}

		//敵が画面切り替わりの時点で近くにいたら表示する
		if ( enActionFrag != 5 && dmSetFrag && distEP2 >= 0.5f && distEP2 <= 20.0f && !ktModel.activeSelf ) {
			for ( int i = 0; i <= 6; i++ ) {
				KT.gameObject.transform.GetChild ( i ).gameObject.SetActive ( true );
			}
			KT.transform.localScale = new Vector3 ( 1.0f , 1.0f , 1.0f );
			ENanimator.SetInteger ( "ktNow" , 1 );
			colDM.GetComponent<MeshCollider> ().enabled = true;
			enActionFrag = 0;
			StartCoroutine ( "ktFadeCor" );

			GameObject hitPT2 = Instantiate ( PT_OnRevEN_prfb );
			hitPT2.name = PT_OnRevEN_prfb.name + transform.name + "On";
			hitPT2.transform.position = KT.transform.position;
			// The appear effect is parented to the body so it follows the body.
			hitPT2.transform.parent = KT.transform;
			playSE_kt ( "NoLayer" , SE_syutugen , 0.85f );
		}

		// Second frame of a reset. If the body is hidden, both instances 1 and 2 are re-placed.
		// Remove takes out one entry, so an instance running later may find none and only reset
		// its own state.
		if ( !dmSetFrag ) {
			if ( GlobalSetScript.enResetFrag.Contains ( "kt" ) ) {
				if ( !ktModel.activeSelf ) {
					//戦闘エリアを離れていた時はここで再配置する
					for ( int i = 1; i <= 2; i++ ) {
						ktSetScript.ktHaichi ( i );
					}
				}
				//再配置したので削除する
				GlobalSetScript.enResetFrag.Remove ( "kt" );
			}
			enActionFrag = 0;
			dmSetFrag = true;
		}

		//リセットフラグを受け取った場合はこの行動で再配置が終わり
		if ( GlobalSetScript.enResetFrag.Contains ( "kt" ) && dmSetFrag ) {
			//もし画面切り替わりを待たずにリセットした場合はカラテンを消してから再配置する
			if ( ktModel.activeSelf ) {
				ENremove ();
			}
			dm_HP = 15;
			dmSetFrag = false;
		}

		//何故か近距離にある場合　量力の当たり判定に引っかかり続けるのでここで止める
		if ( dmSetFrag && ktModel.activeSelf && enActionFrag >= 4 ) {
			colATDM.GetComponent<BoxCollider> ().enabled = false;
			colATDM.transform.localScale = new Vector3 ( 0 , 0 , 0 );
		}

	} //Update終わり //



	/// <summary>
	/// Alpha starts at 0 and gains 0.025 per physics step, so the fade takes 40 steps. In
	/// soutaiIDOU, transparency follows -(1 - alpha), rising from -1 to 0. dmFadeRunning keeps a
	/// second start from running alongside.
	/// </summary>
	IEnumerator ktFadeCor () {
		if ( dmFadeRunning ) {
			yield break;
		}
		dmFadeRunning = true;
		//森と洞窟は明るすぎるからちょっと暗く そうしないと映り込み鑑が真っ白に
		if ( sceneName == "Scene_Mori" || sceneName == "Scene_Dou" ) {
			ktRend.sharedMaterial.color = new Color ( 0.8f , 0.8f , 0.8f , 0.0f );
		} else {
			//ツム色は暗く
			ktRend.sharedMaterial.color = new Color ( 0.59f , 0.59f , 0.59f , 0.0f );
		}

		//移動ステートの処理
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			ktRend.sharedMaterial.SetFloat ( "_Tweak_transparency" , -1.0f );
		}

		while ( ktRend.sharedMaterial.color.a < 1.0f ) {
			ktRend.sharedMaterial.color += new Color ( 0 , 0 , 0 , 0.025f );

			//移動ステートの処理
			if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
				ktRend.sharedMaterial.SetFloat ( "_Tweak_transparency" , ( 1.0f - ktRend.sharedMaterial.color.a ) * -1 );
			}
			// The loop waits for physics steps, not rendered frames.
			yield return new WaitForFixedUpdate ();
		}
		//森と洞窟は明るすぎるからちょっと暗く 通常ステート
		if ( sceneName == "Scene_Mori" || sceneName == "Scene_Dou" ) {
			ktRend.sharedMaterial.color = new Color ( 0.8f , 0.8f , 0.8f , 1.0f );
		} else {
			//ツム色は暗く 通常ステート
			ktRend.sharedMaterial.color = new Color ( 0.59f , 0.59f , 0.59f , 1.0f );
		}
		//移動ステートの場合はエミッションなし
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			ktRend.sharedMaterial.SetFloat ( "_Tweak_transparency" , 0.0f );
		}

		dmFadeRunning = false;
		yield break;
	} //IEnumerator ktFadeCor終わり //


	/// <summary>
	/// In state 1, gengonKT is placed at the body and aimed at the player with the height
	/// flattened, so only yaw changes. In state 2 it copies motoKT. The turn flag is raised in
	/// every state, but LateUpdate only acts on 1 and 2.
	/// </summary>
	void turnEN () { //回転処理
		switch ( enActionFrag ) {
		case 1: //1のとき
			gengonKT.transform.position = KT.transform.position;
			Vector3 PCPos = PC.transform.position;
			PCPos.y = gengonKT.transform.position.y; //こうしておくと正面に向く
			gengonKT.transform.LookAt ( PCPos );
			break;
		case 2: //2のとき
			gengonKT.transform.position = motoKT.transform.position;
			gengonKT.transform.eulerAngles = motoKT.transform.eulerAngles;
			break;
		}
		//正面or最初の角度にむく
		if ( !KTturnFrag ) {
			KTturnFrag = true;
		}
	} //turnEN終わり //


	//カメラが動いてからしか回転しないように
	void LateUpdate () {
		// DeltaAngle gives the signed shortest difference: current 350 and target 10 give +20, so
		// the body turns positive at 140 degrees per second until it is within 3 degrees.
		if ( KTturnFrag ) {
			switch ( enActionFrag ) {
			case 1: //攻撃前に回転
				float turnDeg1 = Mathf.DeltaAngle ( KT.transform.eulerAngles.y , gengonKT.transform.eulerAngles.y );
				if ( Mathf.Abs ( turnDeg1 ) < 3 ) {
					KTturnFrag = false;
				} else if ( turnDeg1 > 0f ) {
					KT.transform.Rotate ( 0 , 140 * Time.deltaTime , 0 );
				} else {
					KT.transform.Rotate ( 0 , -140 * Time.deltaTime , 0 );
				}
				break;
			case 2: //戻るとき回転
				float turnDeg2 = Mathf.DeltaAngle ( KT.transform.eulerAngles.y , motoKT.transform.eulerAngles.y );
				if ( Mathf.Abs ( turnDeg2 ) < 3 ) {
					KTturnFrag = false;
				} else if ( turnDeg2 > 0f ) {
					KT.transform.Rotate ( 0 , 140 * Time.deltaTime , 0 );
				} else {
					KT.transform.Rotate ( 0 , -140 * Time.deltaTime , 0 );
				}
				break;
			}
		}

	} //LateUpdate終わり //


	//戻るときにクルんしてるので正面に戻す
	void ENmotoRot () {
		// A death during the wait keeps state 5.
		KT.transform.localEulerAngles = new Vector3 ( 0 , 0 , 0 );
		if ( enActionFrag != 5 ) {
			enActionFrag = 0;
		}
	} //ENmotoRot終わり //


	//敵のダメージ処理を始める
	public void dmColData ( GameObject WhatB , Vector3 WhereP ) {
		// While in state 4, further hits are ignored until enActionFragRev or death ends it.
		if ( enActionFrag == 4 ) {
			return;
		}
		enActionFrag = 4;

		switch ( WhatB.name ) {
		case "ef_slash": //野太刀斬り
			playSE_kt ( "OFF" , SE_NGhit , 0.85f );
			// Slash, sword and bomb deal 10, and their effect sits 0.1 higher; the mirror deals
			// 15. With 15 HP, one mirror hit kills, while a slash leaves 5 and a second hit kills.
			HP_dm ( WhereP + new Vector3 ( 0f , 0.1f , 0f ) , 10 );
			break;
		case "ef_slash2": //宝剣朱雀
			playSE_kt ( "OFF" , SE_NGhit , 0.85f );
			HP_dm ( WhereP + new Vector3 ( 0f , 0.1f , 0f ) , 10 );
			break;
		case "ef_bomb1": //桅桃
			playSE_kt ( "OFF" , SE_MThit , 0.85f );
			HP_dm ( WhereP + new Vector3 ( 0f , 0.1f , 0f ) , 10 );
			break;
		case "ef_kagami": //鏡貝
			playSE_kt ( "OFF" , SE_KGhit , 0.85f );
			HP_dm ( WhereP , 15 );
			break;
		}
	} //dmColData終わり //


	//敵の生死ダメージ処理
	void HP_dm ( Vector3 WhereP , int Datai ) {
		dm_HP -= Datai;

		//真っ白エミッションにする
		if ( sceneName == "Scene_Mori" || sceneName == "Scene_Dou" ) {
			ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 1.0f , 0.9f , 0.9f , 1.0f ) );
		} else {
			ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 1f , 0.7f , 0.7f , 1f ) );
		}
		//移動ステートの場合はエミッションあり　敵のモデル自体が白くなる
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			ktRend.sharedMaterial.SetFloat ( "_Unlit_Intensity" , 2.0f );
		}

		GameObject hitPT = Instantiate ( PT_hitEN_prfb );
		hitPT.name = PT_hitEN_prfb.name + transform.name;
		hitPT.transform.position = WhereP;

		if ( dm_HP <= 0 ) {
			ENdead ();
		} else {
			ENdamage ();
		}

		//0.1秒後元に戻す
		Invoke ( "enEmissiveRev" , 0.1f );
	} //HP_dm終わり //


	//エミッション元に戻す関数
	void enEmissiveRev () {
		//森と洞窟は明るすぎるからちょっと暗く
		if ( sceneName == "Scene_Mori" || sceneName == "Scene_Dou" ) {
			ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 0.8f , 0.8f , 0.8f , 1.0f ) );
		} else {
			ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 0.59f , 0.59f , 0.59f , 1.0f ) );
		}
		//エミッション無し
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			ktRend.sharedMaterial.SetFloat ( "_Unlit_Intensity" , 1.3f );
		}
	} //enEmissiveRev終わり //


	//敵がダメージ食らっても生きてた
	void ENdamage () {
		//被ダメージアニメーション
		ENanimator.SetTrigger ( "ktGoDamage" );
		//カラテンダメージ
		playSE_kt ( "OFF" , SE_dead_kt , 0.85f );

		// After 1.1 s the state goes back to 1, so hits are taken again and Update can attack or
		// retreat.
		Invoke ( "enActionFragRev" , 1.1f );
	} //ENdamage終わり //


	//敵の生存処理、被ダメージアニメーションの後に飛ばす
	void enActionFragRev () {
		enActionFrag = 1; //生き延びたので「いま、近距離だよ」フラグに戻す
	} //enActionFragRev終わり //



	//攻撃処理
	void enAttackGo () {  //アニメーション呼ぶだけ
		// Only states 0 to 2 may start an attack. The box opens at 0.6 s and closes at 2.2 s to
		// match the animation.
		if ( enActionFrag < 3 ) {
			enActionFrag = 3; //アタック中
			ENanimator.SetTrigger ( "ktGoAttack" ); //アニメーションに移行させる
			Invoke ( "ENattack" , 0.6f ); //攻撃　アニメーションに合わせる
			Invoke ( "ENattackAfter" , 2.2f ); //アタック終わり　アニメーションに合わせる
		}
	} //enAttackGo終わり //


	void ENattack () {  //アニメーション呼んだ後、打撃までの処理
		// A dialog or camera event at the hit moment cancels the strike, but ENattackAfter still
		// ends the attack.
		if ( messageText.text != string.Empty ) {
			return;
		}
		if ( GlobalSetScript.EVcamfrag >= 1 ) {
			return;
		}

		if ( enActionFrag < 4 ) {
			colATDM.transform.localScale = new Vector3 ( 1 , 1 , 1 );
			colATDM.GetComponent<BoxCollider> ().enabled = true;
			//カラテン攻撃
			playSE_kt ( "OFF" , SE_attack_kt , 0.85f );
		}
	} //ENattack終わり //


	void ENattackAfter () {
		// If the enemy was hit or killed during the attack, state 4 or 5 is left alone.
		if ( enActionFrag < 4 ) {
			colATDM.GetComponent<BoxCollider> ().enabled = false;
			colATDM.transform.localScale = new Vector3 ( 0 , 0 , 0 );
			enActionFrag = 1; //アタック終わり
		}
	} //ENattackAfter終わり //



	//こっからカラテン消す処理

	void ENdead () {
		// State 5 blocks reappearance and keeps renderers off in Update.
		colDM.GetComponent<MeshCollider> ().enabled = false;
		enActionFrag = 5;
		//死亡アニメーション
		ENanimator.SetTrigger ( "ktGoDead" );
		//カラテン死亡
		playSE_kt ( "OFF" , SE_dead_kt , 0.85f );
	} //ENdead終わり //


	//敵の死亡エフェクト
	//アニメーションイベントで機能させてるので呼び出しやめないで！
	public void ENdeadAfter () {
		//エフェクトを消えた先に置く
		GameObject hitPT = Instantiate ( PT_OnRevEN_prfb );
		hitPT.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		hitPT.transform.position = colDM.transform.position;

		playSE_kt ( "OFF" , SE_syoshitsu , 0.85f );

		//カラテンカズ計算 要はただのカウント
		Global_Null.SendMessage ( "jinkiKaifuku" , transform.name );

		//SE終わるまで待つ時間
		Invoke ( "ENdeadAfterEnd" , 0.9f );

		//影をすぐ消す
		ktKage.SetActive ( false );

		//カラテンをすぐ消す
		KT.transform.localScale = new Vector3 ( 0 , 0 , 0 );
	} //ENdeadAfter終わり //


	//敵　消去完了
	void ENdeadAfterEnd () {
		for ( int i = 0; i <= 6; i++ ) {
			KT.gameObject.transform.GetChild ( i ).gameObject.SetActive ( false );
		}
	} //ENdeadAfterEnd終わり //


	//敵リセットによる死亡
	void ENremove () {
		//戻った先に置く
		enActionFrag = 5;
		GameObject hitPT2 = Instantiate ( PT_OnRevEN_prfb );
		hitPT2.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		hitPT2.transform.position = colDM.transform.position;
		playSE_kt ( "NoLayer" , SE_syoshitsu , 0.85f );

		//当たり判定も消す
		colDM.GetComponent<MeshCollider> ().enabled = false;

		for ( int i = 0; i <= 6; i++ ) {
			KT.gameObject.transform.GetChild ( i ).gameObject.SetActive ( false );
		}
		//大きさを戻す
		KT.transform.localScale = new Vector3 ( 0 , 0 , 0 );
	} //ENremove終わり //


	//敵はカメラによって止まるので止める
	//カラテンSE止める
	public void playSE_kt ( string loopOnOff , AudioClip SEname , float onryou ) {
		if ( GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8 ) {
			audioS.Stop ();
			return;
		}
		switch ( loopOnOff ) {
		case "Stop":
			audioS.Stop ();
			break;
		case "ON":
			audioS.loop = true;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play ();
			break;
		case "OFF":
			audioS.loop = false;
			audioS.PlayOneShot ( SEname , onryou );
			break;
		case "NoLayer":
			audioS.loop = false;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play ();
			break;
		} //switch ( loopOnOff ) 終わり //
	} //playSE_kt 終わり //

	//途中でコルーチンが止まった場合に元に戻して置かないと次にロードしたときに真っ白になるので
	void OnDestroy () {
		// This resets to the default tint whatever the scene; Awake and Start apply the forest and
		// cave tint again on the next load.
		ktRend.sharedMaterial.SetColor ( "_Color" , new Color ( 0.59f , 0.59f , 0.59f , 1.0f ) );
		//移動ステートの場合はエミッションなし
		if ( GlobalSetScript.joutaiList.Contains ( "soutaiIDOU" ) ) {
			ktRend.sharedMaterial.SetFloat ( "_Unlit_Intensity" , 1.3f );
			ktRend.sharedMaterial.SetFloat ( "_Tweak_transparency" , 0.0f );
		}
	} //
}
