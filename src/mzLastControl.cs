/*
 * Drives a boss fight: a repeating attack cycle, hit handling with a health bar, minion respawns,
 * a look-away check during one attack, and the death sequence. The integer enActionFrag is the
 * shared state: Update starts an attack while it is 1 (moving it to 2), the attack-end methods set
 * 3, mzLastATmodori_End sets -1 and picks the next mzAtNomber, mzLastAThajime sets 0,
 * mzLastATmachi sets 1 again, and ENdead sets 5, after which most entry points do nothing. Hits
 * arrive through mzColData, which lowers mz_HP through HP_dm and paraMoveBoss, shrinks the bar in
 * CorParamBoss and reports the new value to four scripts on Dou_World. Thresholds on mz_HP (above
 * 180, 51 to 180, 50 or less) choose the next attack number and how often minions are placed
 * again. Most visuals go through shared materials, Animator triggers and calls delayed with Invoke
 * or coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Rewired;

public class mzLastControl : MonoBehaviour
{
    GameObject mzModel;
    Renderer mzRend;
    GameObject mzHitPosNull;
    GameObject col_mz;
    GameObject colAT_mz;
    GameObject PT_mzLastBress;
    GameObject eyeFrash_R;
    GameObject eyeFrash_L;
    MeshRenderer eyeFrash_R_Rend;
    MeshRenderer eyeFrash_L_Rend;
    Animation eyeFrash_R_anim;
    Animation eyeFrash_L_anim;
    CamInOut CamInOutScript_R;
    CamInOut CamInOutScript_L;
    GameObject mz_Bomb;
    GameObject mz_bomb2;
    Renderer mz_bomb2Rend;
    GameObject mz_Sbom;
    GameObject mzNull_Sbom1;
    GameObject mzNull_Sbom2;
    GameObject mzNull_Sbom3;
    GameObject mzNull_Sbom4;
    GameObject mzNull_Sbom5;
    GameObject mzNull_Sbom6;
    GameObject mzNull_Sbom7;
    GameObject mzNull_Sbom8;
    GameObject boxS12;
    GameObject boxS34;
    GameObject boxS56;
    GameObject boxS78;
    GameObject boxX;
    GameObject boxY;
    GameObject boxZ;
    GameObject boxM;
    GameObject boxN;
    Animator boxS12Animator;
    Animator boxS34Animator;
    Animator boxS56Animator;
    Animator boxS78Animator;
    Animator boxXAnimator;
    Animator boxYAnimator;
    Animator boxZAnimator;
    Animator boxMAnimator;
    Animator boxNAnimator;
    camShake camShakeScript;
    /// <summary>
    /// Attack number, 1 to 8; it picks the box animator in goLastAttack and is appended to the
    /// "mzGo_ATbress", "mzGo_ATstart", "mzGo_ATmodori" and "mzGo_damage" trigger names. Start sets
    /// it to 6 for the first attack.
    /// </summary>
    int mzAtNomber;
    /// <summary>
    /// Each LastAttackNFrag is set when its attack starts and cleared when that attack ends, so a
    /// repeated start call for the same attack is ignored.
    /// </summary>
    bool LastAttack1Frag;
    bool LastAttack2Frag;
    bool LastAttack3Frag;
    /// <summary>
    /// Current health; paraMoveBoss clamps it at 0, and HP_dm may raise it back to 30 when the
    /// attack number is below 7.
    /// </summary>
    int mz_HP;
    /// <summary>
    /// Starting health, read by CorParamBoss to turn one point of damage into a bar width step; it
    /// must not be zero.
    /// </summary>
    int mz_HPshoki;
    /// <summary>
    /// Attack-cycle state: -1 after the return motion, 0 while the start motion plays, 1 waiting
    /// for Update to launch an attack, 2 attacking, 3 attack ended, 5 dead.
    /// </summary>
    int enActionFrag;
    /// <summary>
    /// Set by the first accepted hit and cleared in mz_suguModosu, so only one hit counts until
    /// that delayed call runs.
    /// </summary>
    bool mzDamageFrag;
    /// <summary>
    /// Marks that the look check in mzLast_shiroFadeOut caught the player; mzLast_shiroFadeEnd then
    /// calls KdeadProcess.
    /// </summary>
    bool KdeadFrag;
    GameObject bar_boss;
    Renderer barBossRend;
    float distEP;
    GameObject Global_Null;
    GlobalSet GlobalSetScript;
    CheckON CheckONScript;
    Fade FadeScript;
    Text messageText;
    Image Btn_Close;
    GameObject PC;
    PCmotion PCmotionScript;
    Animator PCanimator;
    PCmove PCmoveScript;
    PCcollide PCcollideScript;
    Image fadePanel;
    GameObject BGM_Looper;
    GameObject Event_SE1;
    eventSE eventSE1Script;
    GameObject Event_SE2;
    eventSE eventSE2Script;
    Animator ENanimator;
    Animator BombAnimator;
    GameObject Dou_World;
    iroiroDou iroiroDouScript;
    hmSet hmSetScript;
    dbSet dbSetScript;
    ksSet ksSetScript;
    AudioSource audioS;
    AudioSource audioBomb;
    public AudioClip SE_NGhit;
    public AudioClip SE_MThit;
    public AudioClip SE_KGhit;
    public AudioClip SE_Doon;
    public AudioClip SE_Attack_mz2;
    public AudioClip SE_damage_mz;
    public GameObject PT_hitEN_prfb;
    /// <summary>
    /// Emission brightness of the body, normally 0.2; HP_dm sets it to 0.8 and Update lowers it
    /// back in steps while toutatsuFrag is set.
    /// </summary>
    float henkachi;
    bool toutatsuFrag;
    private Player player0;

    void Awake()
    {
        // Done in Awake, not Start, so GlobalSetScript is already there when the material checks
        // below and in Update read joutaiList.
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        mzModel = this.gameObject.transform.GetChild(0).gameObject;
        mzRend = mzModel.GetComponent<Renderer>();
        // These are sharedMaterial calls, so the colours go to the material asset and reach every
        // renderer that uses it; OnDestroy writes the same defaults back.
        mzRend.sharedMaterial.SetColor("_Color", new Color(0.63f, 0.63f, 0.63f, 1.0f));

        mzRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.2f, 0.2f, 0.2f));

        // The soutaiIDOU state uses two further shader properties, _Emissive_Color and
        // _Unlit_Intensity, which are kept in step with _Color and _EmissionColor throughout the
        // class.
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0.2f, 0.2f, 0.2f));
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    void Start()
    {
        // Rewired player 0; mzLast_shiroFadeOut reads its "FirstPersonViewing" button.
        player0 = ReInput.players.GetPlayer(0);

        // The bone path must match the model hierarchy exactly; if transform.Find returns null,
        // reading .gameObject throws and Start stops here.
        mzHitPosNull = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/mzHitPosNull").gameObject;
        col_mz = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/col_mz").gameObject;
        // The body and breath colliders start disabled; mzLastATmachi enables col_mz once the
        // first attack cycle reaches state 1.
        col_mz.GetComponent<MeshCollider>().enabled = false;
        colAT_mz = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/colAT_mz").gameObject;
        colAT_mz.GetComponent<MeshCollider>().enabled = false;
        PT_mzLastBress = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/colAT_mz/PT_mzLastBress").gameObject;
        PT_mzLastBress.SetActive(false);
        eyeFrash_R = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/eyeFrash_R").gameObject;
        eyeFrash_L = transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/eyeFrash_L").gameObject;
        eyeFrash_R_Rend = eyeFrash_R.GetComponent<MeshRenderer>();
        eyeFrash_L_Rend = eyeFrash_L.GetComponent<MeshRenderer>();
        eyeFrash_R_Rend.enabled = true;
        eyeFrash_L_Rend.enabled = true;
        eyeFrash_R_anim = eyeFrash_R.GetComponent<Animation>();
        eyeFrash_L_anim = eyeFrash_L.GetComponent<Animation>();
        CamInOutScript_R = eyeFrash_R.GetComponent<CamInOut>();
        CamInOutScript_L = eyeFrash_L.GetComponent<CamInOut>();
        mz_Bomb = GameObject.Find("mz_Bomb");
        mz_bomb2 = GameObject.Find("mz_bomb2");
        mz_bomb2.GetComponent<MeshCollider>().enabled = false;
        mz_bomb2Rend = mz_bomb2.GetComponent<Renderer>();
        mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));

        // Each of the eight mz_Sbom objects is looked up by name; the mz_Sbom field is only a
        // scratch variable for the loop, here and in the later loops.
        for (int SBnum = 1;SBnum <= 8;SBnum += 1)
        {
            mz_Sbom = GameObject.Find("mz_Sbom" + SBnum);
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
        boxS12 = GameObject.Find("boxS12");
        boxS34 = GameObject.Find("boxS34");
        boxS56 = GameObject.Find("boxS56");
        boxS78 = GameObject.Find("boxS78");
        boxX = GameObject.Find("boxX");
        boxY = GameObject.Find("boxY");
        boxZ = GameObject.Find("boxZ");
        boxM = GameObject.Find("boxM");
        boxN = GameObject.Find("boxN");
        boxS12Animator = boxS12.GetComponent<Animator>();
        boxS34Animator = boxS34.GetComponent<Animator>();
        boxS56Animator = boxS56.GetComponent<Animator>();
        boxS78Animator = boxS78.GetComponent<Animator>();
        boxXAnimator = boxX.GetComponent<Animator>();
        boxYAnimator = boxY.GetComponent<Animator>();
        boxZAnimator = boxZ.GetComponent<Animator>();
        boxMAnimator = boxM.GetComponent<Animator>();
        boxNAnimator = boxN.GetComponent<Animator>();
        GameObject camShake_temp = GameObject.Find("camShake_temp");
        camShakeScript = camShake_temp.GetComponent<camShake>();

        // The first attack is number 6, whatever the health, because mzLastATmodori_End only picks
        // a new number after an attack has ended.
        mzAtNomber = 6;
        LastAttack1Frag = false;
        LastAttack2Frag = false;
        LastAttack3Frag = false;
        mz_HP = 200;
        mz_HPshoki = mz_HP;
        enActionFrag = 1;
        mzDamageFrag = false;
        KdeadFrag = false;
        bar_boss = GameObject.Find("bar_boss");
        barBossRend = bar_boss.GetComponent<Renderer>();
        CheckONScript = Global_Null.GetComponent<CheckON>();
        FadeScript = Global_Null.GetComponent<Fade>();
        messageText = GameObject.Find("message").GetComponent<Text>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        PCanimator = PC.GetComponent<Animator>();
        PCmoveScript = PC.GetComponent<PCmove>();
        PCcollideScript = PC.GetComponent<PCcollide>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        BGM_Looper = GameObject.Find("BGM_Looper");
        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
        Event_SE2 = GameObject.Find("Event_SE2");
        eventSE2Script = Event_SE2.GetComponent<eventSE>();
        ENanimator = GetComponent<Animator>();
        BombAnimator = mz_Bomb.GetComponent<Animator>();
        Dou_World = GameObject.Find("Dou_World");
        iroiroDouScript = Dou_World.GetComponent<iroiroDou>();
        hmSetScript = Dou_World.GetComponent<hmSet>();
        dbSetScript = Dou_World.GetComponent<dbSet>();
        ksSetScript = Dou_World.GetComponent<ksSet>();
        // The body's AudioSource is used by playSE_mz for every boss sound effect; the bomb has
        // its own source for the explosion.
        audioS = col_mz.GetComponent<AudioSource>();
        audioBomb = mz_bomb2.GetComponent<AudioSource>();
        henkachi = 0.2f;
        toutatsuFrag = false;
    }

    void Update()
    {
        // Pulse: once henkachi reaches 0.8 the flag keeps the decrease going each frame until it
        // drops below 0.2. From 0.8 in steps of 0.04 this takes about fifteen or sixteen frames,
        // so the fade length depends on frame rate.
        if (henkachi >= 0.8f || toutatsuFrag)
        {
            toutatsuFrag = true;
            henkachi -= 0.04f;
            if (henkachi < 0.2f)
            {
                henkachi = 0.2f;
                toutatsuFrag = false;
            }
        }
        // The emission is written every frame before the early returns below, so the pulse still
        // finishes during events and pauses.
        mzRend.sharedMaterial.SetColor("_EmissionColor", new Color(henkachi, henkachi, henkachi));

        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetColor("_Emissive_Color", new Color(henkachi, henkachi, henkachi));
        }

        // With event value 1000 or player ATfrag of 8 or more, nothing below runs, not even the
        // pause handling.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            return;
        }
        if (enActionFrag >= 5)
        {
            return;
        }

        // A shown message or a close button raised above y -360 freezes every animator this class
        // drives by setting speed 0; the next frame without either sets them all back to 1.
        if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
        {
            ENanimator.speed = 0;
            BombAnimator.speed = 0;
            boxS12Animator.speed = 0;
            boxS34Animator.speed = 0;
            boxS56Animator.speed = 0;
            boxS78Animator.speed = 0;
            boxXAnimator.speed = 0;
            boxYAnimator.speed = 0;
            boxZAnimator.speed = 0;
            boxMAnimator.speed = 0;
            boxNAnimator.speed = 0;
            return;
        }
        else
        {
            ENanimator.speed = 1;
            BombAnimator.speed = 1;
            boxS12Animator.speed = 1;
            boxS34Animator.speed = 1;
            boxS56Animator.speed = 1;
            boxS78Animator.speed = 1;
            boxXAnimator.speed = 1;
            boxYAnimator.speed = 1;
            boxZAnimator.speed = 1;
            boxMAnimator.speed = 1;
            boxNAnimator.speed = 1;
        }

        // Any nonzero event value blocks a new attack, but runs after the animator speeds are
        // restored, so running animations keep playing.
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }
        // Only state 1 launches an attack; goLastAttack moves to 2 at once, so this fires on one
        // frame per cycle.
        if (enActionFrag == 1)
        {
            goLastAttack();
        }
    }

    /// <summary>
    /// Moves to state 2 and fires the box animator for the current pair of attack numbers: 1–2,
    /// 3–4, 5–6 or 7–8. Attacks 7 and 8 also switch the camera through camChangeSet with the same
    /// number.
    /// </summary>
    void goLastAttack()
    {
        if (enActionFrag == 2)
        {
            return;
        }
        enActionFrag = 2;
        switch (mzAtNomber)
        {
            case 1:
            case 2:
                boxS12Animator.SetTrigger("boxS12Go");
                break;
            case 3:
            case 4:
                boxS34Animator.SetTrigger("boxS34Go");
                break;
            case 5:
            case 6:
                boxS56Animator.SetTrigger("boxS56Go");
                break;
            case 7:
            case 8:
                if (mzAtNomber == 7)
                {
                    iroiroDouScript.camChangeSet(7);
                }
                else if(mzAtNomber == 8)
                {
                    iroiroDouScript.camChangeSet(8);
                }
                boxS78Animator.SetTrigger("boxS78Go");
                break;
        }
    }

    /// <summary>
    /// Starts the bomb attack only in state 2 and once per attack. It fires the boss and bomb
    /// motion triggers, switches the camera for attacks 5 and 6, and gives each of the eight pivots
    /// a random yaw in its own range with pitch fixed at -90.
    /// </summary>
    public void mzLastAttack1_Start()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (LastAttack1Frag)
        {
            return;
        }
        if (enActionFrag == 2)
        {
            LastAttack1Frag = true;
            ENanimator.SetTrigger("mzGo_ATbress" + mzAtNomber);
            BombAnimator.SetTrigger("mzBomb_GoMot");
            switch (mzAtNomber)
            {
                case 5:
                    iroiroDouScript.camChangeSet(1);
                    break;
                case 6:
                    iroiroDouScript.camChangeSet(2);
                    break;
            }
            // Example: pivot 1 gets a yaw between -50 and 30 degrees; pivots 7 and 8 stay within
            // 10 degrees either side of 0.
            mzNull_Sbom1.transform.eulerAngles = new Vector3(-90, Random.Range(-50f, 30f), 0);
            mzNull_Sbom2.transform.eulerAngles = new Vector3(-90, Random.Range(-80f, 50f), 0);
            mzNull_Sbom3.transform.eulerAngles = new Vector3(-90, Random.Range(-55f, 35f), 0);
            mzNull_Sbom4.transform.eulerAngles = new Vector3(-90, Random.Range(-30f, 50f), 0);
            mzNull_Sbom5.transform.eulerAngles = new Vector3(-90, Random.Range(-60f, 25f), 0);
            mzNull_Sbom6.transform.eulerAngles = new Vector3(-90, Random.Range(-35f, 25f), 0);
            mzNull_Sbom7.transform.eulerAngles = new Vector3(-90, Random.Range(-10f, 0f), 0);
            mzNull_Sbom8.transform.eulerAngles = new Vector3(-90, Random.Range(-0f, 10f), 0);
            // Opacity is reset to 1 here because mzLastBombFadeCor leaves the shared bomb material
            // at alpha 0.
            mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
            boxXAnimator.SetTrigger("boxXGo");
        }
    }

    /// <summary>
    /// Shakes the camera around a fixed world point rather than the head position used by the other
    /// shakes, and plays the bomb's own sound.
    /// </summary>
    public void mzLastBom_shakeON()
    {
        Vector3 camShakeShot = new Vector3(6.94f, -15.64f, 24.02f);
        camShakeScript.camShake_ON(camShakeShot, 2);
        audioBomb.Play();
    }

    /// <summary>
    /// Turns on damage for the big bomb mesh and all eight small bomb spheres; mzLastBom_feadON and
    /// mzLastAttack1_End turn them off again.
    /// </summary>
    public void mzLastAttack1_ON()
    {
        mz_bomb2.GetComponent<MeshCollider>().enabled = true;
        for (int SBnum = 1; SBnum <= 8; SBnum += 1)
        {
            mz_Sbom = GameObject.Find("mz_Sbom" + SBnum);
            mz_Sbom.GetComponent<SphereCollider>().enabled = true;
        }
    }

    /// <summary>
    /// The coroutine is started by name, so it could also be stopped by name; the bomb mesh
    /// collider is disabled while the visual fade runs.
    /// </summary>
    public void mzLastBom_feadON()
    {
        StartCoroutine("mzLastBombFadeCor");
        camShakeScript.camShake_OFF();
        mz_bomb2.GetComponent<MeshCollider>().enabled = false;
    }

    /// <summary>
    /// Material.color is the _Color property set elsewhere with SetColor. Alpha falls by 0.025 per
    /// physics step, so from 1 it reaches 0 after about 40 steps, and the last line sets exactly 0
    /// to remove float leftovers.
    /// </summary>
    IEnumerator mzLastBombFadeCor()
    {
        mz_bomb2Rend.sharedMaterial.color = new Color(1, 1, 1, 1);
        while (mz_bomb2Rend.sharedMaterial.color.a > 0)
        {
            mz_bomb2Rend.sharedMaterial.color -= new Color(0, 0, 0, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        mz_bomb2Rend.sharedMaterial.color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// The check is below 4, so once ENdead has set 5 this end does nothing. Otherwise it clears
    /// the attack flag, moves to state 3, disables every bomb collider, restores bomb opacity,
    /// resets the camera, shakes at the head and plays the rumble before firing boxM.
    /// </summary>
    public void mzLastAttack1_End()
    {
        if (enActionFrag < 4)
        {
            LastAttack1Frag = false;
            enActionFrag = 3;
            mz_bomb2.GetComponent<MeshCollider>().enabled = false;
            for (int SBnum = 1; SBnum <= 8; SBnum += 1)
            {
                mz_Sbom = GameObject.Find("mz_Sbom" + SBnum);
                mz_Sbom.GetComponent<SphereCollider>().enabled = false;
            }
            mz_bomb2Rend.sharedMaterial.color = new Color(1, 1, 1, 1);
            iroiroDouScript.camChangeSet(0);
            Vector3 camShakeShot = col_mz.transform.position;
            camShakeScript.camShake_ON(camShakeShot, 2);
            eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);

            boxMAnimator.SetTrigger("boxMGo");
        }
    }

    /// <summary>
    /// Starts the breath attack in state 2, once per attack, and disables the body collider so it
    /// cannot be hit during the breath.
    /// </summary>
    public void mzLastAttack2_Start()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (LastAttack2Frag)
        {
            return;
        }
        if (enActionFrag == 2)
        {
            LastAttack2Frag = true;
            ENanimator.SetTrigger("mzGo_ATbress" + mzAtNomber);
            col_mz.GetComponent<MeshCollider>().enabled = false;
            boxYAnimator.SetTrigger("boxYGo");
        }
    }

    /// <summary>
    /// Shows the breath particles, grows them, enables the breath hit collider and plays the attack
    /// sound layered as a one-shot.
    /// </summary>
    public void mzLastAttack2atariDeru()
    {
        if (enActionFrag < 5)
        {
            PT_mzLastBress.SetActive(true);
            StartCoroutine("mzLastBressCor1");
            colAT_mz.GetComponent<MeshCollider>().enabled = true;
            playSE_mz("OFF", SE_Attack_mz2, 0.85f);
        }
    }

    /// <summary>
    /// Scale goes from 0.1 up by 0.05 per physics step, about eighteen steps to reach 1, then is
    /// set to exactly 1.
    /// </summary>
    IEnumerator mzLastBressCor1()
    {
        PT_mzLastBress.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        while (PT_mzLastBress.transform.localScale.x < 1)
        {
            PT_mzLastBress.transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        PT_mzLastBress.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Disables the breath hit collider at once, while the particles shrink over later steps.
    /// </summary>
    public void mzLastAttack2atariModoru()
    {
        colAT_mz.GetComponent<MeshCollider>().enabled = false;
        StartCoroutine("mzLastBressCor2");
    }

    /// <summary>
    /// Shrinks by 0.05 per physics step down to 0.1, then hides the particles and re-enables the
    /// body collider only after shrinking has finished.
    /// </summary>
    IEnumerator mzLastBressCor2()
    {
        while (PT_mzLastBress.transform.localScale.x > 0.1)
        {
            PT_mzLastBress.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        PT_mzLastBress.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        PT_mzLastBress.SetActive(false);
        col_mz.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// The particles are hidden even after death. While alive, the attack ends in state 3; above
    /// 180 health minions are placed again after one second, because ENdamage only does that at 180
    /// or below.
    /// </summary>
    public void mzLastAttack2_End()
    {
        PT_mzLastBress.SetActive(false);
        if (enActionFrag < 5)
        {
            LastAttack2Frag = false;
            col_mz.GetComponent<MeshCollider>().enabled = false;
            enActionFrag = 3;
            Vector3 camShakeShot = col_mz.transform.position;
            camShakeScript.camShake_ON(camShakeShot, 2);
            eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);
            if (mz_HP > 180)
            {
                Invoke("mz_ZakoDenaoshi", 1.0f);
            }

            boxMAnimator.SetTrigger("boxMGo");
        }
    }

    /// <summary>
    /// Starts the eye-flash attack in state 2, once per attack. It clears KdeadFrag so an earlier
    /// result cannot carry over, shows and animates both eye flashes and plays their sound with
    /// "OFF" mode.
    /// </summary>
    public void mzLastAttack3_Start()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (LastAttack3Frag)
        {
            return;
        }
        if (enActionFrag == 2)
        {
            LastAttack3Frag = true;
            col_mz.GetComponent<MeshCollider>().enabled = false;
            KdeadFrag = false;
            eyeFrash_R_Rend.enabled = true;
            eyeFrash_L_Rend.enabled = true;
            eyeFrash_R_anim.Play();
            eyeFrash_L_anim.Play();
            eventSE2Script.playSE_EV("OFF", "SE_eyeFrash", 0.47f);

            boxZAnimator.SetTrigger("boxZGo");
        }
    }

    /// <summary>
    /// Shows the "syucyusen" overlay at a fixed screen position and size and makes the fade panel
    /// opaque white; the overlay is removed by otherKesu in the later steps.
    /// </summary>
    public void mzLast_syucyusen()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        Vector3 checkS = new Vector3(-549f, 341f, 0f);
        Vector3 checkH = new Vector3(844f, 632f, 1f);
        CheckONScript.otherhyouji("syucyusen", checkS, checkH);
        fadePanel.color = new Color(1, 1, 1, 1);
        eventSE1Script.playSE_EV("NoLayer", "SE_chijimuF", 0.55f);
    }

    /// <summary>
    /// Clears the white panel and places minions again 1.5 seconds later, subject to the health
    /// rules in mz_ZakoDenaoshi.
    /// </summary>
    public void mzLast_FrashEnd()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        fadePanel.color = new Color(1, 1, 1, 0);
        Invoke("mz_ZakoDenaoshi", 1.5f);
    }

    /// <summary>
    /// Starts a white fade unless the player stands exactly at the origin, then decides whether the
    /// player was caught looking. Only floors Dou_yuka16 and Dou_yuka17 with attack 7 or 8 are
    /// tested; each floor is split by a position coordinate and each half has a yaw range that
    /// catches the player. A catch sets the event value to 1 and KdeadFrag.
    /// </summary>
    public void mzLast_shiroFadeOut()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (PC.transform.position != new Vector3(0, 0, 0))
        {
            FadeScript.gamenFadeStart("OUT","White");
        }

        // eulerAngles.y is given from 0 to 360, so a range across north is written as two tests,
        // as in the Dou_yuka17 cases.
        float PCcameraAng = PC.transform.eulerAngles.y;
        switch (PCmoveScript.bokoName)
        {
            case "Dou_yuka16":
                switch (mzAtNomber)
                {
                    // Example: on Dou_yuka16 during attack 7 with z at 10 and yaw 250, z is at
                    // most 18 and 250 is within 210–300, so the player is caught; with z at 25 the
                    // range becomes 180–270 instead.
                    case 7:
                        if (PC.transform.position.z <= 18)
                        {
                            if(PCcameraAng >= 210 && PCcameraAng <= 300)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        else
                        {
                            if (PCcameraAng >= 180 && PCcameraAng <= 270)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        break;
                    case 8:
                        if (PC.transform.position.z <= 30)
                        {
                            if (PCcameraAng >= 270 && PCcameraAng <= 360)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        else
                        {
                            if (PCcameraAng >= 240 && PCcameraAng <= 330)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        break;
                }
                break;
            case "Dou_yuka17":
                switch (mzAtNomber)
                {
                    // The two tests together cover 170–260 degrees when x is at least -2, and
                    // 160–250 degrees otherwise.
                    case 7:
                        if (PC.transform.position.x >= -2)
                        {
                            if(PCcameraAng >= 180 && PCcameraAng <= 260)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                            if(PCcameraAng >= 170 && PCcameraAng <= 180)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        else
                        {
                            if(PCcameraAng >= 180 && PCcameraAng <= 250)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                            if (PCcameraAng >= 160 && PCcameraAng <= 180)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        break;
                    // Ranges wrap across 0: with x at least -2, yaw 355 or 5 both catch, covering
                    // 280–360 and 0–10 degrees.
                    case 8:
                        if (PC.transform.position.x >= -2)
                        {
                            if (PCcameraAng >= 280 && PCcameraAng <= 360)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                            if (PCcameraAng >= 0 && PCcameraAng <= 10)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        else
                        {
                            if (PCcameraAng >= 290 && PCcameraAng <= 360)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                            if (PCcameraAng >= 0 && PCcameraAng <= 20)
                            {
                                GlobalSetScript.EVcamfrag = 1;
                                KdeadFrag = true;
                            }
                        }
                        break;
                }
                break;
        }
        
        // Holding the first-person button overrides the yaw test: if either eye flash reports
        // CamInOutfrag the player is caught, and if neither does, an earlier catch is cleared and
        // the event value goes back to 0.
        if (KdeadFrag == false)
        {
            if (player0.GetButton("FirstPersonViewing"))
            {
                if (CamInOutScript_R.CamInOutfrag || CamInOutScript_L.CamInOutfrag)
                {
                    GlobalSetScript.EVcamfrag = 1;
                    KdeadFrag = true;
                }
            }
        }
        else
        {
            if (player0.GetButton("FirstPersonViewing"))
            {
                if (!CamInOutScript_R.CamInOutfrag && !CamInOutScript_L.CamInOutfrag)
                {
                    GlobalSetScript.EVcamfrag = 0;
                    KdeadFrag = false;
                }
            }
        }
    }

    /// <summary>
    /// Fades back in from white and hides the overlay and eye flashes; when the player was caught
    /// it stops the fade and hands over to PCcollide's KdeadProcess.
    /// </summary>
    public void mzLast_shiroFadeEnd()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        FadeScript.gamenFadeStart("IN","White");
        CheckONScript.otherKesu();
        eyeFrash_R_Rend.enabled = false;
        eyeFrash_L_Rend.enabled = false;

        if (KdeadFrag)
        {
            FadeScript.gamenFadeStop();
            PCcollideScript.KdeadProcess();
        }
    }

    /// <summary>
    /// Ends the eye-flash attack like the other end methods, and also fires the "mzGo_ATmodori"
    /// trigger for the current number. It returns early when ATfrag is exactly 8, leaving the
    /// attack flag and state as they are.
    /// </summary>
    public void mzLast_shiroFadeAfter()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (PCmotionScript.ATfrag == 8)
        {
            return;
        }
        fadePanel.color = new Color(1, 1, 1, 0);
        CheckONScript.otherKesu();
        if (enActionFrag < 5 && PCmotionScript.ATfrag != 8)
        {
            LastAttack3Frag = false;
            col_mz.GetComponent<MeshCollider>().enabled = false;
            enActionFrag = 3;
            iroiroDouScript.camChangeSet(0);
            ENanimator.SetTrigger("mzGo_ATmodori" + mzAtNomber);
            Vector3 camShakeShot = col_mz.transform.position;
            camShakeScript.camShake_ON(camShakeShot, 2);
            eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);

            boxMAnimator.SetTrigger("boxMGo");
        }
    }

    /// <summary>
    /// Moves state 3 to -1 and picks the next attack number from current health. Random.Range with
    /// integers leaves out the upper bound, so (1, 3) gives 1 or 2.
    /// </summary>
    public void mzLastATmodori_End()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (enActionFrag == 3)
        {
            enActionFrag = -1;
        }
        camShakeScript.camShake_OFF();
        eventSE1Script.SendMessage("EventSEfadeOUT", 0.05f);

        // Above 180 only attacks 1 and 2 are used; from 51 to 180 a number from 1 to 6 is drawn.
        if (mz_HP > 50)
        {
            if (mz_HP > 180)
            {
                mzAtNomber = Random.Range(1, 3);
            }
            else
            {
                mzAtNomber = Random.Range(1, 7);
                // A drawn 5 or 6 survives only half the time; otherwise it is redrawn from 1 to 4.
                // That makes 5 and 6 each 1/12, and 1 to 4 each 5/24.
                if (mzAtNomber == 5 || mzAtNomber == 6)
                {
                    switch (Random.Range(1, 3))
                    {
                        case 1:
                            int scriptNeedON = mzAtNomber;
                            mzAtNomber = scriptNeedON;
                            break;
                        case 2:
                            mzAtNomber = Random.Range(1, 5);
                            break;
                    }
                }
            }
        }
        else
        {
            // At 50 or below only attacks 7 and 8 remain: draws 1, 3, 5 and 7 give 7, draws 2, 4,
            // 6 and 8 give 8, so each is chosen with chance one half.
            mzAtNomber = Random.Range(1, 9);
            switch (mzAtNomber)
            {
                case 1:
                case 3:
                case 5:
                    mzAtNomber = 7;
                    break;
                case 2:
                case 4:
                case 6:
                    mzAtNomber = 8;
                    break;
            }
        }
        boxNAnimator.SetTrigger("boxNGo");
    }

    /// <summary>
    /// Moves -1 to 0 and starts the motion for the newly chosen attack; the shake and rumble play
    /// on every call, whatever the state.
    /// </summary>
    public void mzLastAThajime()
    {
        if (enActionFrag == -1)
        {
            enActionFrag = 0;
            ENanimator.SetTrigger("mzGo_ATstart" + mzAtNomber);
        }

        Vector3 camShakeShot = col_mz.transform.position;
        camShakeScript.camShake_ON(camShakeShot, 2);
        eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);
    }

    /// <summary>
    /// Moves 0 to 1, which lets Update launch the next attack, and makes the body hittable again.
    /// </summary>
    public void mzLastATmachi()
    {
        if (enActionFrag == 0)
        {
            enActionFrag = 1;
            col_mz.GetComponent<MeshCollider>().enabled = true;
        }
        camShakeScript.camShake_OFF();
        eventSE1Script.SendMessage("EventSEfadeOUT", 0.05f);
    }

    /// <summary>
    /// Accepts one hit at a time: the body collider is disabled and mzDamageFrag stays set until
    /// mz_suguModosu runs. Damage is 10 for each of the four effect names, placed at the head
    /// marker, raised 0.3 for ef_bomb1 and lowered 0.6 for ef_kagami.
    /// </summary>
    public void mzColData(GameObject WhatB, Vector3 WhereP)
    {
        if (mzDamageFrag)
        {
            return;
        }
        mzDamageFrag = true;
        col_mz.GetComponent<MeshCollider>().enabled = false;

        Vector3 HitPos = mzHitPosNull.transform.position;

        switch (WhatB.name)
        {
            case "ef_slash":
                playSE_mz("OFF", SE_NGhit,0.85f);
                HP_dm(HitPos, 10);
                break;
            case "ef_slash2":
                playSE_mz("OFF", SE_NGhit,0.85f);
                HP_dm(HitPos, 10);
                break;
            case "ef_bomb1":
                playSE_mz("OFF", SE_MThit,0.85f);
                HP_dm(HitPos + new Vector3(0,0.3f,0), 10);
                break;
            case "ef_kagami":
                playSE_mz("OFF", SE_KGhit,0.85f);
                HP_dm(HitPos + new Vector3(0, -0.6f, 0), 10);
                break;
        }
    }

    /// <summary>
    /// Applies damage, flashes the bar and body, reports the new health to four scripts, sets
    /// henkachi so Update runs the pulse, and spawns a hit particle at the given point. Colours
    /// return after 0.15 seconds in enEmissiveRev.
    /// </summary>
    void HP_dm(Vector3 WhereP, int Datai)
    {
        paraMoveBoss(Datai);

        barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(1, 1, 1));

        iroiroDouScript.mzHPcheck(mz_HP);
        hmSetScript.mzHPcheckHM(mz_HP);
        dbSetScript.mzHPcheckDB(mz_HP);
        ksSetScript.mzHPcheckKS(mz_HP);

        mzRend.sharedMaterial.SetColor("_Color", new Color(1, 0.8f, 0.8f, 1.0f));

        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.8f);
        }
        
        henkachi = 0.8f;

        GameObject PT_hit = Instantiate(PT_hitEN_prfb) as GameObject;
        PT_hit.name = PT_hitEN_prfb.name + transform.name;
        PT_hit.transform.position = WhereP;

        // Health reaching 0 kills only during attack 7 or 8; during attacks 1 to 6 it is set back
        // to 30 and the boss just takes damage. Example: at 10 health a hit during attack 3 gives
        // 0 and then 30.
        if(mz_HP <= 0)
        {
            if(mzAtNomber < 7)
            {
                mz_HP = 30;
                ENdamage();
            }
            else
            {
                ENdead();
            }
        }
        else
        {
            ENdamage();
        }
        Invoke("enEmissiveRev", 0.15f);
    }

    /// <summary>
    /// Subtracts the damage, clamps at 0 and animates the bar by the real change. Example: 5 health
    /// with 10 damage ends at 0 with a change of -5, so the bar shrinks five steps, not ten.
    /// </summary>
    void paraMoveBoss(int mainasChi)
    {
        if (mainasChi != 0)
        {
            int hnk0 = mz_HP;
            mz_HP = mz_HP - mainasChi;
            if (mz_HP < 0)
            {
                mz_HP = 0;
            }
            int hnk = mz_HP - hnk0;
            StartCoroutine(CorParamBoss(hnk));
        }
    }

    /// <summary>
    /// One step per point of change, one per physics step. With starting health 200 each step is
    /// 0.005 of x scale, so a 10-point hit narrows the bar by 0.05 over ten steps; y and z are kept
    /// as read.
    /// </summary>
    IEnumerator CorParamBoss(int hnk)
    {
        int hnkABS = Mathf.Abs(hnk);
        float heruAtai = 1.0f / mz_HPshoki;
        for (int i = 1; i <= hnkABS; i++)
        {
            Vector3 bar_bossScl = bar_boss.transform.localScale;
            if (hnk < 0)
            {
                bar_boss.transform.localScale = bar_bossScl - new Vector3(heruAtai, 0, 0);
            }
            else
            {
                bar_boss.transform.localScale = bar_bossScl + new Vector3(heruAtai, 0, 0);
            }
            bar_boss.transform.localScale = new Vector3(bar_boss.transform.localScale.x, bar_bossScl.y, bar_bossScl.z);
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Puts the bar emission and body colour back after a hit flash, including the unlit intensity
    /// for the soutaiIDOU state.
    /// </summary>
    void enEmissiveRev()
    {
        barBossRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        mzRend.sharedMaterial.SetColor("_Color", new Color(0.63f, 0.63f, 0.63f, 1.0f));

        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    /// <summary>
    /// Schedules the body to become hittable again: 0.5 seconds for attacks 3 and 4, 0.9 for 1, 2,
    /// 5 and 6, 0.7 for 7 and 8. At 180 health or below, minions are also placed again after 1.5
    /// seconds.
    /// </summary>
    void ENdamage()
    {
        playSE_mz("OFF", SE_damage_mz,0.85f);
        switch (mzAtNomber)
        {
            case 3:
            case 4:
                Invoke("mz_suguModosu", 0.5f);
                break;
            case 1:
            case 2:
            case 5:
            case 6:
                Invoke("mz_suguModosu", 0.9f);
                break;
            case 7:
            case 8:
                Invoke("mz_suguModosu", 0.7f);
                break;
        }

        if (mz_HP <= 180)
        {
            Invoke("mz_ZakoDenaoshi", 1.5f);
        }
    }

    /// <summary>
    /// Re-enables the body collider unless an attack has just ended (state 3) or the breath attack
    /// is running; the damage lock is always released so the next hit counts.
    /// </summary>
    void mz_suguModosu()
    {
        if (enActionFrag != 3 && !LastAttack2Frag)
        {
            col_mz.GetComponent<MeshCollider>().enabled = true;
        }
        mzDamageFrag = false;
    }

    /// <summary>
    /// Places minions again by setting enResetFrag and sending "SetENposList" to Dou_World. Above
    /// 180 this always happens; at 50 or below it always happens; from 51 to 180 only draws 0 and 1
    /// of 0 to 4 do it, a 40 percent chance.
    /// </summary>
    void mz_ZakoDenaoshi()
    {
        if (enActionFrag >= 5)
        {
            return;
        }
        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }
        if (mz_HP > 180)
        {
            GlobalSetScript.enResetFrag = new List<string> { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
            Dou_World.SendMessage("SetENposList", "enSetCol_Boss3");
        }
        else
        {
            switch (Random.Range(0, 5))
            {
                case 0:
                case 1:
                    GlobalSetScript.enResetFrag = new List<string> { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
                    Dou_World.SendMessage("SetENposList", "enSetCol_Boss3");
                    break;
                case 2:
                case 3:
                case 4:
                    if (mz_HP <= 50)
                    {
                        GlobalSetScript.enResetFrag = new List<string> { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
                        Dou_World.SendMessage("SetENposList", "enSetCol_Boss3");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Death runs only once (state 5) and not while ATfrag is 8 or more. It sets state 5 and event
    /// value 1, removes "BossBar_ON", clears the fades, overlay, eye flashes and breath, then plays
    /// the damage motion for the current attack.
    /// </summary>
    void ENdead()
    {
        if (enActionFrag == 5)
        {
            return;
        }
        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }
        enActionFrag = 5;

        GlobalSetScript.EVcamfrag = 1;
        GlobalSetScript.joutaiList.Remove("BossBar_ON");

        FadeScript.gamenFadeStop();
        fadePanel.color = new Color(1, 1, 1, 0);
        CheckONScript.otherKesu();
        eyeFrash_R_Rend.enabled = false;
        eyeFrash_L_Rend.enabled = false;
        PT_mzLastBress.SetActive(false);

        ENanimator.SetTrigger("mzGo_damage" + mzAtNomber);
        playSE_mz("OFF", SE_damage_mz,0.59f);

		// For the listed nowMotion values the player's nowKey is reset to 0, and one other value
		// calls efKGModosu instead.
		switch (PCmoveScript.nowMotion)
        {
            case 780189661:
            case -1878564551:
            case -1527898105:
            case -827840423:
            case -728792386:
            case -544717384:
                PCanimator.SetInteger("nowKey", 0);
                break;
        }

        if (PCmoveScript.nowMotion == -1160630058)
        {
            PCmotionScript.efKGModosu();
        }

        // Black fade and bar removal follow after 0.5 seconds, and the escape sequence after 1.5
        // seconds.
        if (PCmotionScript.ATfrag != 8)
        {
            Invoke("mzLast_DeadFade", 0.5f);
            Invoke("RTescape_yobu", 1.5f);
        }
    }

    /// <summary>
    /// Starts a black fade, fades the music, moves the bar down to y -6.1 and resets its scale to
    /// 1.
    /// </summary>
    void mzLast_DeadFade()
    {
        FadeScript.gamenFadeStart("OUT", "Black");
        BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
        Vector3 bar_bossPos = bar_boss.transform.position;
        bar_bossPos.y = -6.1f;
        bar_boss.transform.position = bar_bossPos;
        bar_boss.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Stops both event sound players and restores their volume to 1, then sends "RTEV_escape1"
    /// with the attack number, always 7 or 8 here since only those attacks can kill.
    /// </summary>
    void RTescape_yobu()
    {
        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }
        col_mz.GetComponent<MeshCollider>().enabled = true;
        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
        eventSE2Script.EventSEstop();
        Event_SE2.GetComponent<AudioSource>().volume = 1.0f;
        GameObject RTobj = GameObject.Find("camTempLegacy");
        RTobj.SendMessage("RTEV_escape1", mzAtNomber);
    }

    /// <summary>
    /// Modes: "ON" loops the clip, "OFF" layers a one-shot over what is playing, "NoLayer" replaces
    /// the current clip and plays it once, "Stop" stops. Any other string does nothing, and during
    /// event value 1000 or ATfrag of 8 or more every call just stops the source.
    /// </summary>
    public void playSE_mz(string loopOnOff, AudioClip SEname, float onryou)
    {
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
            return;
        }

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

    /// <summary>
    /// Writes the shared material colours back to the defaults set in Awake and Start, but only
    /// while an object named "mz" can still be found.
    /// </summary>
    private void OnDestroy()
    {
        if (GameObject.Find("mz") != null)
        {
            mzRend.sharedMaterial.SetColor("_Color", new Color(0.63f, 0.63f, 0.63f, 1.0f));
            mzRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.2f, 0.2f, 0.2f));
            mz_bomb2Rend.sharedMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));

            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                mzRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0.2f, 0.2f, 0.2f));
                mzRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            }
        }
    }
}
