/*
 * Runs a boss whose attack depends on how far away the player is. Within 32 units it uses a close
 * attack with a head collider and a breath effect. Farther out it uses a barrage with a bomb and
 * eight mz_Sbom colliders. Update turns the distance into a state in enActionFrag, two repeating
 * invokes start the matching animation when that state allows it, and public methods switch
 * colliders and effects and end each attack by resetting the state. Hits reported through
 * mzColData lower HP, shrink the boss bar, and either stun the boss briefly or start its death
 * sequence. A shown message or a raised close button freezes the four animators and blocks new
 * attacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mzFastControl : MonoBehaviour
{
    private GameObject mzModel;
    private Renderer mzRend;

    private GameObject col_mz;
    private GameObject colAT_mz;
    private GameObject PT_mzFastBress;
    private GameObject mz_Bomb;
    private GameObject mz_bomb2;
    private Renderer mz_bomb2Rend;
    private GameObject mz_Sbom;
    private GameObject mzNull_Sbom1;
    private GameObject mzNull_Sbom2;
    private GameObject mzNull_Sbom3;
    private GameObject mzNull_Sbom4;
    private GameObject mzNull_Sbom5;
    private GameObject mzNull_Sbom6;
    private GameObject mzNull_Sbom7;
    private GameObject mzNull_Sbom8;

    private GameObject boxB;
    private GameObject boxD;

    private Animator boxBAnimator;
    private Animator boxDAnimator;


    private GameObject kemuriMaker;

    private EFkemuri EFkemuriScript;

    private Vector3 mzKemuriPos;

    private camShake camShakeScript;

    //-------------------
    private int enActionFrag;                     //1:attack2開始待ち, 3:attack1開始待ち, 4:ダメージ中, 5:死亡

    /// <summary>
    /// True from a hit that counts until mz_suguModosu clears it, so further hits in that window
    /// are ignored.
    /// </summary>
    private bool mzDamageFrag;
    /// <summary>
    /// Set when a barrage starts and cleared in mzFastAttack1_End. While set, Update will not
    /// switch to state 1 and no second barrage can start.
    /// </summary>
    private bool fastAttack1Frag;
    /// <summary>
    /// Set when the close attack starts, and again in agoJimen. Cleared in mzFastAttack2_End. While
    /// set, Update will not switch to state 3.
    /// </summary>
    private bool fastAttack2Frag;

    /// <summary>
    /// Starts at 60 and is clamped at 0, so six 10-point hits defeat the boss. mz_HPshoki keeps the
    /// starting value so the bar can be scaled against it.
    /// </summary>
    private int mz_HP;
    private int mz_HPshoki;

    private GameObject bar_boss;
    private Renderer barBossRend;

    //-------------------
    private float distEP;
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;
    private Fade FadeScript;
    private UnityEngine.UI.Text messageText;
    private UnityEngine.UI.Image Btn_Close;


    //-----------------------
    private GameObject PC;
    private PCmotion PCmotionScript;
    private Animator PCanimator;
    private PCmove PCmoveScript;
    //------------------------
    private Animator ENanimator;
    private Animator BombAnimator;

    private string sceneName;

    //------------------------
    private AudioSource audioS;
    private AudioSource audioBomb;
    public AudioClip SE_NGhit;
    public AudioClip SE_MThit;
    public AudioClip SE_KGhit;
    public AudioClip SE_Doon;
    public AudioClip SE_Attack_mz2;
    public AudioClip SE_damage_mz;
    //-------------------------

    void Awake()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        mzModel = this.gameObject.transform.GetChild(0).gameObject;
        mzRend = mzModel.GetComponent<Renderer>();

        // sharedMaterial changes the material that every renderer using it shares, so this puts
        // back the base grey that a hit flash may have left.
        mzRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    //-----------------------------------

    // Use this for initialization
    void Start()
    {

        col_mz = this.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/col_mz").gameObject;
        // Both head colliders start off. agoJimen turns on the hurtbox, and Attack2atariDeru turns
        // on the attack collider.
        col_mz.GetComponent<MeshCollider>().enabled = false;
        colAT_mz = this.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/colAT_mz").gameObject;
        colAT_mz.GetComponent<MeshCollider>().enabled = false;
        PT_mzFastBress = this.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/colAT_mz/PT_mzFastBress").gameObject;
        PT_mzFastBress.SetActive(false);
        mz_Bomb = GameObject.Find("mz_Bomb");
        mz_bomb2 = GameObject.Find("mz_bomb2");
        mz_bomb2.GetComponent<MeshCollider>().enabled = false;

        mz_bomb2Rend = mz_bomb2.GetComponent<Renderer>();

        mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));

        // mz_Sbom is reused as a temporary for each lookup. Objects named mz_Sbom1 through
        // mz_Sbom8 must exist, because GameObject.Find returns null for a missing name and the
        // next call would throw.
        for (int i = 1; i <= 8; i++)
        {
            mz_Sbom = GameObject.Find("mz_Sbom" + i);
            mz_Sbom.GetComponent<SphereCollider>().enabled = false;
        }

        mzNull_Sbom1 = GameObject.Find("mzNull_Sbom1");
        mzNull_Sbom2 = GameObject.Find("mzNull_Sbom2");
        mzNull_Sbom3 = GameObject.Find("mzNull_Sbom3");
        mzNull_Sbom4 = GameObject.Find("mzNull_Sbom4");
        mzNull_Sbom5 = GameObject.Find("mzNull_Sbom5");
        mzNull_Sbom6 = GameObject.Find("mzNull_Sbom6");
        mzNull_Sbom7 = GameObject.Find("mzNull_Sbom7");
        mzNull_Sbom8 = GameObject.Find("mzNull_Sbom8");

        boxB = GameObject.Find("boxB");
        boxD = GameObject.Find("boxD");

        boxBAnimator = boxB.GetComponent<Animator>();
        boxDAnimator = boxD.GetComponent<Animator>();

        kemuriMaker = GameObject.Find("kemuriMaker");

        EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();

        GameObject camShake_temp;
        camShake_temp = GameObject.Find("camShake_temp");
        camShakeScript = camShake_temp.GetComponent<camShake>();

        // State 0 is idle, so Update can choose an attack on the first frame.
        enActionFrag = 0;

        mzDamageFrag = false;
        fastAttack1Frag = false;
        fastAttack2Frag = false;

        mz_HP = 60;
        mz_HPshoki = mz_HP;
        bar_boss = GameObject.Find("bar_boss");
        barBossRend = bar_boss.GetComponent<Renderer>();


        //------------------
        FadeScript = Global_Null.GetComponent<Fade>();
        messageText = GameObject.Find("message").GetComponent<UnityEngine.UI.Text>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<UnityEngine.UI.Image>();


        //----------------
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        PCanimator = PC.GetComponent<Animator>();
        PCmoveScript = PC.GetComponent<PCmove>();

        ENanimator = this.GetComponent<Animator>();//親オブジェクトのアニメータを取得
        BombAnimator = mz_Bomb.GetComponent<Animator>();
        sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        switch (sceneName)
        {
            case "Scene_Mori":
                break;
        }

        audioS = col_mz.GetComponent<AudioSource>();
        audioBomb = mz_bomb2.GetComponent<AudioSource>();

        //-------------

        InvokeRepeating("mzFastAttack1_Start", 1f, 1f);
        InvokeRepeating("mzFastAttack2_Start", 0.033f, 0.033f);

    }

    //------------------------------------

    // Update is called once per frame
    void Update()
    {
        // During the 1000 event-camera value or once the player's ATfrag reaches 8, the boss does
        // nothing, and its animators keep whatever speed they last had.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            return;
        }

        if (enActionFrag >= 5)
        {
            return;
        }

        // While a message is shown or the close button is above -360, all four animators stop and
        // the method returns before any state changes. The speeds go back to 1 on the first frame
        // that neither holds.
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
        {
            ENanimator.speed = 0;
            BombAnimator.speed = 0;
            boxBAnimator.speed = 0;
            boxDAnimator.speed = 0;
            return;
        }
        else
        {
            ENanimator.speed = 1;
            BombAnimator.speed = 1;
            boxBAnimator.speed = 1;
            boxDAnimator.speed = 1;
        }

        // Any other nonzero event-camera value still blocks behaviour after the animators are
        // restored.
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }


        distEP = Vector3.Distance(this.transform.position, PC.transform.position);      //距離を算出

        // States 4 and 5 are left out so that Update cannot overwrite a stun or a death.
        if (this.gameObject.activeSelf && enActionFrag < 4)
        {//アクティブで行動期間だったら、行動生成

            if (distEP <= 32.0f)
            {//ある程度距離が近かったらAttack2

                // Near the player, the state only moves from idle to 1. For example, at distance
                // 20 in state 0 it becomes 1, and mzFastAttack2_Start fires on its next tick.
                if (enActionFrag == 0 && !fastAttack1Frag)
                {
                    enActionFrag = 1;
                    ENanimator.SetInteger("mzNow", 0);
                }

            }
            else
            {

                // Far from the player, any state below 4 becomes 3 unless the close attack is
                // running, and the hurtbox is turned off.
                if (!fastAttack2Frag)
                {
                    enActionFrag = 3;
                    col_mz.GetComponent<MeshCollider>().enabled = false;
                }


            }//ある程度距離が近かったらAttack2

        }//アクティブで行動期間だったら、行動生成

    }

    private void mzFastAttack1_Start()
    {

        // Uses the same blocks as Update, so the repeating invoke cannot start a barrage during
        // death, an event camera or a pause.
        if (enActionFrag >= 5)
        {
            return;
        }

        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
        {
            return;
        }


        if (fastAttack1Frag)
        {
            return;
        }

        if (enActionFrag == 3)
        {

            fastAttack1Frag = true;
            ENanimator.SetTrigger("mzFastGoAttack1");

            BombAnimator.SetTrigger("mzBomb_GoMot");

            // Every null is pitched -90 and given a random yaw from its own range. For example,
            // null 7 gets -10 to 0 and null 8 gets 0 to 10, so the eight shots spread out
            // differently on each barrage.
            mzNull_Sbom1.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-50.0f, 30.0f), 0.0f);
            mzNull_Sbom2.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-80.0f, 50.0f), 0.0f);
            mzNull_Sbom3.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-55.0f, 35.0f), 0.0f);
            mzNull_Sbom4.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-30.0f, 50.0f), 0.0f);
            mzNull_Sbom5.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-60.0f, 25.0f), 0.0f);
            mzNull_Sbom6.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-35.0f, 25.0f), 0.0f);
            mzNull_Sbom7.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-10.0f, 0.0f), 0.0f);
            mzNull_Sbom8.transform.eulerAngles = new Vector3(-90.0f, Random.Range(-0.0f, 10.0f), 0.0f);

            // mzBombFadeCor leaves alpha at 0, so the bomb has to be made opaque again before it
            // is shown.
            mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            boxDAnimator.SetTrigger("boxDGo");
        }
    }

    //----------------------


    public void mzFastBom_shakeON()
    {

        // The shake centre is a fixed world point. It is shaken with 2 here, while agoJimen uses 1
        // at a nearby point.
        Vector3 shookCenter = new Vector3(7.0f, -1.4f, 0.79f);
        camShakeScript.camShake_ON(shookCenter, 2);

        audioBomb.Play();
    }

    public void mzFastAttack1_ON()
    {

        // Damage colliders are on only between this call and mzFastBom_feadON or
        // mzFastAttack1_End.
        mz_bomb2.GetComponent<MeshCollider>().enabled = true;
        for (int i = 1; i <= 8; i++)
        {

            mz_Sbom = GameObject.Find("mz_Sbom" + i);
            mz_Sbom.GetComponent<SphereCollider>().enabled = true;
        }
    }

    public void mzFastBom_feadON()
    {
        // Turns off the shake and the bomb collider at the same time the fade starts, so the
        // fading bomb can no longer hit.
        StartCoroutine("mzBombFadeCor");

        camShakeScript.camShake_OFF();
        mz_bomb2.GetComponent<MeshCollider>().enabled = false;
    }

    private IEnumerator mzBombFadeCor()
    {

        mz_bomb2Rend.sharedMaterial.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        // Alpha drops 0.025 per physics step, about 40 steps from 1. The final assignment sets it
        // to exactly 0, whatever float error built up.
        while (mz_bomb2Rend.sharedMaterial.color.a > 0.0)
        {
            mz_bomb2Rend.sharedMaterial.color -= new Color(0.0f, 0.0f, 0.0f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        mz_bomb2Rend.sharedMaterial.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        yield break;
    }


    public void mzFastAttack1_End()
    {
        // During death the flags are left alone; a barrage that ends while the boss is hit still
        // clears them, so the next one can start.
        if (enActionFrag < 5)
        {
            fastAttack1Frag = false;
            enActionFrag = 0;
            mz_bomb2.GetComponent<MeshCollider>().enabled = false;
            for (int i = 1; i <= 8; i++)
            {
                mz_Sbom = GameObject.Find("mz_Sbom" + i);
                mz_Sbom.GetComponent<SphereCollider>().enabled = false;
            }
            // Puts the bomb back to opaque for the next barrage in case the fade ended partway.
            mz_bomb2Rend.sharedMaterial.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }//死亡じゃなかったら
    }

    private void mzFastAttack2_Start()
    {
        if (enActionFrag >= 5)
        {
            return;
        }

        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
        {
            return;
        }

        if (fastAttack2Frag)
        {
            return;
        }

        // Also fires in state 4, so a hit that sets state 4 can trigger a close attack when one is
        // not already running.
        if (enActionFrag == 1 || enActionFrag == 4)
        {
            fastAttack2Frag = true;
            ENanimator.SetTrigger("mzFastGoAttack2");
        }
    }

    public void agoJimen()
    {
        // Does the slam effects only in states 1 and 4. It sets fastAttack2Frag again and turns on
        // the hurtbox so the head can be hit. boxB is triggered in every state.
        if (enActionFrag == 1 || enActionFrag == 4)
        {
            fastAttack2Frag = true;
            col_mz.GetComponent<MeshCollider>().enabled = true;

            string kemuriKey = "mz_agoJimen";
            Vector3 kemuriPos = new Vector3(7.0f, -1.12f, 1.9f);
            float kemuriRganX = 25.0f;
            EFkemuriScript.cloneKemuri(kemuriKey, kemuriPos, kemuriRganX);
            playSE_mz("OFF", SE_Doon, 1.0f);

            Vector3 shookCenter = new Vector3(7.0f, -1.12f, 1.9f);
            camShakeScript.camShake_ON(shookCenter, 1);

        }

        boxBAnimator.SetTrigger("boxBGo");
    }

    public void Attack2atariDeru()
    {
        // Not during death. The hurtbox turns off while the attack collider turns on and the
        // breath grows.
        if (enActionFrag < 5)
        {
            col_mz.GetComponent<MeshCollider>().enabled = false;

            PT_mzFastBress.SetActive(true);
            StartCoroutine("mzFastBressCor1");
            colAT_mz.GetComponent<MeshCollider>().enabled = true;

            playSE_mz("OFF", SE_Attack_mz2, 0.85f);
        }

    }

    private IEnumerator mzFastBressCor1()
    {
        PT_mzFastBress.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // Grows from 0.1 to 1.0 in steps of 0.05, about 18 physics steps. Then the scale is
        // snapped to exactly 1.
        while (PT_mzFastBress.transform.localScale.x < 1.0)
        {
            PT_mzFastBress.transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        PT_mzFastBress.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield break;
    }

    public void Attack2atariModoru()
    {
        colAT_mz.GetComponent<MeshCollider>().enabled = false;
        StartCoroutine("mzFastBressCor2");
    }

    private IEnumerator mzFastBressCor2()
    {
        // Shrinks by the same 0.05 steps back to 0.1, then hides the breath. Attack2atariModoru
        // turns off the attack collider before this starts.
        while (PT_mzFastBress.transform.localScale.x > 0.1)
        {
            PT_mzFastBress.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        PT_mzFastBress.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        PT_mzFastBress.SetActive(false);
        yield break;
    }


    public void mzFastAttack2_End()
    {
        // During the 1000 event-camera value the close attack is not ended, so fastAttack2Frag
        // stays set.
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            return;
        }

        PT_mzFastBress.SetActive(false);
        if (enActionFrag < 5)
        {
            fastAttack2Frag = false;
            enActionFrag = 3;
            // Calls the barrage starter at once instead of waiting up to a second for the
            // repeating invoke. Update only moves to state 1 from state 0, so the barrage follows
            // unless a hit changes the state first.
            mzFastAttack1_Start();
        }
    }



    public void mzColData(GameObject WhatB, Vector3 WhereP)
    {

        // Hits are ignored while already stunned or before the previous stun has cleared.
        if (enActionFrag == 4)
        {//ダメージ中のみ false なので既にモーション入っていたら late start
            return;
        }

        if (mzDamageFrag)
        {
            return;
        }

        mzDamageFrag = true;

        enActionFrag = 4;
        col_mz.GetComponent<MeshCollider>().enabled = false;
        // Hit effects are placed relative to the head collider. Only the four weapon names listed
        // below deal damage, each 10, with their own sound and vertical offset.
        Vector3 ATWhereP = col_mz.transform.position;

        switch (WhatB.name)
        {
            case "ef_slash":
                playSE_mz("OFF", SE_NGhit, 0.85f);
                HP_dm(ATWhereP + new Vector3(-1.2f, -0.2f, 0.0f), 10);
                break;
            case "ef_slash2":
                playSE_mz("OFF", SE_NGhit, 0.85f);
                HP_dm(ATWhereP + new Vector3(-1.2f, -0.2f, 0.0f), 10);
                break;
            case "ef_bomb1":
                playSE_mz("OFF", SE_MThit, 0.85f);
                HP_dm(ATWhereP + new Vector3(-1.2f, -0.8f, 0.0f), 10);
                break;
            case "ef_kagami":
                playSE_mz("OFF", SE_KGhit, 0.85f);
                HP_dm(ATWhereP + new Vector3(-1.2f, 0.5f, 0.0f), 10);
                break;
        }


    }

    //---------------------
    public GameObject PT_hitEN_prfb;

    void HP_dm(Vector3 WhereP, int Datai)
    {
        // HP changes first, so the check below sees the new value.
        paraMoveBoss(Datai);

        barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(1.0f, 1.0f, 1.0f));

        mzRend.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.8f, 0.8f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.8f);
        }


        GameObject IN_EFFECT = Instantiate(PT_hitEN_prfb);
        // The name is the prefab name plus this object's name, instead of Unity's default clone
        // name.
        IN_EFFECT.name = PT_hitEN_prfb.name + this.transform.name;
        IN_EFFECT.transform.position = WhereP;

        if (mz_HP <= 0)
        {//HPゼロになったら dead
            ENdead();
        }
        else
        {
            ENdamage();
        }

        // The white bar emission and the pink tint last 0.15 s before enEmissiveRev restores them.
        Invoke("enEmissiveRev", 0.15f);

    }

    private void paraMoveBoss(int mainasChi)
    {
        if (mainasChi != 0)
        {
            // The difference is taken after clamping. For example, with 5 HP left, a 10-point hit
            // gives 0 and a difference of -5, so the bar shrinks by only what was actually lost.
            int mZenkaiHP = mz_HP;

            mz_HP -= mainasChi;
            if (mz_HP < 0)
            {
                mz_HP = 0;
            }

            int sabun = mz_HP - mZenkaiHP;

            StartCoroutine(CorParamBoss(sabun));
        }
    }

    IEnumerator CorParamBoss(int hnk)
    {
        int hnkABS = Mathf.Abs(hnk);
        // One HP is 1/60 of the bar. A 10-point hit shrinks x by 1/60 on each of 10 physics steps,
        // 1/6 in total.
        float heruAtai = 1f / (float)mz_HPshoki;

        for (int i = 1; i <= hnkABS; i++)
        {
            Vector3 bar_bossScl = bar_boss.transform.localScale;
            if (hnk < 0)
            {
                bar_boss.transform.localScale = bar_bossScl - new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);
            }
            else
            {
                bar_boss.transform.localScale = bar_bossScl + new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);
            }
            // The vector above also adds or subtracts y and z, so this line puts them back and
            // only x changes.
            bar_boss.transform.localScale = new Vector3(bar_boss.transform.localScale.x, bar_bossScl.y, bar_bossScl.z);

            yield return new WaitForFixedUpdate();
        }
    }

    void enEmissiveRev()
    {

        barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        mzRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }

    }

    //------------------------

    void ENdamage()
    {//ダメージ時

        playSE_mz("OFF", SE_damage_mz, 0.85f);

        Invoke("mz_suguModosu", 0.6f);

    }

    void mz_suguModosu()
    {
        // After 0.6 s the head can be hit again and the state becomes 2. From state 2, Update
        // moves to state 3 once the player is beyond 32 units.
        col_mz.GetComponent<MeshCollider>().enabled = true;
        mzDamageFrag = false;
        enActionFrag = 2;

    }

    //------------------------
    void ENdead()
    {
        // Runs only once, and not while the player's ATfrag is 8 or more.
        if (enActionFrag == 5)
        {
            return;
        }

        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }


        enActionFrag = 5;     //死亡したら 5

        // Setting the event camera to 1 makes Update and both attack starters return early from
        // now on.
        GlobalSetScript.EVcamfrag = 1;

        GlobalSetScript.joutaiList.Remove("BossBar_ON");     //BossBarを非表示にする

        PT_mzFastBress.SetActive(false);

        ENanimator.SetTrigger("mzFastGoDamage");

        playSE_mz("OFF", SE_damage_mz, 0.85f);

        // If the player is in one of these six motions, its nowKey is set to 0 before the fade.
        switch (PCmoveScript.nowMotion)
        {
            case (int)PCmotion.Motion.KG_m1_05a:      // "KG_m1_05a":
            case (int)PCmotion.Motion.KG_m2_04a:      // "KG_m2_04a":
            case (int)PCmotion.Motion.KG_m1_05b:      // "KG_m1_05b":
            case (int)PCmotion.Motion.KG_m2_04b:      // "KG_m2_04b":
            case (int)PCmotion.Motion.KG_m1_05c:      // "KG_m1_05c":
            case (int)PCmotion.Motion.KG_m2_04c:      // "KG_m2_04c":
                PCanimator.SetInteger("nowKey", 0);
                break;
        }

        FadeScript.gamenFadeStart("OUT", "Black");

        // The guard above has already returned for ATfrag 8 or more, so the exit call is scheduled
        // 1 s after the fade starts.
        if (PCmotionScript.ATfrag != 8)
        {
            Invoke("mzSaru_yobu", 1.0f);
        }
    }

    //--------------
    void mzSaru_yobu()
    {
        Vector3 barPos = bar_boss.transform.position;
        // The bar is moved back and set to full length, ready for its next use.
        barPos.y = -6.1f;
        bar_boss.transform.position = barPos;               //通常位置に戻しておく
        bar_boss.transform.localScale = new Vector3(1f, 1f, 1f);      //長さを100%にしておく (渡し間失敗しているため)


        if (PCmoveScript.nowMotion == (int)PCmotion.Motion.KG_Up)      // "KG_Up"
        {//KGならソーサー戻し

            PCmotionScript.efKGModosu();
        }

        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }

        GameObject camTempLegacy = GameObject.Find("camTempLegacy");
        // SendMessage calls the named method on the components of that object. It is skipped if
        // the player's ATfrag has reached 8 by now.
        camTempLegacy.SendMessage("RTEV_mizuchiOut1");

    }

    //------------------------
    public void playSE_mz(string loopOnOff, AudioClip SEname, float onryou)
    {
        // Under the same conditions that stop Update, any playing sound is stopped and nothing new
        // plays.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
            return;
        }

        // "ON" loops the clip. "OFF" plays a one-shot that can overlap others. "NoLayer" replaces
        // the current clip without looping. "Stop" stops playback. Any other string does nothing.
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
        // Shared materials are put back to their base colours only when an object named "mz" can
        // still be found.
        if (GameObject.Find("mz") != null)
        {
            mzRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
            mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));

            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            }


        }

        // Stops both repeating starters so they no longer run for this object.
        CancelInvoke("mzFastAttack1_Start");
        CancelInvoke("mzFastAttack2_Start");

    }

}
