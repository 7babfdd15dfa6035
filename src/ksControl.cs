/*
 * Drives one character that walks toward the object named PC, fades in when approached, takes hits
 * and disappears. FixedUpdate turns and moves it through a CharacterController. Update handles
 * visibility, the reset request in GlobalSet.enResetFrag, the PC's ksHaniFlag, the footstep flag
 * and removal over the wrong ground. Hits come in through ksColData, which ksCollide calls, and
 * pass through HP_dm to ENdamage or ENdead; ENdeadAfter then hides it. enActionFrag is the state
 * they share, and colour and shader values are written to sharedMaterial, so they reach every
 * renderer using that material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Rewired;

public class ksControl : MonoBehaviour {

    //状態
    GameObject ksModel;
    /// <summary>
    /// This is set in Awake, from child 1, only for "Scene_IN" and "Scene_Dou", so the component
    /// expects one of those scenes.
    /// </summary>
    Renderer ksRend;
    GameObject ksShadow;

    CamInOut CamInOutScript;

    GameObject colDM;
    GameObject colATDM;
    /// <summary>
    /// It starts at 10 and goes back to 10 on reset. A hit subtracts 10 or 15, so 10 - 10 = 0 and
    /// 10 - 15 = -5 both reach ENdead.
    /// </summary>
    int dm_HP;
    /// <summary>
    /// State 0 lets it face the PC and walk. State 4 is set by ksColData and cleared by
    /// enActionFragRev. State 5 is set by ENdead or ENremove and is cleared only by the reset path
    /// in Update.
    /// </summary>
    int enActionFrag;
    /// <summary>
    /// Update clears this when it sees "ks" in enResetFrag, and on a later pass it re-places the
    /// character and sets it back to true.
    /// </summary>
    bool dmSetFrag;
    bool dmFadeRunning;
    float distEP;
    /// <summary>
    /// This is checked before clearing PCmotionScript.ksHaniFlag, so moving out of range lowers
    /// that flag only if this object raised it.
    /// </summary>
    bool ksHaniSelf;    //自身が範囲フラグを立てたか
    /// <summary>
    /// Update recomputes this, and ksAshioto plays the running sound only while it is true.
    /// </summary>
    bool ksAshiotoFrag;
    float gravity = 20f;

    //外部
    GameObject Global_Null;
    GlobalSet GlobalSetScript;

    Text messageText;

    GameObject PC;
    PCmotion PCmotionScript;
    PCmove PCmoveScript;

    Image fadePanel;
    Image Btn_Close;

    //移動
    public float ENmoveSpeed;	// The speed when walking
    private Vector3 moveDirection = Vector3.zero;
    CharacterController ENcontroller;
    Animator ENanimator;

    //プロパティ種類
    string sceneName;
    ksSet ksSetScript;

    //SE
    AudioSource audioS;
    public AudioClip SE_NGhit;
    public AudioClip SE_MThit;
    public AudioClip SE_KGhit;
    public AudioClip SE_syutugen;
    public AudioClip SE_syoshitsu;
    public AudioClip SE_Run_ks;

    //プレハブ
    public GameObject PT_hitEN_prfb;
    public GameObject PT_OnRevEN_prfb;

    static private Dictionary<string, int> fq;

    void Awake()
    {
        //外部
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        //スクリプトによって個体変更
        sceneName = SceneManager.GetActiveScene().name;
        switch (sceneName)
        {
            case "Scene_IN":
                ksModel = this.gameObject.transform.GetChild(1).gameObject;
                ksRend = ksModel.GetComponent<Renderer>();
                ksRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
                break;
            case "Scene_Dou":
                ksModel = this.gameObject.transform.GetChild(1).gameObject;
                ksRend = ksModel.GetComponent<Renderer>();
                ksRend.sharedMaterial.SetColor("_Color", new Color(0.7f, 0.7f, 0.7f, 1.0f));
                break;
        }
        // With "soutaiIDOU" in joutaiList, _Unlit_Intensity 1 and _Tweak_transparency 0 are the
        // resting values. HP_dm and ksFadeCor move them away, and enEmissiveRev, ksFadeCor and
        // OnDestroy put them back.
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            ksRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }
    }

	// Use this for initialization
	void Start ()
    {
        // Update, ENdeadAfter and ENremove show or hide children 0 to 2 together, and child 2 is
        // the shadow.
        ksShadow = this.gameObject.transform.GetChild(2).gameObject;
        CamInOutScript = ksModel.GetComponent<CamInOut>();

        // The MeshCollider starts disabled, and FixedUpdate enables it only while the character is
        // grounded with state 0 and the fade panel is clear. The removal effects spawn at its
        // position.
        colATDM = this.transform.Find("kasabake/kasa/colAT_ks").gameObject;
        colATDM.GetComponent<MeshCollider>().enabled = false;

        dm_HP = 10;
        enActionFrag = 0;
        dmSetFrag = true;
        dmFadeRunning = false;
        ksAshiotoFrag = false;

        //外部
        messageText = GameObject.Find("message").GetComponent<Text>();

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        PCmoveScript = PC.GetComponent<PCmove>();

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();

        ENcontroller = GetComponent<CharacterController>();
        ENanimator = GetComponent<Animator>();

        // プロパティ種類
        switch (sceneName)
        {
            case "Scene_IN":
                GameObject IN_World = GameObject.Find("IN_World");
                ksSetScript = IN_World.GetComponent<ksSet>();
                break;
            case "Scene_Dou":
                GameObject Dou_World = GameObject.Find("Dou_World");
                ksSetScript = Dou_World.GetComponent<ksSet>();
                break;
        }

        audioS = GetComponent<AudioSource>();
    }

    //フレーム開始の前に呼ばれる。
    void FixedUpdate()
    {
        // イベントカメラなら処理しない
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            // While an event camera is active nothing moves, not even gravity. The checks below
            // return in order before any distance work.
            return;
        }

        // 攻撃中or死に中なら処理しない
        if (PCmotionScript.ATfrag == 3 || PCmotionScript.ATfrag == 4 || PCmotionScript.ATfrag == 7)
        {
            // During PC states 3, 4 and 7 the attack collider is off and the character backs away
            // at 0.1 units per second. moveDirection is rebuilt here, so gravity does not build
            // up: with a 0.02 s step, y is -0.4 and it drops 0.008.
            colATDM.GetComponent<MeshCollider>().enabled = false;

            moveDirection = transform.forward * -0.1f;
            moveDirection.y -= gravity * Time.deltaTime;
            ENcontroller.Move(moveDirection * Time.deltaTime);

            return;
        }

        // 透明なら処理しない
        if (PCmotionScript.ATfrag == 8)
        {
            return;
        }

        // Distance is measured before the hidden-model return below, so Update's appear check (0.5
        // to 5) gets a current value while the model is hidden.
        distEP = Vector3.Distance(transform.position, PC.transform.position);

        if (enActionFrag == 0 || enActionFrag == 3 || enActionFrag == 4)
        {
            Vector3 PCpos = PC.transform.position;
            PCpos.y = transform.position.y;
            // Setting the target's height to its own makes LookAt turn it only about the vertical
            // axis.
            transform.LookAt(PCpos);
        }

        if (!ksModel.activeSelf)
        {
            return;
        }

        //重力
        if (ENcontroller.isGrounded)
        {
            // Any alpha on the fade panel returns before Move, so the character holds still
            // without falling.
            if (fadePanel.color.a != 0f)
            {
                return;
            }

            // It walks only from 0.5 to 8 units in state 0, and states 4 and 5 stand still in that
            // band. Outside the band, state 0 stands still with ksNow 0 beyond 8 (e.g. 9) and
            // ksNow 1 below 0.5 (e.g. 0.3).
            if (distEP >= 0.5f && distEP <= 8.0f)
            {
                if (enActionFrag < 4)
                {
                    if (enActionFrag == 0)
                    {
                        moveDirection = transform.forward * ENmoveSpeed;
                        ENanimator.SetInteger("ksNow", 1);
                        colATDM.GetComponent<MeshCollider>().enabled = true;
                    }
                }
                else {
                    moveDirection = transform.forward * 0.0f;
                }
            }
            else
            {
                if (enActionFrag == 0)
                {
                    moveDirection = transform.forward * 0.0f;
                    if (distEP > 8.0f)
                    {
                        ENanimator.SetInteger("ksNow", 0);
                    }
                    else {
                        ENanimator.SetInteger("ksNow", 1);
                    }
                    colATDM.GetComponent<MeshCollider>().enabled = true;
                }
            }
        }
        moveDirection.y -= gravity * Time.deltaTime;
        ENcontroller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// The pauses and event checks come first and return early. After them come appearance, the
    /// two-pass reset, the range flag and the ground check.
    /// </summary>
    void Update()
    {
        // イベント用
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            // Event value 1000 hides the renderer and shadow, and any other value shows them
            // unless the state is 5.
            audioS.Stop();
            ksRend.enabled = false;
            ksShadow.SetActive(false);
        }
        else if (enActionFrag != 5) {
            ksRend.enabled = true;
            ksShadow.SetActive(true);
        }

        // 透明なら音停止(内部から止められたときのための処理)
        if (PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
        }

        // アニメーション停止
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360.0f)
        {
            // A message on screen, or Btn_Close above -360, freezes the animator and skips
            // appearance, reset and everything else below.
            ENanimator.speed = 0.0f;
            return;
        }
        else {
            ENanimator.speed = 1.0f;
        }

        // エンディングなら処理しない
        if (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42)
        {
            ksAshiotoFrag = false;
            return;
        }
        // Values 54 to 61 only clear the footstep flag, and the check below still returns because
        // they are at least 1.
        if (GlobalSetScript.EVcamfrag >= 54 && GlobalSetScript.EVcamfrag <= 61)
        {
            ksAshiotoFrag = false;
        }

        // ゲームオーバーなら処理しない
        if (GlobalSetScript.EVcamfrag == 200)
        {
            ksAshiotoFrag = false;
            return;
        }

        // イベントカメラなら処理しない
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }

        // フェード中かつ非透明時
        if (fadePanel.color.a != 0f)
        {
            ksAshiotoFrag = false;
            return;
        }

        // 透明でない＆見えない状態の時
        if (enActionFrag != 5 && dmSetFrag && distEP >= 0.5f && distEP <= 5.0f && !ksModel.activeSelf)
        {
            //フェードインで現れる
            for (int i = 0; i <= 2; i++)
            {
                this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
            this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            ENanimator.SetInteger("ksNow", 0);
            enActionFrag = 0;

            StartCoroutine("ksFadeCor"); //フェードイン

            //エフェクト
            GameObject PT_OnRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
            PT_OnRevEN.name = PT_OnRevEN_prfb.name + this.transform.name + "On";
            PT_OnRevEN.transform.position = this.transform.position;
            PT_OnRevEN.transform.parent = this.transform;

            playSE_ks("NoLayer", SE_syutugen, 0.85f);
        }

        // リセットされたら
        if (!dmSetFrag)
        {
            if (GlobalSetScript.enResetFrag.Contains("ks"))
            {
                if (!ksModel.activeSelf)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        ksSetScript.ksHaichi(i); //再配置
                    }
                }
                GlobalSetScript.enResetFrag.Remove("ks");
            }

            enActionFrag = 0;

            dmSetFrag = true;
        }

        // 消える条件を満たすと消える
        if (GlobalSetScript.enResetFrag.Contains("ks") && dmSetFrag)
        {
            if (ksModel.activeSelf)
            {
                ENremove();
            }

            dm_HP = 10;

            dmSetFrag = false;
        }

        // 見える状態であり距離の条件で判定
        if (ksModel.activeSelf)
        {
            // Between 0.1 and 2 units with CamInOutfrag set, it raises the PC's ksHaniFlag.
            if (distEP >= 0.1f && distEP <= 2.0f)
            {
                if (CamInOutScript.CamInOutfrag)
                {
                    PCmotionScript.ksHaniFlag = true;
                    ksHaniSelf = true;
                }
                else
                {
                    if (ksHaniSelf) PCmotionScript.ksHaniFlag = false;
                    ksHaniSelf = false;
                }
            }
            else
            {
                if (ksHaniSelf) PCmotionScript.ksHaniFlag = false;
                ksHaniSelf = false;
            }
        }

        // 見える状態であり下に床がある場合
        if (ksModel.activeSelf)
        {
            if (enActionFrag != 5)
            {
                Vector3 csPositDM = this.transform.position;
                RaycastHit hit = new RaycastHit();
                // The ray is cast straight down from the pivot with no length or layer limit, and
                // what it hits decides both footsteps and removal.
                if (Physics.Raycast(csPositDM, -Vector3.up, out hit))
                {
                    string hitKey = hit.transform.name;

                    // 歩行音設定
                    if (sceneName == "Scene_IN")
                    {
                        if (PCmoveScript.bokoName == "doman")
                        {
                            ksAshiotoFrag = false;
                        }
                        else if (hitKey.Length >= 7 && PCmoveScript.bokoName.Length >= 7 && hitKey.Substring(3, 4) == PCmoveScript.bokoName.Substring(3, 4))
                        {
                            // The listed PC areas silence footsteps. Elsewhere they play when
                            // CamInOutfrag is set or the distance is 0.6 to 3.
                            switch(PCmoveScript.bokoName)
                            {
                                case "IN_yk1F04": //ボタン奥裏玄関表出、外出るとき
                                case "IN_yk2F04": //ボタン奥階段２階は出発なので常時ひつよう
                                case "IN_yk2F08": //ボタン2階奥部屋
                                case "IN_yk1B03": //ボタン一階真ん中左
                                case "IN_yk1B04": //一階真ん中右非常ベル2箇所で自由
                                case "IN_yk1B05": //勝手口１階
                                case "IN_yk1B07": //ボタン一階左奥
                                case "IN_yk1B08": //ボタンしたっぱ射程
                                case "IN_yk1B09": //ボタンしたっぱ射程
                                case "IN_yk1B09_2": //ボタンしたっぱ射程
                                    ksAshiotoFrag = false;
                                    break;
                                default:
                                    if (CamInOutScript.CamInOutfrag)
                                    {
                                        ksAshiotoFrag = true;
                                    }
                                    else if (distEP >= 0.6f && distEP <= 3.0f)
                                    {
                                        ksAshiotoFrag = true;
                                    }
                                    else {
                                        ksAshiotoFrag = false;
                                    }
                                    break;
                            }
                        }
                        else {
                            ksAshiotoFrag = false;
                        }
                    }
                    else {
                        if (CamInOutScript.CamInOutfrag)
                        {
                            ksAshiotoFrag = true;
                        }
                        else if (distEP >= 0.6f && distEP <= 3.0f)
                        {
                            ksAshiotoFrag = true;
                        }
                        else {
                            ksAshiotoFrag = false;
                        }
                    }

                    // 床から離れていたら消える。
                    SetPropaty hitSP = hit.transform.GetComponent<SetPropaty>();
                    // Ground without SetPropaty leaves the character alone, and any category other
                    // than "yuka" or "jingi" removes it.
                    if (hitSP != null)
                    {
                        if (hitSP.category != "yuka" && hitSP.category != "jingi")
                        {
                            // プロパティ消す
                            ENremove();
                        }
                    }
                }
                else
                {
                    ksAshiotoFrag = false;
                }
            }
            else
            {
                ksAshiotoFrag = false;
            }
        }
        else
        {
            ksAshiotoFrag = false;
        }
    }

    public void ksAshioto()
    {
        if (ksAshiotoFrag)
        {
            playSE_ks("NoLayer", SE_Run_ks, 0.85f);
        }
    }

    /// <summary>
    /// The alpha rises from 0 by 0.025 per physics step, about 40 steps, before the exact final
    /// values are written. Under "soutaiIDOU", _Tweak_transparency follows from -1 up to 0.
    /// </summary>
    IEnumerator ksFadeCor() //出現フェードイン
    {
        if (dmFadeRunning)
        {
            yield break;
        }
        dmFadeRunning = true;

        ksRend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0.0f);
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Tweak_transparency", -1.0f);
        }

        for (; ksRend.sharedMaterial.color.a < 1.0f; )
        {
            ksRend.sharedMaterial.color += new Color(0f, 0f, 0f, 0.025f);
            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                ksRend.sharedMaterial.SetFloat("_Tweak_transparency", (1-ksRend.sharedMaterial.color.a) * -1.0f);
            }

            yield return new WaitForFixedUpdate();
        }
        ksRend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1.0f);
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }

        dmFadeRunning = false;

        yield break;
    }

    /// <summary>
    /// ksCollide calls this on every physics step of contact, so setting state 4 first turns one
    /// overlap into one hit. The touching object's name picks the sound, the damage and the effect
    /// height.
    /// </summary>
    public void ksColData(GameObject WhatB, Vector3 WhereP)
    {
        // State 4 blocks more hits until enActionFragRev resets it; state 5 (dead or removed) blocks
        // them for good.
        if (enActionFrag == 4 || enActionFrag == 5)
        {
            return;
        }
        enActionFrag = 4;
        switch (WhatB.name)
        {
            case "ef_slash":
                playSE_ks("OFF", SE_NGhit, 0.85f);
                HP_dm(
                    WhatB,
                    WhereP + new Vector3(0f, 0.1f, 0f), //刀は体半分くらいから当たる
                    10
                );
                break;
            case "ef_slash2":
                playSE_ks("OFF", SE_NGhit, 0.85f);
                HP_dm(
                    WhatB,
                    WhereP + new Vector3(0f, 0.1f, 0f), //刀は体半分くらいから当たる
                    10
                );
                break;
            case "ef_bomb1":
                playSE_ks("OFF", SE_MThit, 0.85f);
                HP_dm(
                    WhatB,
                    WhereP + new Vector3(0f, 0.2f, 0f), //爆弾は胴体から当たる
                    15
                );
                break;
            case "ef_kagami":
                playSE_ks("OFF", SE_KGhit, 0.85f);
                HP_dm(
                    WhatB,
                    WhereP,
                    15
                );
                break;
        }
    }

    /// <summary>
    /// It flashes the shared material, spawns the hit effect at WhereP, then goes to ENdead at 0 or
    /// below and to ENdamage otherwise.
    /// </summary>
    void HP_dm(GameObject WhatB, Vector3 WhereP, int Datai)
    {
        dm_HP = dm_HP - Datai;

        ksRend.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
        }
        //エフェクト
        GameObject PT_hitEN = Instantiate(PT_hitEN_prfb) as GameObject;
        PT_hitEN.name = PT_hitEN_prfb.name + this.transform.name;
        PT_hitEN.transform.position = WhereP;

        if (dm_HP <= 0)
        {
            ENdead(WhatB);
        }
        else {
            ENdamage();
        }

        // enEmissiveRev undoes the flash 0.1 s later, whichever branch ran.
        this.Invoke("enEmissiveRev", 0.1f);
    }

    void enEmissiveRev()
    {
        ksRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    void ENdamage()
    {
        ENanimator.SetTrigger("ksGoDamage");
        // After 0.666 s, state 0 re-enables hits and walking.
        this.Invoke("enActionFragRev", 0.666f);
    }

    void enActionFragRev()
    {
        enActionFrag = 0;
    }

    void ENdead(GameObject WhatB)
    {
        // State 5 blocks further hits and movement, and an ef_kagami kill uses its own death
        // trigger. Hiding waits for ENdeadAfter.
        colATDM.GetComponent<MeshCollider>().enabled = false;
        enActionFrag = 5;
        if (WhatB.name == "ef_kagami")
        {
            ENanimator.SetTrigger("ksGoDead_KG");
        }
        else {
            ENanimator.SetTrigger("ksGoDead");
        }
    }

    // animation経由
    public void ENdeadAfter()
    {
        // The state stays at 5, so Update won't show the character again until the reset path
        // clears it. It sends its own name to jinkiKaifuku, hides children 0 to 2, scales to zero
        // and clears ksHaniFlag.
        GameObject PT_OnRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
        PT_OnRevEN.name = PT_OnRevEN_prfb.name + this.transform.name + "Rev";
        PT_OnRevEN.transform.position = colATDM.transform.position;

        playSE_ks("OFF", SE_syoshitsu, 0.85f);

        //復活スポンまで発動
        Global_Null.SendMessage("jinkiKaifuku", this.transform.name);

        //非表示
        for (int i = 0; i <= 2; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.transform.localScale = new Vector3(0f, 0f, 0f);

        PCmotionScript.ksHaniFlag = false;
    }

    void ENremove()
    {
        // This does the same hiding as ENdeadAfter, without jinkiKaifuku. The reset request and
        // wrong ground both use it.
        enActionFrag = 5;

        //エフェクト
        GameObject PT_OnRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
        PT_OnRevEN.name = PT_OnRevEN_prfb.name + this.transform.name + "Rev";
        PT_OnRevEN.transform.position = colATDM.transform.position;

        playSE_ks("NoLayer", SE_syoshitsu, 0.85f);

        colATDM.GetComponent<MeshCollider>().enabled = false;

        //非表示
        for (int i = 0; i <= 2; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.transform.localScale = new Vector3(0f, 0f, 0f);

        PCmotionScript.ksHaniFlag = false;
    }

    //SE再生
    public void playSE_ks(string loopOnOff, AudioClip SEname, float onryou)
    {
        // With event value 1000 or PC state 8 and above, every request only stops audioS.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
            return;
        }

        // "OFF" overlaps through PlayOneShot without replacing the clip, "ON" loops the clip, and
        // "NoLayer" replaces and restarts it. Any other mode does nothing.
        switch (loopOnOff)
        {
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

    //自身が消えたとき
    void OnDestroy()
    {
        // sharedMaterial changes outlive this object, so the default grey and shader values are
        // written back here.
        ksRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            ksRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            ksRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }
    }
}
