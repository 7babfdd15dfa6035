/*
 * Runs one enemy character: it shows it and fades it in when the PC comes close, moves it toward
 * the PC (or toward jc while joutaiList holds "jocyu_Himei"), runs a timed attack, takes hits and
 * hides it on death or on ground of the wrong category. FixedUpdate computes distEP and moves the
 * CharacterController. Update reads distEP to handle visibility, spawning, the reset handshake
 * with GlobalSet.enResetFrag and hmSet, the PC range flag, attack triggers and the ground check.
 * enActionFrag ties these together: 0 is idle or chasing, 3 is attacking and 5 is dead or removed.
 * Invoke callbacks end each timed state. Colors go through sharedMaterial, so every renderer
 * sharing those materials changes with them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// hmModelのControl
public class hmControl : MonoBehaviour
{
	/// <summary>
	/// After the loop in Awake this is child 2. Its activeSelf is the check for whether the enemy
	/// is currently spawned.
	/// </summary>
	private GameObject hmModel;									// hmModel
	/// <summary>
	/// Renderers of children 1 and 2. Their shared materials get the base gray, the hit flash and
	/// the fade alpha.
	/// </summary>
	private Renderer hmRend1, hmRend2;
	private GameObject hmShadow;									// hmShadow
	private CamInOut CamInOutScript;								// CamInOut

	private GameObject colDM;
	private GameObject colATDM;
	/// <summary>
	/// Set to 20 in Start and on reset. Two ef_slash hits (10 each) kill it; an ef_bomb1 hit (15)
	/// leaves 5, and one slash after that kills it.
	/// </summary>
	private int dm_HP;												// hmのHP
	/// <summary>
	/// The values this code uses are 0, 3 and 5. Value 5 blocks damage, attacks, respawn and the
	/// ground check until the reset handshake sets it back to 0.
	/// </summary>
	private int enActionFrag;										// hmの行動フラグ
	private float gravity = 20.0f;									// hmの重力
	/// <summary>
	/// dmSetFrag drives the two-frame reset handshake, enDamageFrag is the post-hit lockout and
	/// dmFadeRunning stops fade coroutines from overlapping.
	/// </summary>
	private bool dmSetFrag, hmGamanFrag, enDamageFrag, dmFadeRunning; // フラグ
	private float distEP;											// hmとPCとの距離
	/// <summary>
	/// Records whether this instance raised PCmotion.hmHaniFlag. Range checks then clear only a
	/// flag this instance raised, not one raised by another enemy.
	/// </summary>
	private bool hmHaniSelf;										// 自身が範囲フラグを立てたか

	private GameObject Global_Null;									// Global_Null
	private GlobalSet GlobalSetScript;								// GlobalSet
	private jcSetUp jcSetUpScript;									// jcSetUp

	private Text messageText;										// Panel_bottom_in/messageText
	private GameObject PC;											// PC
	private PCmotion PCmotionScript;								// PCmotion
	private PCmove PCmoveScript;									// PCmove
	private Image fadePanel, Btn_Close;								// fadePanel , Btn_Close
	/// <summary>
	/// Public, so Unity serializes it and it can be set from outside. It is the horizontal speed
	/// per second used while chasing.
	/// </summary>
	public float ENmoveSpeed;										// hmの移動速度
	private Vector3 moveDirection;									// hmの向いている方向
	private CharacterController ENcontroller;						// ENのキャラクターコントローラー
	private Animator ENanimator;									// ENのアニメーター

	private string sceneName;										// Scene名格納
	private hmSet hmSetScript;										// hmSet
	private AudioSource audioS;										// AudioSource

	private GameObject jc;											// jc
	private GameObject BGM_Looper;									// BGM_Looper

	// 雑魚の効果音
	public AudioClip SE_NGhit, SE_MThit, SE_KGhit, SE_syutugen, SE_syoshitsu, SE_attack_gk1, SE_attack_gk2, SE_dead_gk;
	public AudioClip SE_jc_damage;	// 女の子 SE
	// 雑魚の当たり判定の効果
	public GameObject PT_hitEN_prfb, PT_OnRevEN_prfb, PT_hitJC_prfb;



	// Use this for initialization
	void Awake ()
	{
		// Awake depends on an object named Global_Null existing in the scene, because joutaiList
		// is read right away.
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		// Prefab_hmArmature - Debug (1) -Prefab_hmModel_NG
		// hmModelに、PrefabModelを読み込み
		for(int i=1 ; i<=2 ; i++) {
			// Each pass overwrites hmModel, so only the last index (2) is kept.
			hmModel = transform.GetChild(i).gameObject;
		}
		hmRend1 = transform.GetChild(1).gameObject.GetComponent<Renderer>();			// Mesh : Prefab_hmModel_NG_44
		// sharedMaterial changes the material asset itself, so every object using it turns gray,
		// not just this one.
		hmRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1f));
		hmRend2 = transform.GetChild(2).gameObject.GetComponent<Renderer>();			// Mesh : Prefab_hmModel_NG

		hmRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1f));
		// The extra shader properties are set only when joutaiList holds "soutaiIDOU". The same
		// condition guards them in the fade, the flash and OnDestroy.
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
			hmRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
			hmRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
			hmRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
		}
	}
	void Start ()
	{
		// Prefab_hmArmature - Debug
		hmShadow = transform.GetChild(5).gameObject;

		// Prefab_hmArmatureを読み込み - CamManager
		GameObject CamManager = transform.GetChild(1).gameObject;
		// The CamInOut component is read from child 1, the same child that supplies hmRend1.
		CamInOutScript = CamManager.GetComponent<CamInOut>();

		// Prefab_hmArmature - col_hm
		colDM = transform.Find("col_hm").gameObject;
		// The body collider stays off until FixedUpdate chooses to chase or set up. The attack
		// checks in Update require it to be enabled.
		colDM.GetComponent<MeshCollider>().enabled = false;

		// Prefab_hmArmature - colAT_hm
		colATDM = transform.Find("colAT_hm").gameObject;
		// The attack hitbox is both scaled to zero and disabled. ENattack turns both on and
		// ENattackEnd turns both off.
		colATDM.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		colATDM.GetComponent<BoxCollider>().enabled = false;

		dm_HP = 20;					// 雑魚敵のHP
		enActionFrag = 0;			// 雑魚敵の行動フラグ
		dmSetFrag = true;			// リセットフラグ
		hmGamanFrag = false;		// ガマンフラグ
		enDamageFrag = false;		// ダメージ受付フラグ
		dmFadeRunning = false;		// フェード中フラグ

		// These lookups depend on objects with these exact names. A missing one leaves a null that
		// later frames dereference.
		messageText = GameObject.Find("message").GetComponent<Text>();	// message
		PC = GameObject.Find("PC");										// PC
		PCmotionScript = PC.GetComponent<PCmotion>();					// PCSetting
		PCmoveScript = PC.GetComponent<PCmove>();						// PCのPCmove
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();	// fadePanel
		Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();	// Btn_Close

		ENcontroller = GetComponent<CharacterController>();				// Prefab_hmArmatureのキャラクターコントローラー
		ENanimator = GetComponent<Animator>();							// Prefab_enArmatureのアニメーター

		sceneName = SceneManager.GetActiveScene().name;					// Scene名格納
		// Only Scene_IN assigns jcSetUpScript, and jc is also looked up only there. Those two are
		// used only on the "jocyu_Himei" paths.
		switch(sceneName) {
		case "Scene_IN":
			GameObject IN_World = GameObject.Find("IN_World");
			hmSetScript = IN_World.GetComponent<hmSet>();
			jcSetUpScript = IN_World.GetComponent<jcSetUp>();
			break;
		case "Scene_Hnr":
			GameObject Hnr_World = GameObject.Find("Hnr_World");
			hmSetScript = Hnr_World.GetComponent<hmSet>();
			break;
		case "Scene_Dou":
			GameObject Dou_World = GameObject.Find("Dou_World");
			hmSetScript = Dou_World.GetComponent<hmSet>();
			break;
		}

		audioS = GetComponent<AudioSource>();							// AudioSource

		if(sceneName == "Scene_IN") {
			jc = GameObject.Find ("jc");
		}
		BGM_Looper = GameObject.Find ("BGM_Looper");
	}

	/// <summary>
	/// Movement runs at the physics rate, and its distEP is the value Update reads.
	/// </summary>
	void FixedUpdate ()
	{
		// 動ける状態か確認
		if (!GlobalSetScript.joutaiList.Contains("jocyu_Himei") && GlobalSetScript.EVcamfrag >= 1 ) {		// もし交戦中でなく、カットイン中なら
			// Returning here also skips gravity and Move, so the enemy freezes in place during a
			// cut-in.
			return;
		}
		// ATfrag at 8 or higher freezes movement entirely, with distEP left at its last value.
		if(PCmotionScript.ATfrag >= 8){																			// もし敗北時なら処理しない
			return;
		}

		// hmとPCとの距離を計測
		distEP = Vector3.Distance(transform.position, PC.transform.position);
		
		// hmの向きがPCの方を向くように調整する
		if( !GlobalSetScript.joutaiList.Contains("jocyu_Himei") ) {
			// While dead (5) the enemy stops turning toward the PC.
			if(enActionFrag == 0 || enActionFrag == 3 || enActionFrag == 4) {						// 行動フラグが「0、3、4」の時なら
				Vector3 lookP = PC.transform.position;
				lookP.y = transform.position.y;
				transform.LookAt(lookP);
			}
		}else {
			// Toward the fixed point, y is replaced with the enemy's own height, so LookAt only
			// changes yaw and never tilts the body.
			Vector3 lookP = new Vector3(8.22f, 0.425f, -19.4f);
			lookP.y = transform.position.y;
			transform.LookAt(lookP);
		}

		// distEP and facing are still updated while hidden. Update needs that distance to decide
		// when to spawn.
		if(!hmModel.activeSelf) {						// もし、hmがactiveでなかったら、処理しない
			return;
		}

		// moveDirection is only reassigned while grounded. In the air, the last horizontal motion
		// carries on and gravity keeps building.
		if(ENcontroller.isGrounded) {					// もし地面についていたら
			// もし、フェード中なら処理しない
			if(fadePanel.color.a != 0f) {
				// Any nonzero fadePanel alpha skips the rest, including gravity.
				return;
			}

			// もし、PCの距離が近ければ
			if(distEP >= 1.0f && distEP <= 10.0f) {
				// The chase band is 1 to 10 units from the PC, with both ends included.
				if(!GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {		// もし、交戦状態ではなかったら
					// Only state 0 starts a chase. States 1 and 2 pass this check but leave
					// moveDirection unchanged.
					if(enActionFrag < 3 && !hmGamanFrag) {			// もし、行動フラグが１でなかったら
						if(enActionFrag == 0) {
							moveDirection = transform.forward * ENmoveSpeed;			// hmの向いている方向に移動速度を掛ける
							ENanimator.SetInteger("hmNow", 1);							// hmのモーションを「Now（追跡）」
							colDM.GetComponent<MeshCollider>().enabled = true;
						}
					}else {											// もし、行動フラグが「1、2」なら
						// Reached when attacking, dead or hmGamanFrag is set, so the enemy stands
						// still during an attack.
						moveDirection = transform.forward * 0.0f;				// hmの移動を止める
					}
				}else {
					// In this state, jc is the attack target. Inside 1.9 units the enemy stops, so
					// it doesn't walk into jc.
					float distJCEN = Vector3.Distance(transform.position, jc.transform.position);
					if(distJCEN <= 1.9f) {		// もし、攻撃レンジ内なら
						moveDirection = transform.forward * 0.0f;				// hmの移動を止める
					}else if(enActionFrag < 3 && !hmGamanFrag) {	// もし、行動フラグが１でなかったら
						if(enActionFrag == 0) {
							moveDirection = transform.forward * ENmoveSpeed;			// hmの向いている方向に移動速度を掛ける
							ENanimator.SetInteger("hmNow", 1);							// hmのモーションを「Now（追跡）」
							colDM.GetComponent<MeshCollider>().enabled = true;
						}
					}else {											// もし、行動フラグが「1、2」なら
						moveDirection = transform.forward * 0.0f;				// hmの移動を止める
					}
				}

			}else {										// もし、PCの距離が遠ければ
				// Outside the band, only state 0 resets to the setup motion. A running attack
				// keeps its existing (zero) movement.
				if(enActionFrag == 0) {
					moveDirection = transform.forward * 0.0f;								// hmの移動を止める
					ENanimator.SetInteger("hmNow", 0);										// hmのモーションを「SetUp（準備）」
					colDM.GetComponent<MeshCollider>().enabled = true;
				}
			}
		}
		// Time.deltaTime inside FixedUpdate is the fixed step. With a 0.02 s step, y drops by 0.4
		// per step until a grounded branch assigns a new flat forward vector.
		moveDirection.y -= gravity * Time.deltaTime;	// 移動方向を下(y)にして、重力分を削る
		ENcontroller.Move(moveDirection * Time.deltaTime);	// キャラクターコントローラーでキャラクターを上で決めた動きにする
	}



	/// <summary>
	/// Update order matters: the message pause and the cut-in return come before spawn, reset,
	/// range and attack handling.
	/// </summary>
	void Update ()
	{
		// hmの表示非表示
		if(GlobalSetScript.EVcamfrag == 1000 && !GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {		// もしPCが画面外（EVcamfrag==1000）なら
			// Only the renderers and shadow are hidden. hmModel stays active, so the other logic
			// still treats the enemy as spawned.
			audioS.Stop();				// hmの再生（追跡時の足音）を止める
			hmRend1.enabled = false;	// hmのモデルを非表示
			hmRend2.enabled = false;
			hmShadow.SetActive(false);	// hmの影を非表示
		}else if(enActionFrag != 5) {		// もしhmのダメージ受け付けフラグが「5」ならhmの表示状態をそのままにする
			hmRend1.enabled = true;		// hmのモデルを表示
			hmRend2.enabled = true;
			hmShadow.SetActive(true);	// hmの影を表示
		}

		// もし、PCが倒された状態なら
		if(PCmotionScript.ATfrag >= 8) {												//　もし、乙事件の「被ダメージmodel、死亡」状態なら
			audioS.Stop();
		}
		

		// messageの吹き出しが表示中or Btn_CloseのRectTransformのy座標 > -360f のとき
		if(messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360.0f) {		// もし、Panel-bottom-inが出ていたら
			ENanimator.speed = 0;		// 全てのアニメーションのspeedは0とする
			return;						// messageに文字が入っていたら処理を止める
		}else {							// そうでなかったら
			ENanimator.speed = 1;		// 全てのアニメーションのspeedは1（通常速度）とする
		}


		// Repeats the FixedUpdate cut-in check, so spawning, reset and attacks also wait during a
		// cut-in.
		if(!GlobalSetScript.joutaiList.Contains("jocyu_Himei") && GlobalSetScript.EVcamfrag >= 1 ) {	// もし交戦中でなく、カットイン中なら
			return;
		}

		// リセットフラグ確認 BY GlobalSet.cs & RespawnManager.cs
		// hmの出現処理
		if(enActionFrag != 5 && dmSetFrag && distEP >= 0.5f && distEP <= 5f && !hmModel.activeSelf) {	// もし、PCの半径区域内に入ってきたら

			// Spawns only when not dead, not mid-reset, hidden and 0.5 to 5 units from the PC.
			// Children 0 to 5 are activated, while ENdeadAfter and ENremove hide only 0 to 4.
			for(int i=0 ; i<=5 ; i++) {																					// hmを
				transform.GetChild(i).gameObject.SetActive(true);														// 表示にし
			}

			// Undoes the zero scale set by ENdeadAfter and ENremove.
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);														// hmの大きさを調整し
			ENanimator.SetInteger("hmNow", 0);																			// hmのモーションを「SetUp（準備）」にする
			enActionFrag = 0;																							// hmの行動フラグを「0」にする
			hmGamanFrag = false;																						// hmのガマンフラグをreset
			// Started by name. A second start while a fade is running exits at once because of
			// dmFadeRunning.
			StartCoroutine("hmFadeCor");																				// hmをFadeInさせる

			GameObject PT_OnRevENC = Instantiate(PT_OnRevEN_prfb) as GameObject;										// hm出現時のPT表示
			PT_OnRevENC.name = PT_OnRevEN_prfb.name + transform.name + "On";
			PT_OnRevENC.transform.position = transform.position;
			// The spawn effect is parented to this enemy, so it moves with it.
			PT_OnRevENC.transform.parent = transform;

			// "NoLayer" replaces the clip on audioS, so the spawn sound cuts off any sound playing
			// through Play.
			playSE_hm("NoLayer", SE_syutugen, 0.85f);																	// hmの出現音を出す
		}
		// hmリセット処理 BY RespawnManager.cs 
		if(!dmSetFrag) {
			// Second frame of the handshake. Frame one (below) restored HP and cleared dmSetFrag;
			// this frame handles the flag and then sets the state back to 0 and dmSetFrag to true.
			if(GlobalSetScript.enResetFrag.Contains("hm")) {
				if(!hmModel.activeSelf) {
					for(int i=1 ; i<=2 ; i++) {
						// Called with 1 and then 2, and only when the enemy is hidden.
						hmSetScript.hmHaichi(i);
					}
				}
				// Removing the flag here stops the block below from starting another reset on a
				// later frame.
				GlobalSetScript.enResetFrag.Remove("hm");
			}
			// Runs even when the flag was already gone, so leaving the reset always returns to
			// state 0 with dmSetFrag true.
			enActionFrag = 0;
			dmSetFrag = true;
		}
		// First frame of the handshake. It hides a spawned enemy, restores 20 HP and clears
		// dmSetFrag, so the block above finishes next frame.
		if(GlobalSetScript.enResetFrag.Contains("hm")) {				// hmのリセットフラグがあるなら
			if(dmSetFrag) {												// もし、hmリセットフラグがあるなら
				if(hmModel.activeSelf) {								// もし、hmが表示されているなら
					ENremove();											// hmを倒された時の消滅処理を行う
				}
				dm_HP = 20;
				dmSetFrag = false;
			}
		}
		//  被弾範囲に乙が入っているか確認
		if(hmModel.activeSelf) {										// もし、hmが表示状態なら
			// The range flag is raised only 0.1 to 2 units from the PC and only while CamInOutfrag
			// is true.
			if(distEP >= 0.1f && distEP <= 2f) {						// もし、2メートル以内に居たら
				if(CamInOutScript.CamInOutfrag == true) {				// ＆カメラが切りかわっていた（視点モードでなかったら）なら
					PCmotionScript.hmHaniFlag = true;
					hmHaniSelf = true;
				}else {													// そうでなかったら
					// Cleared only if this instance raised it.
					if(hmHaniSelf) PCmotionScript.hmHaniFlag = false;
					hmHaniSelf = false;
				}
			}else {														// そうでなかったら（2メートル外だったら）
				if(hmHaniSelf) PCmotionScript.hmHaniFlag = false;
				hmHaniSelf = false;
			}
		}

		// 攻撃処理 - 被ダメージ処理
		if(hmModel.activeSelf) {										// もし、hmが表示状態なら
			if(!GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {		// もし、交戦状態ではなかったら
				// Attack timeline, measured from the trigger: hitbox on at 0.333 s, off at 0.666
				// s, state back to 0 at 1.666 s. State 3 blocks another trigger during that time.
				if(distEP <= 1.6f && CamInOutScript.CamInOutfrag == true && colDM.GetComponent<MeshCollider>().enabled && !hmGamanFrag && enActionFrag < 3) {
					// もし、乙とhmの距離が1.6fより小さかったら & 攻撃許可が出ていたら
					// かつ、視点が切りかわっていたら「0.333秒後に攻撃判定開始 -> 0.666秒後に攻撃判定カット <- 1.666秒後に攻撃フラグ解除」

					enActionFrag = 3;																	// 行動フラグを攻撃状態に
					ENanimator.SetTrigger("hmGoAttack");												// PCに攻撃
					Invoke("ENattack", 0.333f);															// 0.333秒後に攻撃判定開始
					Invoke("ENattackEnd", 0.666f);														// 0.666秒後に攻撃判定カット
					Invoke("ENattackAfter", 1.666f);													// 1.666秒後に攻撃フラグ解除
				}
			}else {															// そうでなかったら（交戦状態なら）
				float distJCEN = Vector3.Distance(transform.position, jc.transform.position);

				// The jc attack deals its damage at once through jocyuDamageUke. Its timed
				// ENattack only shows the effect and plays the sound, and state 3 lasts 1.766 s.
				if(distJCEN <= 1.9f && colDM.GetComponent<MeshCollider>().enabled && !hmGamanFrag && enActionFrag < 3 && jcSetUpScript.jocyuHP > 0) {
					enActionFrag = 3;																	// 行動フラグを攻撃状態に
					ENanimator.SetTrigger("hmGoAttack");												// jcに攻撃
					jcSetUpScript.jocyuDamageUke();
					Invoke("ENattack", 0.333f);															// 0.333秒後に攻撃判定開始
					Invoke("ENattackEnd", 0.666f);														// 0.666秒後に攻撃判定カット
					Invoke("ENattackAfter", 1.766f);													// 1.766秒後に攻撃フラグ解除
				}
			}
		}

		// hmが乗った地面がhmの地面でなかったら消滅させる
		if(hmModel.activeSelf && enActionFrag != 5) {	// もし、hmが表示状態かつdmフラグが「5（death）」でなかったら
			// Raycasts straight down from the enemy's position. It is removed only if the hit
			// object has a SetPropaty whose category is neither "yuka" nor "jingi"; no hit, or a
			// hit without SetPropaty, keeps it.
			Vector3 fwd = transform.position;
			RaycastHit hit;
			hit = new RaycastHit();
			if(Physics.Raycast(fwd, Vector3.down, out hit)) {	// Rayをした場所の一番近い当たり判定を見つけれたら

				SetPropaty PCcolPropatyScript = hit.transform.GetComponent<SetPropaty>();
				if(PCcolPropatyScript != null && PCcolPropatyScript.category != "yuka" && PCcolPropatyScript.category != "jingi") {	// もし、接触物が地面でなかったら
					ENremove();		// hmの消滅処理
				}
			}
		}
	}


	// enモデルをフェードインさせる関数
	IEnumerator hmFadeCor () {
		// A start while a fade is running is ignored, not queued.
		if(dmFadeRunning) {				// もし、「dmFadeRunning（enFadeの最中か？）」が「true（最中）」なら
			yield break;				// 処理を止める
		}
		dmFadeRunning = true;			// 「dmFadeRunning」を「true（開始）」にする

		// color is the material's main color, so the alpha starts at zero.
		hmRend1.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0.0f);
		hmRend2.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0.0f);

		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Tweak_transparency", -1.0f);
			hmRend2.sharedMaterial.SetFloat("_Tweak_transparency", -1.0f);
		}

		// Alpha rises 0.025 per physics step, so the fade takes about 40 fixed steps.
		while (hmRend1.sharedMaterial.color.a < 1.0f) {
			hmRend1.sharedMaterial.color += new Color(0f, 0f, 0f, 2.5f/100f);
			hmRend2.sharedMaterial.color += new Color(0f, 0f, 0f, 2.5f/100f);

			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
				// Transparency follows alpha as -(1 - a). At a = 0.25 it is -0.75, and it reaches
				// 0 as a reaches 1.
				hmRend1.sharedMaterial.SetFloat("_Tweak_transparency", (1.0f - hmRend1.sharedMaterial.color.a) * -1.0f);
				hmRend2.sharedMaterial.SetFloat("_Tweak_transparency", (1.0f - hmRend2.sharedMaterial.color.a) * -1.0f);
			}
			yield return new WaitForFixedUpdate();
		}
		// Snaps to exactly 1 alpha, because the float steps can overshoot.
		hmRend1.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1.0f);
		hmRend2.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1.0f);

		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
			hmRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
		}

		dmFadeRunning = false;			// 「dmFadeRunning」を「false（終了）」にする
	}

	// 当たり判定処理
	public void dmColData (GameObject WhatB, Vector3 WhereP)
	{
		// While "jocyu_Himei" is active, hits count only when bokoName is "IN_yk1F04".
		if( GlobalSetScript.joutaiList.Contains("jocyu_Himei") && PCmoveScript.bokoName != "IN_yk1F04" ){		// もし交戦中且つ、現画面IN_yk1F04でないなら
			return;																							// 処理を止める
		}

		// PCの剣heart - hmModelの当たり判定
		if(enDamageFrag || enActionFrag == 5) {			// もし、ダメージ受け付け待機中か、行動フラグが「5（dead直前）」なら
			return;										// 処理を止める
		}

		// Set before the name switch. It stays set until ENdamage's timer, ENdeadAfter or ENremove
		// clears it.
		enDamageFrag = true;														// enDamageFragを「true[ダメージ受け付け待機中]」にする
		// The hit effect appears one unit above the enemy's origin. ef_bomb1 instead uses the
		// contact point raised by 0.2.
		Vector3 vec = transform.position + new Vector3(0, 1.0f, 0);
		// Damage by effect name: ef_slash and ef_slash2 deal 10, ef_bomb1 and ef_kagami deal 15.
		switch(WhatB.name) {														// 接触したオブジェクトの名称で分岐
		case "ef_slash":
			playSE_hm("OFF", SE_NGhit, 0.85f);		// hmの被攻撃音（NG）を出す
			HP_dm(vec, 10);					// HP減算処理へ
			break;
		case "ef_slash2":
			playSE_hm("OFF", SE_NGhit, 0.85f);		// hmの被攻撃音（NG）を出す
			HP_dm(vec, 10);					// HP減算処理へ
			break;
		case "ef_bomb1":
			playSE_hm("OFF", SE_MThit, 0.85f);	// hmの被攻撃音（MT）を出す
			HP_dm((WhereP+new Vector3(0, 0.2f, 0)), 15);			// HP減算処理へ
			break;
		case "ef_kagami":
			playSE_hm("OFF", SE_KGhit, 0.85f);	// hmの被攻撃音（KG）を出す
			HP_dm(vec, 15);						// HP減算処理へ
			break;
		}
	}
	// HP減算
	private void HP_dm (Vector3 WhereP, int Datai)
	{
		dm_HP = dm_HP - Datai;			// Datai分ダメージを受ける

		// 被ダメージ時の点滅処理開始
		hmRend1.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));
		// Flash tint. enEmissiveRev restores the gray 0.1 s later.
		hmRend2.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
			hmRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
		}

		GameObject PT_hitENC = Instantiate(PT_hitEN_prfb) as GameObject;			// 被ダメージ時のPT表示
		PT_hitENC.name = PT_hitEN_prfb.name + transform.name;
		PT_hitENC.transform.position = WhereP;

		// HP can go negative. Any value of 0 or below counts as death.
		if(dm_HP <= 0) {				// もし、dm_HPが0以下なら
			ENdead();					// hmのdie処理
		}else {							// そうでなかったら
			ENdamage();					// hmの被ダメ処理
		}
		// Scheduled on both the damage and death paths, so the tint is restored either way.
		Invoke ("enEmissiveRev", 0.1f);
	}
	// 点滅を終了
	private void enEmissiveRev ()
	{
		hmRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
		hmRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
			hmRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
		}
	}


	// 被ダメージ時の処理
	private void ENdamage ()
	{
		// After a non-fatal hit, no new damage is accepted for 0.666 s.
		Invoke("enDamageFragRev", 0.666f);	// 0.666秒後にenDamageFragを「false（ダメージ受け付け状態）」にする
	}

	// ガマンフラグを解除
	private void gkGamanFragRev ()
	{
		hmGamanFrag = false;
	}

	// enActionFragを通常状態へ戻す
	private void enActionFragRev ()
	{
		enActionFrag = 0;
	}

	// enDamageFragを解除
	private void enDamageFragRev ()
	{
		enDamageFrag = false;
	}

	// 攻撃
	private void ENattack ()
	{
		// Checked again when the timer fires, because a cut-in may have started after the attack
		// was triggered.
		if( !GlobalSetScript.joutaiList.Contains("jocyu_Himei") ){				// もし交戦中じゃないなら
			if(GlobalSetScript.EVcamfrag >= 1 ) {	// もし、カットイン中なら
				return;							// 処理を止める
			}
		}

		// If the enemy died during the 0.333 s wind-up, no hitbox or sound is produced.
		if(enActionFrag < 5) {					// もし、hmの行動フラグが「5（Death）」未満なら（Dead状態では無かったら）
			
			if( !GlobalSetScript.joutaiList.Contains("jocyu_Himei") ){		// もし交戦中じゃないなら
				colATDM.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);	// hmの攻撃当たり判定を出現
				colATDM.GetComponent<BoxCollider>().enabled = true;

				// The int overload of Random.Range excludes its upper bound, so the result is 1, 2
				// or 3. A 3 matches no case and plays no attack sound.
				int atkNum = Random.Range(1, 4);								// 1か2か3選ぶ
				switch (atkNum) {
					case 1:
					playSE_hm("OFF", SE_attack_gk1, 0.85f);						// hmの攻撃音1を出す
					break;
				case 2:
					playSE_hm("OFF", SE_attack_gk2, 0.85f);						// hmの攻撃音2を出す
					break;
				}
			}else {															// もし交戦中なら
				// This branch turns on no hitbox, because jc's damage was already applied when the
				// attack was triggered.
				if(PCmoveScript.bokoName == "IN_yk1F04") {							// もし現画面IN_yk1F04と一致するならば

					GameObject PT_hitJCC = Instantiate(PT_hitJC_prfb) as GameObject;	// jcヒット時のPT表示
					PT_hitJCC.name = "jcHit";
					PT_hitJCC.transform.position = jc.transform.position + new Vector3(0,0.6f,-0.2f);
					PT_hitJCC.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

					if(jcSetUpScript.jocyuHP > 0) {
						playSE_hm("OFF", SE_jc_damage, 0.85f);					// jcの被ダメージ音を出す
					}
				}
			}
		}
	}
	// 攻撃判定を消す
	private void ENattackEnd ()
	{
		// Disables the hitbox and shrinks it to zero, so no contact remains between attacks.
		colATDM.GetComponent<BoxCollider>().enabled = false;
		colATDM.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);	// hmの攻撃当たり判定を消去
	}
	// 攻撃フラグ解除
	private void ENattackAfter ()
	{
		// Does not overwrite a death (5) that happened mid-attack.
		if(enActionFrag < 5) {					// もし、hmの行動フラグが「5（Death）」未満なら（Dead状態では無かったら）
		 	enActionFrag = 0;						// hmは通常状態へ
		}
	}

	// die
	private void ENdead ()
	{
		// With the body collider off, the Update attack checks can no longer fire.
		colDM.GetComponent<MeshCollider>().enabled = false;							// hmの体当り判定の消去
		enActionFrag = 5;															// hmの行動フラグを「5（die）」へ
		// The hide step is in the public ENdeadAfter, which is not called from this code.
		ENanimator.SetTrigger("hmGoDead");											// hmのモーションを「die（倒れ）」
		playSE_hm("OFF", SE_dead_gk, 0.85f);										// hmの倒れた効果音へ

		if(GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {						// もし交戦中なら、PCを復活させる前に「BGMの音量を消して、jcを倒れ状態にしておく」
			BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);								// BGM_Looperに「BGMfadeOUT」を送る
			// The 0.25 s delay lets the BGM fade start before jc is downed.
			Invoke("jcForTaore", 0.25f);												// 0.25秒後にjcForTaoreを送る。
		}
	}
	private void jcForTaore () {
		jcSetUpScript.jcForDown();														// jcForDown()を呼び出す
	}

	// hmの倒れ処理が終わった
	public void ENdeadAfter ()
	{
		// Death effect, not parented, placed at the enemy's position.
		GameObject PT_OnRevENC = Instantiate(PT_OnRevEN_prfb) as GameObject;		// hm倒れた時のPT表示
		PT_OnRevENC.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		PT_OnRevENC.transform.position = transform.position;

		playSE_hm("OFF", SE_syoshitsu, 0.85f);										// hmの消滅音を出す

		// The object's name goes to Global_Null's jinkiKaifuku through SendMessage.
		Global_Null.SendMessage("jinkiKaifuku", transform.name);					// プレイヤー復活

		// Hides children 0 to 4 and sets scale to zero. hmModel turns inactive, which stops the
		// range, attack and ground checks.
		for(int i=0 ; i<=4 ; i++) {													// hmを
			transform.GetChild(i).gameObject.SetActive(false);						// 非表示にし
		}
		transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);						// hmの大きさを調整し
		// Clears the PC range flag no matter which enemy raised it.
		PCmotionScript.hmHaniFlag = false;											// hmの被ダメ待機フラグを解除
		enDamageFrag = false;


		// Second half of the "jocyu_Himei" ending: the looping BGM stops, and jc moves from the
		// state ENdead's timer set to its final state.
		if(GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {						// もし交戦中なら、jcの倒れ状態を解除して、Deadにします。
			BGM_Looper.SendMessage("BGMstop");											// BGM_Looperに送るため戦闘中のループ音を止める。
			jcSetUpScript.jcForDowned();													// jcForDowned()を呼び出す
		}
	}

	// hmの消滅処理
	private void ENremove ()
	{
		// Immediate removal with no death animation. State 5 blocks respawn until the reset
		// handshake clears it.
		enActionFrag = 5;															// hmの行動フラグを「5（die）」へ
		enDamageFrag = false;
		GameObject PT_OnRevENC = Instantiate(PT_OnRevEN_prfb) as GameObject;		// hm消滅時のPT表示
		PT_OnRevENC.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		PT_OnRevENC.transform.position = transform.position;

		playSE_hm("NoLayer", SE_syoshitsu, 0.85f);									// hmの消滅音を出す

		// 当たり判定のリセット
		colDM.GetComponent<MeshCollider>().enabled = false;							// hmの体当り判定の消去

		// Same hiding as ENdeadAfter, but without HP changes, jinkiKaifuku or BGM handling.
		for(int i=0 ; i<=4 ; i++) {													// hmを
			transform.GetChild(i).gameObject.SetActive(false);						// 非表示にし
		}
		transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);						// hmの大きさを調整し
		PCmotionScript.hmHaniFlag = false;											// 被ダメ待機フラグを解除
	}

	// hmの効果音を再生
	public void playSE_hm (string loopOnOff, AudioClip SEname, float onryou)
	{
		// もし、PCが画面外（EVcamfrag==1000）なら
		// 該当SEをStop
		if(GlobalSetScript.EVcamfrag == 1000 && !GlobalSetScript.joutaiList.Contains("jocyu_Himei")) {		// もしPCが画面外（EVcamfrag==1000）なら
			// While the PC is off screen, each sound request stops all playback on this
			// AudioSource instead.
			audioS.Stop();
			return;
		}

		// もし、PCが倒された状態なら
		// 該当SEをStop
		if(PCmotionScript.ATfrag >= 8) {												//　もし、乙事件の「被ダメージmodel、死亡」状態なら
			audioS.Stop();
			return;																		// 処理を止める
		}

		// 引数で再生方法を切り替える
		switch(loopOnOff) {
			// "ON" loops one clip, "OFF" layers one-shots over current playback, "NoLayer"
			// replaces the clip so only one plays. Any other string plays nothing.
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
			case "NoLayer":					// SEを重ねて鳴らさないように(音を重ねて鳴らすと重いので)
				audioS.loop = false;
				audioS.clip = SEname;
				audioS.volume = onryou;
				audioS.Play();
			break;
		}
	}


	/// <summary>
	/// Changes made through sharedMaterial outlive this component, so the tint and shader values go
	/// back to their base state here.
	/// </summary>
	void OnDestroy () {
		// マテリアルの色を元に戻す
		hmRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
		hmRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			hmRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
			hmRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
			hmRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
			hmRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
		}
	}
}
