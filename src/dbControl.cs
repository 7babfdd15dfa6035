/*
 * Spawns one enemy when the player comes within 12 units and turns it to face them. It throws a
 * projectile on a timer, makes a short close-range attack, and dies from a single hit of any
 * listed weapon. Update drives a small integer state (0 idle, 1 in throw range, 2 throw wind-up, 3
 * close attack, 4 hit, 5 dead or removed), while Invoke calls and two coroutines advance the
 * attacks on fixed delays. Start resolves every child, collider and external script that Update
 * reads. A global reset entry "db" removes the enemy and restores its HP over two frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//敵制御
public class dbControl : MonoBehaviour
{
    //ここはメイン敵
    //DBだよ
    private GameObject DB;
    //モデル
    private GameObject dbModel;
    //レンダラー
    private Renderer dbRend;
    //DBの首相当
    private GameObject dbKubi;
    //突きDBの場合は上にある土槌
    private GameObject tuchi;
    //カメラ入退の制御
    private CamInOut CamInOutScript;
    //自身とのプレイヤーとの当たり判定
    private GameObject colDM;
    //攻撃判定用
    private GameObject colATDM;
    //投槍用オブジェクトの親
    private GameObject tuchiDama;
    //投槍用の円状判定
    private GameObject dmDama;
    //投槍用モデルの親
    private GameObject damaModel;
    //投槍用モデルのレンダラー
    private SkinnedMeshRenderer damaRend;
    //影のプロジェクター
    private GameObject dbdmKage;
    //メモーション用のアニメーション
    private Animator animDama;
    //HP
    private int dm_HP;
    //敵の現在の状態がなんか
    private int enActionFrag;
    //出現フラグの制御
    private bool dmSetFrag;
    //投槍攻撃中フラグ
    private bool attack1Frag;
    //突攻撃フラグ
    private bool attack2Frag;
    //フェードインの管理
    private bool dmFadeRunning;
    //投槍攻撃間隔の管理
    private bool dmAttack1Running;
    //プレイヤーとのまでの距離
    private float distEP;
    private bool dbHaniSelf;    //自身が範囲フラグを立てたか
    //投槍の間隔時間
    private int kankaku;
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;
    //メッセージ表示
    private Text messageText;
    //メッセージ表示時のCloseボタン
    private Image Btn_Close;
    private GameObject PC;
    private PCmotion PCmotionScript;
    private PCmove PCmoveScript;
    /// <summary>
    /// Looked up including inactive children, so it resolves even while DB is hidden before
    /// spawning.
    /// </summary>
    private Animator ENanimator;
    private string sceneName;
    private dbSet dbSetScript;
    /// <summary>
    /// One source carries every sound: "NoLayer" and "ON" replace its clip and so cut each other
    /// off, while "OFF" sounds overlap.
    /// </summary>
    AudioSource audioS;
    //ダメージを受けた時のSE
    public AudioClip SE_NGhit;
    //当たった！
    public AudioClip SE_MThit;
    //当たったかも。。。
    public AudioClip SE_KGhit;
    //DBの出現
    public AudioClip SE_syutugen;
    //DB憑依解除
    public AudioClip SE_syoshitsu;
    //投槍の音
    public AudioClip SE_attack_db1;
    //突きの音
    public AudioClip SE_attack_db2;
    //解消死の時の音
    public AudioClip SE_dead_db;
    //ダメージを受けた時のエフェクト
    public GameObject PT_hitEN_prfb;
    //出現と解消の時のエフェクト
    public GameObject PT_OnRevEN_prfb;
    void Awake()
    {
        // Global_Null holds GlobalSet, whose joutaiList, EVcamfrag and enResetFrag steer
        // rendering, pausing and resets below.
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        DB = gameObject.transform.GetChild(0).gameObject;
        dbModel = DB.transform.GetChild(0).gameObject;
        dbRend = dbModel.GetComponent<Renderer>();
        // The material is shared, so the tint set here and by hits or fades shows on every
        // renderer using it; this restores the opaque gray base on load.
        dbRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        // With "soutaiIDOU" in joutaiList the material's unlit intensity and transparency
        // properties are also driven, here set to their neutral values.
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            dbRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }
    }
    void Start()
    {
        // Hard-coded bone path; the body collider is moved to this neck bone every frame.
        dbKubi = DB.transform.Find("dorotabou/koshi/hara/mune/kubi").gameObject;
        // Child index 2 carries the CamInOut flag that tells whether the enemy is in view;
        // children 0 to 2 are toggled together on spawn and removal.
        tuchi = transform.GetChild(2).gameObject;
        CamInOutScript = tuchi.GetComponent<CamInOut>();
        colDM = DB.transform.Find("col_db").gameObject;
        // Colliders start off; the body collider is enabled only on spawn, and the close-attack
        // hitbox is scaled to zero as well as disabled whenever inactive.
        colDM.GetComponent<MeshCollider>().enabled = false;
        colATDM = DB.transform.Find("colAT_db").gameObject;
        colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
        colATDM.GetComponent<BoxCollider>().enabled = false;
        tuchiDama = transform.Find("tuchiDama").gameObject;
        animDama = tuchiDama.GetComponent<Animator>();
        dmDama = transform.Find("tuchiDama/dorodamaRoot/dorodama").gameObject;
        dmDama.GetComponent<SphereCollider>().enabled = false;
        damaModel = transform.Find("tuchiDama/db_dorodama").gameObject;
        damaRend = damaModel.GetComponent<SkinnedMeshRenderer>();
        damaRend.enabled = true;
        dbdmKage = transform.Find("dbdmShadowProjector").gameObject;
        // A starting HP of 10 means any listed hit (10 or 15) kills at once.
        dm_HP = 10;
        enActionFrag = 0;
        // True lets the spawn check run; the reset path sets it false for one frame.
        dmSetFrag = true;
        attack1Frag = false;
        attack2Frag = false;
        dmFadeRunning = false;
        dmAttack1Running = false;
        messageText = GameObject.Find("message").GetComponent<Text>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        PCmoveScript = PC.GetComponent<PCmove>();
        ENanimator = DB.GetComponentInChildren<Animator>(true);
        sceneName = SceneManager.GetActiveScene().name;
        // Picks the per-scene object holding dbSet, used only by the reset path; other scenes
        // leave dbSetScript unset.
        switch (sceneName)
        {
            case "Scene":
                GameObject dbSerObj = GameObject.Find("Out_World");
                dbSetScript = dbSerObj.GetComponent<dbSet>();
                break;
            case "Scene_Mori":
                GameObject dbSerObj2 = GameObject.Find("Mori_World");
                dbSetScript = dbSerObj2.GetComponent<dbSet>();
                break;
            case "Scene_Dou":
                GameObject dbSerObj3 = GameObject.Find("Dou_World");
                dbSetScript = dbSerObj3.GetComponent<dbSet>();
                break;
        }
        audioS = GetComponent<AudioSource>();
    }
    void Update()
    {
        // The shadow projector tracks the thrown projectile, 0.5 units above it.
        dbdmKage.transform.position = dmDama.transform.position + new Vector3(0.0f, 0.5f, 0.0f);
        // EVcamfrag 1000 hides the visible parts and silences audio; outside it they are shown
        // again unless the enemy is dead or removed (state 5).
        if(GlobalSetScript.EVcamfrag == 1000)
        {
            audioS.Stop();
            dbRend.enabled = false;
            tuchi.SetActive(false);
            damaModel.SetActive(false);
            dbdmKage.SetActive(false);
        }
        else if(enActionFrag != 5)
        {
                dbRend.enabled = true;
                tuchi.SetActive(true);
                damaModel.SetActive(true);
                dbdmKage.SetActive(true);
        }
        // ATfrag at 8 or more also silences this enemy, matching the guard in playSE_db.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
        }
        // During throw wind-up the body collider sits 0.6 above the neck.
        if (enActionFrag == 2)
        {
            colDM.transform.position = dbKubi.transform.position + new Vector3(0.0f, 0.6f, 0.0f);
        }
        else
        {
            colDM.transform.position = dbKubi.transform.position;
        }
        //土槌の位置補正
        if (enActionFrag == 2)
        {
            // While winding up (state 2) the projectile rig is kept on the body's position and
            // rotation so the throw leaves from the right spot.
            tuchiDama.transform.position = DB.transform.position;
            tuchiDama.transform.eulerAngles = DB.transform.eulerAngles;
        }
        //メッセージ表示時はアニメーションを一時停止
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360.0f)
        {
            // Both animators freeze while the message text is non-empty or the close button sits
            // above -360 local y, and the rest of the AI is skipped.
            ENanimator.speed = 0.0f;
            animDama.speed = 0.0f;
        }
        else
        {
            //再生速度を元に戻す
            ENanimator.speed = 1.0f;
            animDama.speed = 1.0f;
            // Any camera event (EVcamfrag 1 or more) stops the AI after animations resume, so no
            // state, spawn, reset or attack logic runs that frame.
            if(GlobalSetScript.EVcamfrag >= 1)
            {
                return;
            }
            // Distance is measured from this object's own position, not from the turning body, and
            // feeds every range test below.
            distEP = Vector3.Distance(transform.position, PC.transform.position);
            //攻撃判定
            if (DB.activeSelf == true && enActionFrag < 4)
            {
                //攻撃判定射程
                if (distEP > 1.6f && distEP <= 10f)
                {
                    // Entering the band just over 1.6 to 10 promotes idle (0) to in-range (1),
                    // which the throw needs; leaving it drops back to 0 only when no attack is
                    // underway, so a started attack finishes first.
                    if (enActionFrag == 0)
                    {
                        enActionFrag = 1;
                        if (!attack1Frag && !attack2Frag)
                        {
                            ENanimator.SetInteger("dbNow", 0);
                            animDama.SetTrigger("damaGoIdl");
                        }
                    }
                }
                else
                {
                    if (!attack1Frag && !attack2Frag)
                    {
                        enActionFrag = 0;
                        ENanimator.SetInteger("dbNow", 0);
                        animDama.SetTrigger("damaGoIdl");
                    }
                }
            }
            if (DB.activeSelf == true && enActionFrag != 5)
            {
                // Height is flattened so the body turns only about the vertical axis.
                Vector3 tagpos = PC.transform.position;
                tagpos.y = DB.transform.position.y;
                DB.transform.LookAt(tagpos);
            }
            //動的配置
            if (enActionFrag != 5 && dmSetFrag == true && distEP >= 0.5f && distEP <= 12f && DB.activeSelf == false && enActionFrag < 1)
            {
                // Spawning needs state exactly 0 (the != 5 and < 1 tests together), a hidden body
                // and the player 0.5 to 12 units away; after death only the reset path returns
                // state to 0, so a dead enemy does not respawn by itself.
                for (int i = 0; i <= 2; i++)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(true);
                }
                transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                ENanimator.SetInteger("dbNow", 0);
                animDama.SetTrigger("damaGoIdl");
                colDM.GetComponent<MeshCollider>().enabled = true;
                enActionFrag = 0;
                attack1Frag = false;
                attack2Frag = false;
                // The fade and the attack timer each ignore a second start while already running,
                // via dmFadeRunning and dmAttack1Running.
                StartCoroutine("dbFadeCor");
                GameObject opub = Instantiate(PT_OnRevEN_prfb) as GameObject;
                opub.name = PT_OnRevEN_prfb.name + transform.name + "On";
                opub.transform.position = transform.position;
                // The spawn effect is parented to the enemy; the removal effects are not, since
                // the root is then scaled to zero and a child would shrink with it.
                opub.transform.parent = transform;
                playSE_db("NoLayer", SE_syutugen, 0.85f);
                setKankaku();
                StartCoroutine("dbAttackTimer");
            }
            //リセット関連
            if (dmSetFrag == false)
            {
                // Reset, second frame: the "db" entry is consumed here, calling dbSet.dbHaichi for
                // 1 and 2 if the body is hidden; then state returns to 0 and spawning is allowed
                // again.
                if (GlobalSetScript.enResetFrag.Contains("db"))
                {
                    if (DB.activeSelf == false)
                    {
                        for (int i = 1; i <= 2; i++)
                        {
                            dbSetScript.dbHaichi(i);
                        }
                    }
                    GlobalSetScript.enResetFrag.Remove("db");
                }
                enActionFrag = 0;
                dmSetFrag = true;
            }
            // Reset, first frame: a visible enemy is removed, HP returns to 10 and dmSetFrag false
            // blocks spawning. Example: "db" added before frame N gives removal at N, entry
            // cleared and state 0 at N+1, spawn possible from N+2.
            if (GlobalSetScript.enResetFrag.Contains("db") && dmSetFrag == true)
            {
                if (DB.activeSelf == true)
                {
                    ENremove();
                }
                dm_HP = 10;
                dmSetFrag = false;
            }
            //動的配置ここまで
            //撤退条件分岐ここから
            if (DB.activeSelf == true)
            {
                // dbHaniFlag tells the player script the creature is within 4 units and in view.
                // Leaving that range clears it only if this creature set it; death and removal
                // always clear it.
                if (distEP >= 0.1f && distEP <= 4f)
                {
                    if (CamInOutScript.CamInOutfrag == true)
                    {
                        PCmotionScript.dbHaniFlag = true;
                        dbHaniSelf = true;
                    }
                    else
                    {
                        if (dbHaniSelf) PCmotionScript.dbHaniFlag = false;
                        dbHaniSelf = false;
                    }
                }
                else
                {
                    if (dbHaniSelf) PCmotionScript.dbHaniFlag = false;
                    dbHaniSelf = false;
                }
            }
            //ディグ（撤退）攻撃ここから
            if (DB.activeSelf == true && distEP >= 0.5f && distEP <= 1.6f && CamInOutScript.CamInOutfrag == true && colDM.GetComponent<MeshCollider>().enabled == true && enActionFrag < 2 && attack1Frag == false && attack2Frag == false && PCmotionScript.ATfrag != 3 && PCmotionScript.ATfrag != 4)
            {
                // The close attack fires when the player is 0.5 to 1.6 units away, in view, no
                // attack is running and the player's ATfrag is not 3 or 4. Timeline: hitbox on at
                // 0.3 s, off at 0.533 s (a 0.233 s window), state back to 1 at 1.066 s.
                enActionFrag = 3;
                attack2Frag = true;
                ENanimator.SetTrigger("dbGoAttack2");
                Invoke("ENattack2", 0.3f);
                Invoke("ENattack2End", 0.533f);
                Invoke("ENattack2After", 1.066f);
            }
            //ディグ攻撃ここまで
            //クリア時の動作
            if (DB.activeSelf == true && enActionFrag >= 4)
            {
                // Once hit (state 4 or above) both damage sources are forced off every frame,
                // cancelling any throw or close attack mid-swing.
                dmDama.GetComponent<SphereCollider>().enabled = false;
                animDama.SetTrigger("damaGoIdl");
                colATDM.GetComponent<BoxCollider>().enabled = false;
                colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }
    }

    private void setKankaku()
    {
        // Mori uses a fixed 3 s interval; elsewhere the int overload of Random.Range excludes its
        // upper bound, so the interval is 4 or 5 s.
        if (sceneName == "Scene_Mori")
        {
            kankaku = 3;
        }
        else {
            kankaku = Random.Range(4, 6);
        }
    }
    private IEnumerator dbFadeCor()
    {
        // Only one fade runs at a time; a second start returns immediately.
        if (dmFadeRunning)
        {
            yield break;
        }
        dmFadeRunning = true;
        // Alpha restarts at 0 and climbs 0.025 per physics step, about 40 steps to opaque; with
        // soutaiIDOU the transparency property tracks alpha minus one, e.g. alpha 0.25 gives
        // -0.75.
        dbRend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0.0f);
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Tweak_transparency", -1.0f);
        }
        while (dbRend.sharedMaterial.color.a < 1.0f)
        {
            dbRend.sharedMaterial.color += new Color(0.0f, 0.0f, 0.0f, 0.025f);
            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                //透明分を引いてマイナスに
                dbRend.sharedMaterial.SetFloat("_Tweak_transparency", (1.0f - dbRend.sharedMaterial.color.a) * -1);
            }
            yield return new WaitForFixedUpdate();
        }
        // Final values are set exactly, since repeated float additions may not land on 1.0.
        dbRend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1.0f);
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }
        dmFadeRunning = false;
        yield break;
    }
    //Dorodamaからの呼び出し
    public void dmColData(GameObject WhatB, Vector3 WhereP)
    {
        // Calls while in state 4 are ignored; the state is set before damage so HP_dm can move it
        // on to 5.
        if (enActionFrag == 4)
        {
            return;
        }
        enActionFrag = 4;
        Vector3 damagePos = transform.position + new Vector3(0.0f, 1.0f, 0.0f);
        // Hits are told apart by the hitting object's name: slashes deal 10 at a point 1 unit
        // above this object, bombs and mirrors deal 15 at the reported point raised 0.2.
        switch (WhatB.name)
        {
            //通常の刃Slash
            case "ef_slash":
                playSE_db("OFF", SE_NGhit, 0.85f);
                HP_dm(damagePos, 10);
                break;
            case "ef_slash2":
                playSE_db("OFF", SE_NGhit, 0.85f);
                HP_dm(damagePos, 10);
                break;
            //地雷攻撃
            case "ef_bomb1":
                playSE_db("OFF", SE_MThit, 0.85f);
                HP_dm(WhereP + new Vector3(0.0f, 0.2f, 0.0f), 15);
                break;
            //鏡攻撃
            case "ef_kagami":
                playSE_db("OFF", SE_KGhit, 0.85f);
                HP_dm(WhereP + new Vector3(0.0f, 0.2f, 0.0f), 15);
                break;
        }
    }
    private void HP_dm(Vector3 WhereP, int Datai)
    {
        // Example: HP 10 minus 15 gives -5, so death starts at once; the tint is still undone 0.1
        // s later by enEmissiveRev.
        dm_HP = dm_HP - Datai;
        dbRend.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
        }
        GameObject obj = Instantiate(PT_hitEN_prfb) as GameObject;
        obj.name = PT_hitEN_prfb.name + transform.name;
        obj.transform.position = WhereP;
        if (dm_HP <= 0)
        {
            ENdead();
        }
        Invoke("enEmissiveRev", 0.1f);
    }
    private void enEmissiveRev()
    {
        dbRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    private IEnumerator dbAttackTimer()
    {
        // The loop waits kankaku seconds, tries a throw and repeats until it sees state 5 after a
        // wait; kankaku is read fresh for each wait, so the reroll in ENattack1End sets the next
        // interval.
        if (dmAttack1Running)
        {
            yield break;
        }
        dmAttack1Running = true;
        while (enActionFrag != 5)
        {
            yield return new WaitForSeconds(kankaku);
            ENattack1start();
        }
        dmAttack1Running = false;
        yield break;
    }

    private void ENattack1start()
    {
        //カメラ移動中は攻撃しない
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            // Attempts are dropped, not deferred, during camera events, ATfrag 8 or more, or
            // messages; the timer just waits another interval.
            return;
        }
        //メッセージ表示時も攻撃しない
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360.0f)
        {
            return;
        }
        //通常攻撃ここから
        if (DB.activeSelf == true && enActionFrag == 1 && CamInOutScript.CamInOutfrag == true && colDM.GetComponent<MeshCollider>().enabled == true && colATDM.GetComponent<BoxCollider>().enabled == false&&enActionFrag < 2 && attack2Frag == false && PCmoveScript.bokoName != null && PCmoveScript.bokoName != "Dou_yuka17")
        {
            // A throw needs state 1, the enemy in view, the body collider on, the close-attack
            // hitbox off with no close attack, and a non-null player bokoName other than
            // "Dou_yuka17". Timeline: wind-up state 2 at 0.166 s, projectile collider on and state
            // back to 1 at 0.533 s; attack1Frag stays set until ENattack1End.
            damaRend.enabled = true;
            ENanimator.SetTrigger("dbGoAttack1");
            tuchiDama.transform.position = DB.transform.position;
            tuchiDama.transform.eulerAngles = DB.transform.eulerAngles;
            animDama.SetTrigger("damaMotStart");
            Invoke("ENattack1frag", 0.166f);
            Invoke("ENattack1", 0.533f);
        }
    }
    private void ENattack1frag()
    {
        // Skipped if the enemy was hit or died during the delay.
        if (enActionFrag < 4)
        {
            enActionFrag = 2;
            attack1Frag = true;
        }
    }

    private void ENattack1()
    {
        if (enActionFrag < 4)
        {
            // The projectile collider stays on until ENattack1End, the hit-state block in Update
            // or removal turns it off.
            dmDama.GetComponent<SphereCollider>().enabled = true;
            enActionFrag = 1;
            playSE_db("OFF", SE_attack_db1, 0.85f);
        }
    }
    //nagekyuu_katagoEnd.csから呼ぶ
    public void ENattack1End()
    {
        // Ends a throw: hides and idles the projectile, clears attack1Frag so range logic and the
        // close attack can resume, and rolls a new interval.
        damaRend.enabled = false;
        animDama.SetTrigger("damaGoIdl");
        dmDama.GetComponent<SphereCollider>().enabled = false;
        attack1Frag = false;
        setKankaku();
    }
    private void ENattack2()
    {
        // Same hit-or-death check as the throw; ENattack2End runs regardless and only closes the
        // hitbox.
        if (enActionFrag < 4)
        {
            colATDM.transform.localScale = new Vector3(1f, 1f, 1f);
            colATDM.GetComponent<BoxCollider>().enabled = true;
            playSE_db("OFF", SE_attack_db2, 0.85f);
        }
    }
    private void ENattack2End()
    {
        colATDM.GetComponent<BoxCollider>().enabled = false;
        colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
    }
    private void ENattack2After()
    {
        // Returns to state 1; the range logic in Update drops it to 0 next frame if the player is
        // outside the throw band.
        if (enActionFrag < 4)
        {
            enActionFrag = 1;
            attack2Frag = false;
        }
    }
    private void enActionFragRev()
    {
        enActionFrag = 1;
    }
    private void ENdead()
    {
        colDM.GetComponent<MeshCollider>().enabled = false;
        // State 5 stops the throw loop, turning toward the player and the visibility toggling in
        // Update; the rest of the teardown happens in ENdeadAfter.
        enActionFrag = 5;
        ENanimator.SetTrigger("dbGoDead");
        playSE_db("OFF", SE_dead_db, 0.85f);
    }
    //ドロを消して
    public void ENdeadAfter()
    {
        // Teardown after death clears attack state, shows the unparented removal effect, sends
        // this object's name to Global_Null as "jinkiKaifuku", hides children 0 to 2, shrinks the
        // root to zero and clears the player's range flag.
        attack1Frag = false;
        attack2Frag = false;
        dmDama.GetComponent<SphereCollider>().enabled = false;
        GameObject opub = Instantiate(PT_OnRevEN_prfb) as GameObject;
        opub.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
        opub.transform.position = transform.position;
        playSE_db("OFF", SE_syoshitsu, 0.85f);
        //訓練所特殊判定用に名前飛ばす
        Global_Null.SendMessage("jinkiKaifuku", (transform.name));
        for (int i = 0; i <= 2; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        PCmotionScript.dbHaniFlag = false;
    }

    //範囲解除用
    private void ENremove()
    {
        // Removal for reset runs the same teardown as death, without animation, death sound or the
        // name message, and also stops the projectile animation and close-attack hitbox.
        enActionFrag = 5;
        attack1Frag = false;
        attack2Frag = false;
        damaRend.enabled = false;
        dmDama.GetComponent<SphereCollider>().enabled = false;
        animDama.SetTrigger("damaGoIdl");
        colATDM.GetComponent<BoxCollider>().enabled = false;
        colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
        GameObject opub = Instantiate(PT_OnRevEN_prfb) as GameObject;
        opub.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
        opub.transform.position = transform.position;
        // "NoLayer" replaces the source's current clip, whereas the death path uses "OFF".
        playSE_db("NoLayer", SE_syoshitsu, 0.85f);
        for (int i = 0; i <= 2; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        PCmotionScript.dbHaniFlag = false;
    }
    public void playSE_db(string loopOnOff, AudioClip SEname, float onryou)
    {
        // Camera events and ATfrag 8 or more stop the source and drop the request, whatever the
        // mode.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
            return;
        }
        // "Stop" halts; "ON" loops the clip; "OFF" plays a one-shot at volume onryou that can
        // overlap others; "NoLayer" plays the clip once, replacing whatever the source was
        // playing. Any other string does nothing.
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

    void OnDestroy()
    {
        // Restores the shared material's base values so a hit tint or half-finished fade does not
        // carry over to other renderers using it.
        dbRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            dbRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            dbRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
        }
    }
}
