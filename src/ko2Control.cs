/*
 * Runs an enemy that appears when the player moves away and can then be struck or guarded against,
 * driven by the state number in enActionFrag. Update runs only while kisaka_Opened is set,
 * jikuura_Opened is not and the player's bokoName is IN_yk2F04, and it pauses the animator while a
 * message is open. Once the player is 2.55 units or more away, the enemy fades in and ends in
 * state 2 with its hit box on. Near the player, state 2 starts a fade-out, during which a button
 * press sets state 3 and enlarges col_kkjkD. Hits arrive through dmColData, and death leads to
 * ENdeadAfter adding jikuura_Opened, after which Update returns early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ko2Control : MonoBehaviour {
   GameObject koModel;
   Renderer koRend;
   CamInOut CamInOutScript;
   GameObject colDM;
   int dm_HP;
   /// <summary>
   /// State values: 0 waiting, 1 ready to fade in, 2 faded in with colDM enabled, 3 input taken
   /// during the fade-out, 4 hit reaction, 5 dead.
   /// </summary>
   int enActionFrag;
   /// <summary>
   /// Update starts the coroutines every frame their condition holds, so these flags let only one
   /// run at a time.
   /// </summary>
   bool dmFadeINRunning;
   bool dmFadeOutRunning;

   float distEP;

   GameObject Global_Null;
   GlobalSet GlobalSetScript;
   Text messageText;
   GameObject PC;
   PCmotion PCmotionScript;
   PCmove PCmoveScript;
   Image Btn_Close;
   Animator ENanimator;
   AudioSource audioS;
   GameObject kakejiku_D;
   GameObject col_kkjkD;

   public AudioClip SE_NGhit;
   public AudioClip SE_MThit;
   public AudioClip SE_KGhit;
   public AudioClip SE_syoshitsu;
   public AudioClip SE_Ufufu_ko;
   public AudioClip SE_dead_ko;
   public AudioClip SE_guard;
	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	GameObject PT_guardEN;
   Vector3 thisP;
   Player player0;

	void Awake () {
		koModel = this.gameObject.transform.GetChild(1).gameObject;
		koRend = koModel.GetComponent<Renderer>();
      // sharedMaterial edits reach every renderer that uses this material and outlast this object,
      // which is why OnDestroy sets the same values back.
      koRend.sharedMaterial.SetColor("_Color", new Color(0.0f, 0.0f, 0.0f, 1.0f));
      koRend.sharedMaterial.SetColor("_EmissionColor",new Color(0.0f, 0.0f, 0.0f));
	}

	void Start () {
      player0 = ReInput.players.GetPlayer(0);
      colDM = transform.Find("kageOnna/root/col_ko").gameObject;
      colDM.GetComponent<BoxCollider>().enabled = false;
      // Hits subtract 10 (slash) or 15 (kagami), so a single hit of either kind takes 10 to 0 or
      // below and goes straight to ENdead.
      dm_HP = 10;
      enActionFrag = 0;
      dmFadeINRunning = false;
      dmFadeOutRunning = false;

      Global_Null = GameObject.Find("Global_Null") as GameObject;
      GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		messageText = GameObject.Find("message").GetComponent<Text>();
      PC = GameObject.Find("PC") as GameObject;
		PCmotionScript = PC.GetComponent<PCmotion>();
      PCmoveScript = PC.GetComponent<PCmove>();
      Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
      ENanimator = GetComponent<Animator>();
      audioS = GetComponent<AudioSource>();
      kakejiku_D = GameObject.Find("Scene_IN/kakejiku_D") as GameObject;
      col_kkjkD = kakejiku_D.transform.Find("col_kkjkD").gameObject;
	}

	void Update () {
      if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")) {
         return;
      }
      if(GlobalSetScript.joutaiList.Contains("jikuura_Opened")) {
         return;
      }
      if(PCmoveScript.bokoName != "IN_yk2F04") {
         return;
      }
      
      // While a message is shown or the close button sits above y -360, the animation freezes and
      // nothing else in Update runs.
      if((messageText.text != string.Empty) ||  
         (Btn_Close.rectTransform.localPosition.y >-360.0f)) {
         ENanimator.speed = 0.0f;
         return;
      } else {
         ENanimator.speed = 1.0f;
      }

      // A guard effect left over from state 0 is removed once a hit or death reaches state 4 or
      // more; until then FitGuardLight will not make a new one.
      if((enActionFrag >= 4)&&(PT_guardEN != null)) { // 掛け軸化時の処理が残ってないか
      Destroy(PT_guardEN);
      }

      distEP = Vector3.Distance(transform.position, PC.transform.position);

      if(enActionFrag <= 3) { // 登場・退場時はデメリットジャンプを防止
         if ( distEP >= 2.55f ) { // PCが見えなくなったら
            if (enActionFrag == 0) {
               enActionFrag = 1; // PCとONAが重ならないように
            } else if (enActionFrag == 1) {
               // Started by name every frame in state 1; dmFadeINRunning makes the extra starts
               // return at once.
               StartCoroutine("koFadeINCor");
            }
         } else if (enActionFrag == 2) { // 条件を満たしたならONAへの攻撃可能時間を設定
            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
               // With soutaiIDOU set, Run/Turn alone is needed; otherwise Vertical must also be
               // above 0.5. Raising col_kkjkD's z scale from 0.02 to 0.5 enlarges its trigger
               // until colSizeRe shrinks it again.
               if (player0.GetButton("Run/Turn")) {
                  col_kkjkD.transform.localScale = new Vector3(0.75f, 1.42f, 0.5f);
                  enActionFrag = 3;
               }
            } else {
               if((player0.GetAxis("Vertical")>0.5f) && player0.GetButton("Run/Turn")) {
                  col_kkjkD.transform.localScale = new Vector3(0.75f, 1.42f, 0.5f);
                  enActionFrag = 3;
               }
            }
            // Started each frame that state 2 lasts near the player; input taken during the fade
            // sets state 3, which the coroutine checks on every step.
            StartCoroutine("koFadeOutCor"); // 攻撃可能時間の時間になってしまった
         }
      } else {
         koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
      }
   }

   IEnumerator koFadeINCor () {
      if(dmFadeINRunning) { yield break; }
      dmFadeINRunning = true;
      if (distEP <= 4.55f) {
         playSE_ko("OFF", SE_Ufufu_ko, 1.0f);
      }

      koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
      // Alpha rises by 0.05 each physics step, about 20 steps from 0 to 1, and is then set to
      // exactly 1 to remove float overshoot.
      while (koRend.sharedMaterial.color.a < 1.0f){
         koRend.sharedMaterial.color += new Color(0.0f, 0.0f, 0.0f, 0.05f);
         yield return new WaitForFixedUpdate();
      }
      koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

      // The fade-in always ends in state 2 with colDM enabled, whatever the state was before.
      enActionFrag = 2;
      colDM.GetComponent<BoxCollider>().enabled = true;
      dmFadeINRunning = false;
   }

   IEnumerator koFadeOutCor () {
      if(dmFadeOutRunning) { yield break; }
      dmFadeOutRunning = true;

      koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
      // Alpha drops by 0.08 per physics step (about 13 steps) normally, but only by 0.03 (about 34
      // steps) once state 3 is reached.
      while (koRend.sharedMaterial.color.a > 0.0f){
         if(enActionFrag == 3) {
            koRend.sharedMaterial.color -= new Color(0.0f, 0.0f, 0.0f, 0.03f);
         } else {
            koRend.sharedMaterial.color -= new Color(0.0f, 0.0f, 0.0f, 0.08f);
         }
         yield return new WaitForFixedUpdate();
      }

      // In state 3 the alpha is not reset, and colSizeRe restores state 0 and col_kkjkD's size
      // after 0.2 seconds. Otherwise the model is made fully transparent and state 0 is set at
      // once.
      if (enActionFrag == 3) {
         Invoke("colSizeRe", 0.2f); // 攻撃判定を作っているタイミング
      } else {
         koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
         enActionFrag = 0;
      }

      colDM.GetComponent<BoxCollider>().enabled = false;
      dmFadeOutRunning = false;
   }

   void colSizeRe() {
      col_kkjkD.transform.localScale = new Vector3(0.75f, 1.42f, 0.02f);
      enActionFrag = 0;
   }

   /// <summary>
   /// State 4 ignores hits and state 0 turns them into a guard effect; any other state becomes 4
   /// before the attack object's name decides the result.
   /// </summary>
   public void dmColData (GameObject WhatB, Vector3 WhereP) {
      if(enActionFrag == 4) { // ダメージモーション中
         return;
      } else if (enActionFrag == 0) { // 倒された直後と、ダメージモーション前の時
         FitGuardLight(WhatB,WhereP);
         return;
      } else {
         enActionFrag = 4;
      }

      thisP = transform.position;
      switch (WhatB.name) { // どんな攻撃が当たったのかによって処理が決まる
         case "ef_slash" :
         case "ef_slash2" :
            playSE_ko("OFF", SE_NGhit, 0.85f);
            HP_dm (thisP, 10);
            return;

         case "ef_bomb1" :
            enActionFrag = 2;
            return;
         
         case "ef_kagami" :
            playSE_ko("OFF", SE_KGhit, 0.85f);
            HP_dm (thisP + new Vector3(0,0.8f,0), 15); //わざと上に
            return;
      }
   }

   /// <summary>
   /// Only one guard effect exists at a time. A slash also sends jinkiKaifuku with "enGuard" to
   /// Global_Null, and an unlisted name keeps the previous thisP. The effect takes this object's
   /// rotation and is pushed 0.15 along its own forward axis.
   /// </summary>
   void FitGuardLight(GameObject WhatB, Vector3 WhereP) { // うまくガードできたとき
      if(PT_guardEN != null) {
         return;
      }

      playSE_ko("OFF", SE_guard, 0.85f);
      PT_guardEN = Instantiate(PT_guardEN_prfb) as GameObject;
      PT_guardEN.name =  PT_guardEN_prfb.name + transform.name;

      switch (WhatB.name) {
         case "ef_slash" :
         case "ef_slash2" :
            thisP = transform.position;
            Global_Null.SendMessage("jinkiKaifuku","enGuard");
            break;
         case "ef_bomb1" :
            thisP = transform.position;
            break; 
         case "ef_kagami" :
            thisP = transform.position + new Vector3(0,1.0f,0);
            break;
      }

      PT_guardEN.transform.position = thisP;
      PT_guardEN.transform.eulerAngles = transform.eulerAngles;
      PT_guardEN.transform.Translate(0,0,0.15f, Space.Self);
   }

   void HP_dm (Vector3 WhereP, int Datai) { // Datai = ef_slashのダメージ１０＋したい数
      dm_HP -= Datai;
      koRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.2f, 0.05f, 0.05f));
      GameObject PT_hitEN = Instantiate(PT_hitEN_prfb) as GameObject;
      PT_hitEN.name =  PT_hitEN_prfb.name + transform.name;
      PT_hitEN.transform.position = WhereP;

      if(dm_HP <= 0) {
         ENdead();
      } else {
         ENdamage ();
      }
      // Both outcomes remove the red emission tint after 0.1 seconds.
      Invoke("enEmissiveRev", 0.1f);
   }

   void enEmissiveRev() {
      koRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.0f, 0f, 0f));
   }

   void ENdamage () {
      // After 0.666 seconds state 0 returns, which ends the state 4 that blocks further hits.
      Invoke("enActionFragRev", 0.666f);
   }

   void enActionFragRev () {
      enActionFrag = 0;
   }

   void ENdead () {
      // Both hit colliders are switched off to stop trigger contacts, and state 5 keeps Update in
      // its opaque branch.
      colDM.GetComponent<BoxCollider>().enabled = false;
      col_kkjkD.GetComponent<BoxCollider>().enabled = false;
      koRend.sharedMaterial.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

      GameObject kageOnna = transform.Find("kageOnna/root").gameObject;
      transform.position = new Vector3(kageOnna.transform.position.x, 5.57f, -23.673f); // 死んだときだけ動かす

      enActionFrag = 5; // コマンド入力、ダメージウケカ防ぐ
      ENanimator.SetTrigger("koGoDead");
      playSE_ko("OFF", SE_dead_ko, 1.0f);
   }

   /// <summary>
   /// Hides the enemy by switching off children 0 to 3 and scaling it to zero, then reports to
   /// Global_Null with its own name. Adding jikuura_Opened makes Update return early from then on.
   /// </summary>
   public void ENdeadAfter () { // animの移動徴集時間が経ったらコールされる
      GameObject PT_OnRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
      PT_OnRevEN.name =  PT_OnRevEN_prfb.name + transform.name + "Rev";
      PT_OnRevEN.transform.position = transform.position;

      playSE_ko("OFF", SE_syoshitsu, 0.85f);
      Global_Null.SendMessage("jinkiKaifuku",transform.name);
      kakejiku_D.SetActive(false);
      for (int i = 0; i <= 3; i++) {
         this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
      }
      transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
      GlobalSetScript.joutaiList.Add("jikuura_Opened");
   }

   public void playSE_ko(string loopOnOff, AudioClip SEname, float onryou) {
      // While EVcamfrag is 1000 or ATfrag is 8 or more, the source is stopped and the request is
      // dropped.
      if((GlobalSetScript.EVcamfrag == 1000)||
         (PCmotionScript.ATfrag >=8) ) { // コンティニューボタン選択中。
         audioS.Stop();
         return;
      }
      switch (loopOnOff) {
         case "Stop" :
            audioS.Stop();
            break;

         case "ON" :
            audioS.loop = true;
            audioS.clip = SEname;
            audioS.volume = onryou;
            audioS.Play();
            break;

         // PlayOneShot plays on top of the current sound and keeps clip and volume as they are;
         // NoLayer instead replaces the clip and cuts off the current sound.
         case "OFF" :
            audioS.loop = false;
            audioS.PlayOneShot(SEname, onryou);
            break;

         case "NoLayer" :
            audioS.loop = false;
            audioS.clip = SEname;
            audioS.volume = onryou;
            audioS.Play();
            break;
      }
   }

   void OnDestroy () {
      koRend.sharedMaterial.SetColor("_Color",new Color(0.0f, 0.0f, 0.0f, 1.0f));
      koRend.sharedMaterial.SetColor("_EmissionColor",new Color(0.0f, 0.0f, 0.0f));
   }

}
