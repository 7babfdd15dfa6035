/*
 * Handles everything that happens when the player character's triggers touch other colliders.
 * Entering a wall or event trigger starts a scene event or a timed scene change, and staying in a
 * stair trigger runs an animated stair sequence that reloads "Scene_Non". Staying in an enemy
 * trigger resolves into a guard or into damage, and damage lowers parameter 0 through Param; when
 * GlobalSet.paramList[0] reaches zero or below, the death animation and the game-over screen
 * follow. The steps coordinate through shared flags (GlobalSet.EVcamfrag, PCmotion.ATfrag, the
 * GlobalSet.joutaiList strings) and through Invoke or StartCoroutine calls by method name, so
 * renaming a method silently breaks its timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// Assumes the GameObject has at least seven direct children with Renderers in a fixed order (eight
/// when the shisyou_PC flag is set). Child 0 and child 6 are treated specially by the mask
/// (kamen_ON) visibility logic.
/// </summary>
public class PCcollide : MonoBehaviour {
    private string sceneName;
    private GameObject jc;
    private Animator animatorJC;
    private GameObject mn; 
    private Animator animatorMN;
    private GameObject hsgSkin; 
    private Animator animatorHSG;
    private GameObject Global_Null;
    /// <summary>
    /// Shared game state on Global_Null. The EVcamfrag values this component writes are 0, 1, 50–61
    /// (one per stair), 88, 100, 200 and 1000; the range 40–42 is only read here, and it makes both
    /// trigger handlers ignore everything.
    /// </summary>
    private GlobalSet GlobalSetScript;
    private Obj_kouka Obj_koukaScript;
    private Message MessageScript;
    private SphereCollider atama_Collider;
    private Param ParamScript;
    private CheckON CheckONScript;
    /// <summary>
    /// Its ATfrag field is the action state this component reads and writes: 0 lets stairs start, 3
    /// is guarding, 4 is recovering from a guard, 7 is taking damage, and 8 or more marks death or
    /// an ended run and blocks every handler here.
    /// </summary>
    private PCmotion PCmotionScript;
    private PCmove PCmoveScript;
    private Animator animator;
    private CharacterController controller;
    /// <summary>
    /// Holds the SetPropaty of the last trigger seen. guardOK and damageProcess read it, including
    /// through delayed Invoke calls, so they see whichever trigger was processed most recently, not
    /// necessarily the one that started the timer.
    /// </summary>
    private SetPropaty SetPropatyScript;
    private GameObject enModel;
    private string enID;
    /// <summary>
    /// Set on every enemy contact, even while damage is locked, and later used by damageProcess as
    /// the spawn point for the hit particle.
    /// </summary>
    private Vector3 CollHitPos;
    private Image fadePanel;
    private Image Btn_Close;
    /// <summary>
    /// Damage lock. damageProcess sets it, and damagefragRev clears it 2 s later. It stays set for
    /// good once paramList[0] is zero or below.
    /// </summary>
    private bool damagefrag; //Local
    public GameObject PT_hitPC_prfb;
    public GameObject PT_guardPC_prfb;
    /// <summary>
    /// The green bar is flashed (white emission, z-scale 1.2) by guardOK and restored by
    /// emissiveRev.
    /// </summary>
    private GameObject bar_green;
    private Renderer barGRNrend;
    private Vector3 Grnscl;
    private GameObject ef_bomb;
    private GameObject ef_kagami;
    private GameObject BGM_Introer; 
    private BGMplay BGMplayScript;
    private GameObject BGM_Looper; 
    private GameObject ME_Introer;
    private MEplay MEplayScript;
    private GameObject ME_Looper;
    private MEloop MEloopScript;
    private GameObject Event_SE1;
    private eventSE eventSE1Script;
    private GameObject Event_SE2;
    private eventSE eventSE2Script;
    private GameObject kemuriMaker;
    private EFkemuri EFkemuriScript;
    private Fade FadeScript;
    private Image GameOverPanel;
    private Image Btn_Back;
    private GameObject Mori_World;
    private RawImage otherPanel;
    private GameObject camTempLegacy;
    private Camera EVcam01;
    private Animation animCam;
    private AnimationClip camClip1;
    public AudioClip SE_guard;
    public AudioClip SE_damage;
    public AudioClip SE_dead;
    public AudioClip SE_si_damage;
    public AudioClip SE_si_dead;
    public AudioClip SE_hakoWalk;
    public AudioClip SE_sakebi;
    public Texture KdeadTex;
    public Sprite GameOver_Tex;
    public Sprite GameOver_OR_Tex;
    public Sprite GameOver_MD_Tex;
    public Sprite GameOver_E_Tex;
    public Sprite GameOver_OR_E_Tex;
    public Sprite GameOver_MD_E_Tex;
    public Sprite GameOver_H_Tex;
    public Sprite GameOver_OR_H_Tex;
    public Sprite GameOver_MD_H_Tex;
    public Sprite GameOver_C_Tex;
    public Sprite GameOver_OR_C_Tex;
    public Sprite GameOver_MD_C_Tex;
    /// <summary>
    /// Filled from Resources by CorTaikenEND according to LangN. A LangN outside 0–3 leaves the
    /// previous value, or null.
    /// </summary>
    private Sprite atoKoujyou;
    private Player player0; //Rewired

    /// <summary>
    /// Caches GlobalSet and PCmotion before any Start runs, so other components' Start methods and
    /// early triggers can already see them. Start looks both up again.
    /// </summary>
    void Awake(){
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        PCmotionScript = GetComponent<PCmotion>();
    }

    /// <summary>
    /// Caches every scene object this component talks to. Each GameObject.Find target must exist
    /// and be active when Start runs, or the later GetComponent call throws.
    /// </summary>
    void Start() {
        player0 = ReInput.players.GetPlayer(0);

        sceneName = SceneManager.GetActiveScene().name;

        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();

        GameObject message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();

        // Sets the base tint of the seven body parts to suit the scene's lighting. A scene not
        // named in any case keeps whatever colours the materials already have.
        switch (sceneName) {
        case "Scene_Mori"://Touritsukeforest
        case "Scene"://Heningaka
        case "Scene_Dou"://Arumaji
            for(int i = 0; i <= 6; i++) {//touritsuke or Dou
                GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                // sharedMaterial changes the material asset itself, so every renderer sharing it
                // changes too and the value outlives this object; OnDestroy writes the default
                // grey back for that reason. The extra properties are set only when the soutaiIDOU
                // flag is present.
                ModelRender.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));//fix
                if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                    ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
                    ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                }
            }
        break;
        case "Scene_Hnr":
            // In Scene_Hnr the HnrAkari flag picks the tint: false gives the darker 0.24 grey,
            // true gives the same 0.51 grey as Scene_IN.
            if( !GlobalSetScript.HnrAkari ) {
                for(int i = 0; i <= 6; i++) {
                    GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                    Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                    ModelRender.sharedMaterial.SetColor("_Color", new Color(0.24f, 0.24f, 0.24f, 1.0f));//fix
                    if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                        ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.351f, 0.351f, 0.351f, 1.0f));
                        ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.255f, 0.255f, 0.255f, 1.0f));
                        ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.175f, 0.175f, 0.175f, 1.0f));
                        ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                    }
                }
            }else {
                for(int i = 0; i <= 6; i++) {
                    GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                    Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                    ModelRender.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));//fix
                    if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                        ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                        ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                        ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));
                        ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                    }
                }
            }
        break;
        case "Scene_IN":
            for(int i = 0; i <= 6; i++) {
                GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                ModelRender.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));//fix
                if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                    ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));
                    ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                }
            }
        break;
        }

        // transform.Find with a plain name searches only direct children, so atama_Col must sit
        // directly under this object. OnTriggerStay enables its SphereCollider on enemy contact.
        GameObject atama_Col = transform.Find("atama_Col").gameObject;
        atama_Collider = atama_Col.GetComponent<SphereCollider>();

        ParamScript = Global_Null.GetComponent<Param>();
        CheckONScript = Global_Null.GetComponent<CheckON>();
        PCmotionScript = GetComponent<PCmotion>();
        PCmoveScript = GetComponent<PCmove>();
        animator = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();

        // Besides fading, the alpha of fadePanel acts as a gate: damageProcess refuses damage
        // whenever the alpha is not exactly 0.
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        // The close button's vertical position stands in for "menu open": OnTriggerStay does
        // nothing while its local y is above -360.
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        damagefrag = false;

        bar_green = GameObject.Find("bar_green");
        barGRNrend = bar_green.GetComponent<Renderer>();

        ef_kagami = GameObject.Find("ef_kagami");

        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
        BGM_Looper = GameObject.Find("BGM_Looper");

        ME_Introer = GameObject.Find("ME_IntroerA");
        MEplayScript = ME_Introer.GetComponent<MEplay>();
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
        Event_SE2 = GameObject.Find("Event_SE2");
        eventSE2Script = Event_SE2.GetComponent<eventSE>();

        kemuriMaker = GameObject.Find("kemuriMaker");
        EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();

        FadeScript = Global_Null.GetComponent<Fade>();
        GameOverPanel = GameObject.Find("GameOverPanel").GetComponent<Image>();
        Btn_Back = GameObject.Find("Btn_Back").GetComponent<Image>();
        otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();
    }

    /// <summary>
    /// Reacts once on entry. The name switch and the category switch below both run against the
    /// same SetPropaty, so one collider can trigger a wall event and an enemy-set event together.
    /// </summary>
    void OnTriggerEnter(Collider colData) {//Collisionではないので注意

        // EVcamfrag 1000 (set by KdeadProcess) and ATfrag 8 or more (death or an ended run) freeze
        // all trigger reactions.
        if( GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8 ) {
            return;
        }

        if( GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42 ) {
            return;
        }

        if( colData.transform.GetComponent<SetPropaty>() != null ) {
            SetPropatyScript = colData.transform.GetComponent<SetPropaty>();

            switch (SetPropatyScript.namae) {//wall
                case "kabe_Tutorial":
                    Mori_World = GameObject.Find("Mori_World");
                    Mori_World.SendMessage("nafuda01hyouji");
                break;

                case "kabe_hashi_swich":
                    Mori_World = GameObject.Find("Mori_World");
                    // Unity's Vector3 equality tolerates only a tiny difference, so only the
                    // switch placed at exactly this position drops the bridge; any other copy of
                    // the wall only reports that the player cannot go back.
                    if (colData.transform.position == new Vector3(25.45f, -1.42f, 68.71f) ) {
                        Mori_World.SendMessage("hashiOchiru");
                    }else {
                        Mori_World.SendMessage("hashiCanNotBack");
                    }
                break;

                case "kabe_monzen"://Out 
                    // Sequence: lock events, fade the screen and sounds out, then after 1 s
                    // goMonzen sets EVcamfrag to 100 and loads Scene_Non.
                    GlobalSetScript.EVcamfrag = 1;
                    FadeScript.gamenFadeStart("OUT", "Black");
                    BGM_Looper.SendMessage("BGMfadeOUT", 0.010f);
                    PCmotionScript.SEpc1_fadeOUT(0.020f);
                    Invoke("goMonzen", 1f);
                break;

                case "kabe_BGMfade":
                    GameObject kabe_BGMfade = GameObject.Find("kabe_BGMfade");
                    // The wall is switched off before anything else, so no further entry
                    // retriggers it. The ME starts 2 s after the BGM fade begins, in
                    // ankoku_narasu.
                    kabe_BGMfade.SetActive(false);
                    BGM_Looper.SendMessage("BGMfadeOUT", 0.010f);
                    Invoke("ankoku_narasu", 2f);
                break;//一度きり

                case "kabe_LastBossIN"://LastBossWall
                    GameObject kabeLastBossIN_a = GameObject.Find("kabe_LastBossIN_a");
                    GameObject kabeLastBossIN_b = GameObject.Find("kabe_LastBossIN_b");
                    GameObject kabeLastBossIN_c = GameObject.Find("kabe_LastBossIN_c");
                    // All three walls of the last-boss entrance are disabled together, so entering
                    // any one of them starts the sequence only once.
                    kabeLastBossIN_a.SetActive(false);
                    kabeLastBossIN_b.SetActive(false);
                    kabeLastBossIN_c.SetActive(false);

                    // Clearing nowKey stops the movement animation before the 1 s fade to
                    // goLasBossIN.
                    animator.SetInteger("nowKey", 0);
                    GlobalSetScript.EVcamfrag = 1;
                    FadeScript.gamenFadeStart("OUT", "Black");
                    ME_Looper.SendMessage("MEfadeOUT", 0.03f);
                    Invoke("goLasBossIN", 1f);
                break;//最終戦

                case "kabe_oikakeStart":
                    GameObject kabe_oikakeStart = GameObject.Find("kabe_oikakeStart");
                    // Disabled before the camera message is sent, so the chase sequence starts
                    // once.
                    kabe_oikakeStart.SetActive(false);
                    GameObject.Find("camTempLegacy").SendMessage("escapePart_Go");
                break;

                case "douDeguchi": // Arumaji
                    GameObject douDeguchi = GameObject.Find("obj_Dou/douDeguchi");
                    MeshCollider douDeguchiScript = douDeguchi.GetComponent<MeshCollider>();
                    // Turning off the exit's MeshCollider stops the ending from being sent again.
                    douDeguchiScript.enabled = false;
                    GameObject.Find("camTempLegacy").SendMessage("Ending_Go");
                break;
            }


            switch (SetPropatyScript.category) {//enemy
            case "enSetCol":
                // Enemy-set triggers are ignored while the jocyu_Himei or jocyu_Taore flags are
                // present, and also in Scene_Dou while jocyu_Katsugi is present. In those cases
                // the trigger stays in place and can fire on a later entry.
                if ( GlobalSetScript.joutaiList.Contains("jocyu_Himei") ) {
                    return;
                }
                if ( GlobalSetScript.joutaiList.Contains("jocyu_Taore") ) {
                    return;
                }
                if ( sceneName == "Scene_Dou" && GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") ) {
                    return;
                }

                GameObject setENCol = colData.transform.gameObject;
                GameObject setENColPar = setENCol.transform.parent.gameObject;
                // Moves the trigger's parent to (0, 100, 0), the same parking spot the effects use
                // elsewhere in this file, so the set cannot fire again.
                setENColPar.transform.position = new Vector3 (0, 100, 0);

                // Before the tutorial flag exists, the first enemy set only plays the tutorial
                // block event and nothing else.
                if ( GlobalSetScript.joutaiList.Contains("Tutorial_Fix") == false ) {
                    GlobalSetScript.EVcamfrag = 1;
                    GameObject.Find("camTempLegacy").SendMessage("RTEV_Tutorial_tousenbo");

                }else {
                    // For the Mori_00 set in Scene_Mori, shows hint 9. JimaeFrag false picks the
                    // _KM variants and true picks the _Pad variants, with LangN 0–3 choosing the
                    // language. Any other LangN shows no hint.
                    if (sceneName == "Scene_Mori" && GlobalSetScript.joutaiList.Contains("Tutorial_Fix") && SetPropatyScript.namae=="Mori_00") {
                        Vector3 pos = new Vector3(-546.25f ,340 ,0); Vector3 siz = new Vector3(840,102,1);
                        if ( GlobalSetScript.JimaeFrag == false ) {
                            switch (GlobalSetScript.LangN) {
                                case 0:CheckONScript.otherhyouji("sashizu9_KM", pos, siz);break;
                                case 1:CheckONScript.otherhyouji("sashizu9_KM_E", pos, siz);break;
                                case 2:CheckONScript.otherhyouji("sashizu9_KM_H", pos, siz);break;
                                case 3:CheckONScript.otherhyouji("sashizu9_KM_C", pos, siz);break;
                            }
                        }else {
                            switch (GlobalSetScript.LangN) {
                                case 0:CheckONScript.otherhyouji("sashizu9_Pad", pos, siz);break;
                                case 1:CheckONScript.otherhyouji("sashizu9_Pad_E", pos, siz);break;
                                case 2:CheckONScript.otherhyouji("sashizu9_Pad_H", pos, siz);break;
                                case 3:CheckONScript.otherhyouji("sashizu9_Pad_C", pos, siz);break;
                            }
                        }
                    }

                    // During boss fights 1 and 2 the enemy set does not respawn enemies. Only in
                    // "Scene" does it start the boss entry event, and it returns in every scene.
                    if ( GlobalSetScript.joutaiList.Contains("Battle_Boss1") ) {
                        if ( sceneName == "Scene" ) {
                            GameObject.Find("camTempLegacy").SendMessage("RTEV_ushioniIN1");
                        }
                        return;
                    }else if ( GlobalSetScript.joutaiList.Contains("Battle_Boss2") ) {
                        if ( sceneName == "Scene" ) {
                            GameObject.Find("camTempLegacy").SendMessage("RTEV_suikoIN1");
                        }
                        return;
                    }else {
                        // Replaces the reset list with all eight enemy codes, then asks the
                        // current scene's world object to place enemies for this set's namae.
                        // Scenes not listed get the new list but no placement call.
                        GlobalSetScript.enResetFrag = new List<string>(){ "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
                        switch (sceneName) {
                        case "Scene":
                            GameObject Out_World = GameObject.Find("Out_World");
                            Out_World.SendMessage("SetENposList", SetPropatyScript.namae);
                        break;

                        case "Scene_IN":
                            GameObject IN_World = GameObject.Find("IN_World");
                            IN_World.SendMessage("SetENposList", SetPropatyScript.namae);
                        break;

                        case "Scene_Hnr":
                            GameObject Hnr_World = GameObject.Find("Hnr_World");
                            Hnr_World.SendMessage("SetENposList", SetPropatyScript.namae);
                        break;

                        case "Scene_Mori":
                            GameObject Mori_World = GameObject.Find("Mori_World");
                            Mori_World.SendMessage("SetENposList", SetPropatyScript.namae);
                        break;

                        case "Scene_Dou":
                            GameObject Dou_World = GameObject.Find("Dou_World");
                            Dou_World.SendMessage("SetENposList", SetPropatyScript.namae);
                        break;
                        }
                    }
                }
            break;
            }
        }
    }

    void goMonzen() {
        // Called 1 s after the gate wall. EVcamfrag 100 is set before the load, for whoever reads
        // it next.
        GlobalSetScript.EVcamfrag = 100;
        SceneManager.LoadScene("Scene_Non");
    }
    void ankoku_narasu() {//Out
        // Called 2 s after the BGM fade wall. It queues the intro/loop ME pair and fades it in.
        MEplayScript.MEintro("ME_ankoku1", "ME_ankoku2", 0, 0.55f);
        ME_Introer.SendMessage("MEfadeIN", 0.005f );
    }
    void goLasBossIN (){//LastBoss
        // Called 1 s after the last-boss wall. It stops the looping ME, adds the Battle_Boss3 flag
        // and sets EVcamfrag to 88 before loading Scene_Non.
        MEloopScript.MEstop();

        GlobalSetScript.joutaiList.Add("Battle_Boss3");
        GlobalSetScript.EVcamfrag = 88;
        SceneManager.LoadScene("Scene_Non");
    }


    /// <summary>
    /// Runs every physics step while overlapping, which lets stairs and enemy hits fire as soon as
    /// the blocking states clear rather than only on entry.
    /// </summary>
    void OnTriggerStay(Collider colData) {



        if( GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8 ) {
            return;
        }

        if( GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42 ) {
            return;
        }

        // While the menu is open (close button above y -360), neither stairs nor enemies react.
        if( Btn_Close.rectTransform.localPosition.y > -360 ) {//Gui開いてる間
            return;
        }

        if( colData.transform.GetComponent<SetPropaty>() != null ) {
            SetPropatyScript = colData.transform.GetComponent<SetPropaty>();

            // Stair triggers: the _d collider at the bottom starts a "U" climb and the _u collider
            // at the top starts a "D" descent. Each has its own EVcamfrag number, helper animation
            // object and timings; for example col_kaidan3_d fades out at 1.933 s and stops the SE
            // at 2.433 s.
            if (SetPropatyScript.namae != null) {
                switch (SetPropatyScript.namae) {
                    case "col_hakokai1_d"://Ha01U
                        kaidanMoveing(54, "U", "up01_temp", 4.5f, 5.0f, "Scene_IN");
                    break;

                    case "col_hakokai1_u"://Ha01D
                        kaidanMoveing(55, "D", "dw01_temp", 4.334f, 4.834f, "Scene_IN");
                    break;

                    case "col_hakokai2_d"://Ha02U
                        kaidanMoveing(56, "U", "up02_temp", 4.5f, 5.0f, "Scene_IN");
                    break;

                    case "col_hakokai2_u"://Ha02D
                        kaidanMoveing(57, "D", "dw02_temp", 4.334f, 4.834f, "Scene_IN");
                    break;



                    case "col_kaidan3_d"://Ka03U
                        kaidanMoveing(58, "U", "up03_temp", 1.933f, 2.433f, "Scene_IN");
                    break;

                    case "col_kaidan3_u"://Ka03D
                        kaidanMoveing(59, "D", "dw03_temp", 1.933f, 2.433f, "Scene_IN");
                    break;

                    case "col_kaidan4_d"://Ka04U
                        kaidanMoveing(60, "U", "up04_temp", 1.933f, 2.433f, "Scene_IN");
                    break;

                    case "col_kaidan4_u"://Ka04D
                        kaidanMoveing(61, "D", "dw04_temp", 1.933f, 2.433f, "Scene_IN");
                    break;



                    // The Scene_Hnr stairs use the numbers 50–53, while the Scene_IN stairs use
                    // 54–61.
                    case "col_hakokai5_d"://Ha05U
                        kaidanMoveing(50, "U", "up05_temp", 2.1f, 2.5f, "Scene_Hnr");
                    break;

                    case "col_hakokai5_u":
                        kaidanMoveing(51, "D", "dw05_temp", 1.933f, 2.333f, "Scene_Hnr");
                    break;

                    case "col_hakokai6_d":
                        kaidanMoveing(52, "U", "up06_temp", 1.6f, 2.0f, "Scene_Hnr");
                    break;

                    case "col_hakokai6_u":
                        kaidanMoveing(53, "D", "dw06_temp", 1.433f, 1.833f, "Scene_Hnr");
                    break;
                }
            }

            switch (SetPropatyScript.category) {//enemy
            // All three enemy categories share the visibility, guard and damage logic; they differ
            // only in the damage amounts and in the follow-up damage after a guard.
            case "enemy":
            case "enemyGB":
            case "enemyGBbody":

                // Forces the body parts visible on contact. With shisyou_PC, children 0–7 are all
                // shown. Otherwise, with kamen_ON children 0–5 are shown and 6 hidden; without it
                // child 0 is hidden and 1–6 shown.
                if ( !GlobalSetScript.joutaiList.Contains("shisyou_PC") ) {
                    if ( GlobalSetScript.joutaiList.Contains("kamen_ON") ) {
                        for(int i = 0; i <= 5; i++) {
                            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                            ModelRender.enabled = true;
                        }
                        GameObject ModelPartsKao = gameObject.transform.GetChild(6).gameObject;
                        Renderer ModelRenderKao = ModelPartsKao.GetComponent<Renderer>();
                        ModelRenderKao.enabled = false;
                    }else {
                        GameObject ModelPartsKao = gameObject.transform.GetChild(0).gameObject;
                        Renderer ModelRenderKao = ModelPartsKao.GetComponent<Renderer>();
                        ModelRenderKao.enabled = false;

                        for(int i = 1; i <= 6; i++) {
                            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                            ModelRender.enabled = true;
                        }
                    }
                }else {
                    for(int i = 0; i <= 7; i++) {
                        GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                        Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                        ModelRender.enabled = true;
                    }
                }

                atama_Collider.enabled = true;
                enModel = colData.transform.gameObject;
                // The hit spot is the point on the enemy collider's bounds closest to a spot 1.5
                // units above the player's origin.
                CollHitPos = colData.ClosestPointOnBounds(transform.position + new Vector3(0f, 1.5f, 0f));

                // This check comes after the visibility and hit-point updates, so those still run
                // every step while damage is locked.
                if ( damagefrag ) {
                    return;
                }

                // Guarding means holding Vertical below 0 on Rewired player 0. When idle (ATfrag
                // below 1) or already guarding or recovering (3 or 4), this guards unless a carry
                // flag is set, and a carry flag turns the contact into damage instead. In other
                // action states, pulling back avoids damage unless Attack is also held.
                if ( player0.GetAxis("Vertical") < 0 ) {
                    if ( PCmotionScript.ATfrag < 1 || PCmotionScript.ATfrag == 3 || PCmotionScript.ATfrag == 4 ) {
                        if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") == false &&
                            GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") == false ) {//貴背負い中
                            // The controller is switched off so the guard reaction does not move
                            // the character. guardModosu1 or guardModosuMato turn it back on.
                            controller.enabled = false;
                            guardOK();
                            return;
                        }
                        damageProcess();
                    }else {
                        if ( player0.GetButton("Attack") ) {
                            damageProcess();
                        }
                    }

                }else {
                    // Any contact without pulling back deals damage, and damageProcess applies its
                    // own gates.
                    damageProcess();
                }

            break;
            }
        }
    }

    /// <summary>
    /// Runs a stair sequence. It snaps the player onto the named helper object, parents the player
    /// to it and plays its Animation so the player follows the animated path. It only starts from
    /// ATfrag 0.
    /// </summary>
    void kaidanMoveing(int EVfragNom, string DorU, string tempName, float antenTime, float endTime ,string GoScene) {
        if( PCmotionScript.ATfrag != 0 ) {
            return;
        }

        controller.enabled = false;

        // Going fully black at once also blocks damage, since damageProcess rejects any non-zero
        // fade alpha.
        fadePanel.color = new Color(0f, 0f, 0f, 1f);

        GlobalSetScript.EVcamfrag = EVfragNom;

        GameObject up_temper = GameObject.Find(tempName);

        transform.position = up_temper.transform.position;
        transform.eulerAngles = up_temper.transform.eulerAngles;
        // The player stays parented to the helper, so its animation moves the player until the
        // scene is reloaded.
        transform.parent = up_temper.transform;

        Animation animeTemper = up_temper.GetComponent<Animation>();
        animeTemper.Play();

        // When carrying, the player uses the carry stair trigger. With jocyu_Katsugi the carried
        // character's animator gets a matching trigger: jc in Scene_IN or mn in Scene_Dou. No
        // other scene, and no hashigo_Katsugi case, gets a second animator here.
        if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") ) {//貴背負い中
            animator.SetTrigger("goKatsugi_KD_" + DorU);

            if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") ) {
                sceneName = SceneManager.GetActiveScene().name;
                switch (sceneName) {
                    case "Scene_IN":
                        jc = GameObject.Find("jc");
                        animatorJC = jc.GetComponent<Animator>();
                        animatorJC.SetTrigger("go_jc_ktg_KD_" + DorU);
                    break;

                    case "Scene_Dou":
                        mn = GameObject.Find("mn");
                        animatorMN = mn.GetComponent<Animator>();
                        animatorMN.SetTrigger("go_mn_ktg_KD_" + DorU);
                    break;
                }
            }
            
        }else {

            animator.SetTrigger("goKaidan_" + DorU);            

        }

        // Timeline, for example col_hakokai1_d: at 0.1 s the walking SE and fade-in start, at 4.5
        // s the fade-out starts, at 5.0 s the SE stops and at 6.0 s Scene_Non loads.
        Invoke("KDstart", 0.1f);
        Invoke("KDanten", antenTime);
        // A GoScene other than the two listed schedules neither the SE stop nor the scene load, so
        // the sequence would end on the fade-out.
        switch (GoScene){
            case "Scene_IN":
                Invoke("KDotoKesu", endTime);
                Invoke("KDtoucyaku_IN", endTime +1f);
            break;

            case "Scene_Hnr":
                Invoke("KDotoKesu", endTime);
                Invoke("KDtoucyaku_Hnr", endTime +1f);
            break;
        }
        
    }

    void KDstart() {
        PCmotionScript.playSE_pc1("ON", SE_hakoWalk, 0.85f);
        FadeScript.gamenFadeStart("IN", "Black");
    }

    void KDanten() {
        FadeScript.gamenFadeStart("OUT", "Black");
        PCmotionScript.SEpc1_fadeOUT(0.015f);
    }

    void KDotoKesu() {
        PCmotionScript.playSE_pc1("Stop", SE_hakoWalk, 0.85f);
    }

    /// <summary>
    /// Both arrival methods load Scene_Non in the same way. The stairs differ only in the EVcamfrag
    /// number set earlier.
    /// </summary>
    void KDtoucyaku_IN() {
        SceneManager.LoadScene("Scene_Non");
    }

    void KDtoucyaku_Hnr() {
        SceneManager.LoadScene("Scene_Non");
    }

    /// <summary>
    /// Performs a successful guard. It sets ATfrag to 3, flashes the green bar, raises parameter 1
    /// and tints the body green for 0.1 s. It also spawns the guard particle and schedules the
    /// return to normal control.
    /// </summary>
    void guardOK() {
        PCmotionScript.rendaBoushiModosu();

        CheckONScript.otherKesu_sashizu9();

        PCmotionScript.ATfrag = 3;

        PCmotionScript.playSE_pc2("OFF", SE_guard,0.8f);

        // The bar flash is undone by emissiveRev 0.1 s later, along with the body tint.
        barGRNrend.sharedMaterial.SetColor("_EmissionColor", new Color(1f, 1.0f, 1f));

        Grnscl = bar_green.transform.localScale;
        bar_green.transform.localScale = new Vector3(Grnscl.x, Grnscl.y, 1.2f);

        // Parameter index 1 goes up by 13 on a guard, whereas damage passes negative amounts for
        // index 0.
        ParamScript.paraMove(1, 13, "bar_green");

        for(int i = 0; i <= 6; i++) {
            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
            ModelRender.sharedMaterial.SetColor("_Color", new Color(0.75f, 1f, 0.75f, 1f));
            if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.8f, 1f, 0.8f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.7f, 0.9f, 0.7f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.5f, 0.7f, 0.5f, 1.0f));
                ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.7f);
            }
        }
        Invoke("emissiveRev", 0.1f);

        var GuardPT = Instantiate(PT_guardPC_prfb) as GameObject;
        GuardPT.name = PT_guardPC_prfb.name;
        GuardPT.transform.position = transform.position;
        GuardPT.transform.eulerAngles = transform.eulerAngles;
        // The guard particle is placed 1.3 units up and 0.1 forward in the player's local space.
        GuardPT.transform.Translate(0.0f, 1.3f, 0.1f, Space.Self);

        animator.SetTrigger("mamotta");

        // Guarding enemyGB or enemyGBbody still lets damage through: damageProcess runs 0.333 s
        // later, reading whatever SetPropatyScript holds at that moment.
        if (SetPropatyScript.category == "enemyGB" || SetPropatyScript.category == "enemyGBbody") {
            Invoke("damageProcess", 0.333f);
        }
        // Normal guards recover in two steps, control at 0.666 s and the idle state at 0.966 s.
        // Guarding mato_4 recovers in one step at 1.2 s.
        if( SetPropatyScript.namae != "mato_4" ) {
            Invoke("guardModosu1", 0.666f);
            Invoke("guardModosu2", 0.966f);
        }else {
            Invoke("guardModosuMato", 1.2f);
        }
    }

    void guardModosu1() {
        // Each recovery step skips itself once parameter 0 is zero or below, so a dead player is
        // never given control back.
        if( GlobalSetScript.paramList[0] <= 0) {
            return;
        }

        controller.enabled = true;
        PCmotionScript.ATfrag = 4;
    }
    void guardModosu2() {
        if( GlobalSetScript.paramList[0] <= 0) {
            return;
        }
        // Only a state still at 4 is reset, so a state set by another action during the 0.3 s gap
        // is kept.
        if( PCmotionScript.ATfrag == 4 ) {
            PCmotionScript.ATfrag = 0;
        }
    }

    void guardModosuMato() {
        if( GlobalSetScript.paramList[0] <= 0) {
            return;
        }
        controller.enabled = true;
        PCmotionScript.ATfrag = 0;
    }

    /// <summary>
    /// Applies one hit, provided no scenario message is running. It returns without any effect when
    /// the player is dead or in K-death mode, on the ladder (hashigo_Up), while the screen is
    /// faded, or while PCmove's bokoName is doman or seman. It also returns while damage is locked.
    /// </summary>
    void damageProcess() {
        if( MessageScript.scenarios.Count >= 1 ) {
            return;
        }

        if( GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8 ) {
            return;
        }

        if ( GlobalSetScript.joutaiList.Contains("hashigo_Up") ) {
            return;
        }

        if ( fadePanel.color.a != 0 ) {
            return;
        }

        if( PCmoveScript.bokoName == "doman" || PCmoveScript.bokoName == "seman" ) {
            return;
        }

        if( damagefrag ) {
            return;
        }

        // Locks events, damage and actions together; EVfragRev and damagefragRev release them
        // later.
        GlobalSetScript.EVcamfrag = 1;
        damagefrag = true;
        PCmotionScript.ATfrag = 7;

        PCmotionScript.rendaBoushiModosu();

        // Damage amounts: enemy colat_skshot takes 26, other enemy contacts take 13, or 10 with
        // shisyou_PC. Both GB categories take 26, or 10 with shisyou_PC. For example, a plain
        // enemy hit without shisyou_PC passes -13 to parameter 0.
        if( SetPropatyScript.category == "enemy" ) {
            if( enModel.transform.name == "colat_skshot" ) {
                ParamScript.paraMove(0, -26, "bar_red");
            }else {
                if ( GlobalSetScript.joutaiList.Contains("shisyou_PC") ) {
                    ParamScript.paraMove(0,-10, "bar_red");
                }else {
                    ParamScript.paraMove(0,-13, "bar_red");
                }
            }
        }

        if( SetPropatyScript.category == "enemyGB" || SetPropatyScript.category == "enemyGBbody") {
            if ( GlobalSetScript.joutaiList.Contains("shisyou_PC") ) {
                ParamScript.paraMove(0,-10, "bar_red");
            }else {
               ParamScript.paraMove(0,-26, "bar_red");
            }
        }

        // Red tint for 0.1 s, undone by emissiveRev.
        for(int i = 0; i <= 6; i++) {
            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
            ModelRender.sharedMaterial.SetColor("_Color", new Color(1f, 0.75f, 0.75f, 1f));
            if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(1f, 0.7f, 0.7f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.9f, 0.6f, 0.6f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.8f, 0.4f, 0.4f, 1.0f));
                ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.7f);
            }
        }
        Invoke("emissiveRev", 0.1f);

        var hitPT = Instantiate(PT_hitPC_prfb) as GameObject;
        hitPT.name = PT_hitPC_prfb.name;
        hitPT.transform.position = CollHitPos;

        // Parks the mirror effect at (0, 100, 0) and detaches it, unless it is already parked
        // there.
        if (ef_kagami.transform.position != new Vector3(0, 100, 0) ) {
            ef_kagami.transform.parent = null;
            ef_kagami.transform.position = new Vector3(0, 100, 0);
        }

        // Reads paramList[0] right after the paraMove calls, so the check depends on that value
        // already reflecting this hit. The tint and particle above still play on the killing hit.
        if( GlobalSetScript.paramList[0] <= 0 ) {
            deadProcess();
            return;
        }

        if ( GlobalSetScript.joutaiList.Contains("shisyou_PC") ) {
            PCmotionScript.playSE_pc2("NoLayer", SE_si_damage, 0.8f);
        }else {
            PCmotionScript.playSE_pc2("NoLayer", SE_damage, 0.8f);
        }

        // While carrying, the carry damage trigger is used, plus the matching trigger on the
        // carried character (jc, mn or hsgSkin).
        if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") ) {//貴背負い中
            animator.SetTrigger("goKatsugi_damage");

            if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") ) {
                sceneName = SceneManager.GetActiveScene().name;
                switch (sceneName) {
                    case "Scene_IN":
                        jc = GameObject.Find("jc");
                        animatorJC = jc.GetComponent<Animator>();
                        animatorJC.SetTrigger("go_jc_ktg_damage");
                    break;

                    case "Scene_Dou":
                        mn = GameObject.Find("mn");
                        animatorMN = mn.GetComponent<Animator>();
                        animatorMN.SetTrigger("go_mn_ktg_damage");
                    break;
                }
            }

            if( GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") ) {
                hsgSkin = GameObject.Find("hsgSkin");
                animatorHSG = hsgSkin.GetComponent<Animator>();
                animatorHSG.SetTrigger("go_hsg_ktg_damage");
            }
            
        }else {
            animator.SetTrigger("kuratta");
        }

        // Control returns at 1.13 s, but the damage lock holds until 2 s, giving about 0.87 s of
        // movement without taking new hits.
        Invoke("EVfragRev", 1.130f);//カメラアニメとの兼ね合い
        Invoke("damagefragRev", 2f);
    }

    /// <summary>
    /// Restores the scene's base body tint and the green bar after a guard or damage flash. Unlike
    /// Start, Scene_Hnr always gets the 0.51 grey here, whatever HnrAkari is.
    /// </summary>
    void emissiveRev() {
        switch (sceneName) {
        case "Scene_Mori"://Touritsukeforest
        case "Scene"://Heningaka
        case "Scene_Dou"://Arumaji
            for(int i = 0; i <= 6; i++) {//touritsuke or Dou
                GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                ModelRender.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));//fix
                if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                    ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
                    ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                }
            }
        break;
        case "Scene_IN":
        case "Scene_Hnr":
            for(int i = 0; i <= 6; i++) {
                GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
                Renderer ModelRender = ModelParts.GetComponent<Renderer>();
                ModelRender.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));//fix
                if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                    ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                    ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));
                    ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
                }
            }
        break;
        }
        
        // Returns the bar's emission to 0.6 grey and its z-scale to 1, undoing guardOK's flash.
        barGRNrend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        Grnscl = bar_green.transform.localScale;
        bar_green.transform.localScale = new Vector3(Grnscl.x, Grnscl.y, 1);
    }

    /// <summary>
    /// Releases the damage lock on events 1.13 s after a hit. A dead player is left locked.
    /// </summary>
    void EVfragRev() {
        if( GlobalSetScript.paramList[0] <= 0 ) {
            return;
        }

        PCmotionScript.ATfrag = 0;

        // In K-death mode EVcamfrag must stay 1000, so the method stops after resetting ATfrag.
        if( GlobalSetScript.EVcamfrag == 1000 ) {
            return;
        }

        if ( GlobalSetScript.joutaiList.Contains("NDC_Out") == false ) {
            GlobalSetScript.joutaiList.Add("NDC_Out");
        }

        // Shows the damage manual only on the first hit after the tutorial, when nothing is
        // carried and no other panel is showing. The DamageManual_Fix flag prevents a repeat. In
        // that case EVcamfrag stays 1 and the method returns early.
        if ( GlobalSetScript.joutaiList.Contains("DamageManual_Fix") == false &&
            GlobalSetScript.joutaiList.Contains("Tutorial_Fix")==true &&
            GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") == false &&
            GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") == false &&
            otherPanel.texture == null ) {

            GlobalSetScript.joutaiList.Add("DamageManual_Fix");
            Vector2 pos = new Vector2(-402.5f,205); Vector2 siz = new Vector2(560,350);
            // LangN 0–3 all show the same image. Any other value shows nothing, though the flag
            // has already been added.
            switch (GlobalSetScript.LangN) {
                case 0:
                case 1:
                case 2:
                case 3:CheckONScript.otherhyouji("manual_damage", pos, siz);break;
            }

            animator.SetInteger("nowKey", 0);
            return;
        }

        GlobalSetScript.EVcamfrag = 0;
    }

    void damagefragRev() {
        if( GlobalSetScript.paramList[0] <= 0 ) {
            return;
        }
        // Unlocks damage 2 s after the hit, unless the player is dead.
        damagefrag = false;
    }

    /// <summary>
    /// Death from a normal hit. ATfrag 8 stops every trigger handler and further damage, and the
    /// game-over sequence starts 3.199 s later.
    /// </summary>
    void deadProcess() {
        GlobalSetScript.EVcamfrag = 1;
        PCmotionScript.ATfrag = 8;

        if ( GlobalSetScript.joutaiList.Contains("shisyou_PC") ) {
            PCmotionScript.playSE_pc2("OFF", SE_si_dead, 0.8f);
        }else {
            PCmotionScript.playSE_pc2("OFF", SE_dead, 0.8f);
        }

        Event_SE1.SendMessage("EventSEfadeOUT", 0.04f);
        Event_SE2.SendMessage("EventSEfadeOUT", 0.04f);
        
        if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") ) {//貴背負い中
            animator.SetTrigger("goKatsugi_Dead");

            if( GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") ) {
                sceneName = SceneManager.GetActiveScene().name;
                switch (sceneName) {
                    case "Scene_IN":
                        jc = GameObject.Find("jc");
                        animatorJC = jc.GetComponent<Animator>();
                        animatorJC.SetTrigger("go_jc_ktg_Dead");
                    break;

                    case "Scene_Dou":
                        mn = GameObject.Find("mn");
                        animatorMN = mn.GetComponent<Animator>();
                        animatorMN.SetTrigger("go_mn_ktg_Dead");
                    break;
                }
            }

            if( GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") ) {
                hsgSkin = GameObject.Find("hsgSkin");
                animatorHSG = hsgSkin.GetComponent<Animator>();
                animatorHSG.SetTrigger("go_hsg_ktg_Dead");
            }
            
        }else {
            animator.SetTrigger("goDead");
        }

        Invoke("gameover", 3.199f);
    }

    /// <summary>
    /// K-death, a separate death path. It sets EVcamfrag to 1000, which every guard in this
    /// component checks. It parks the active effects through SendMessage on this object, loads and
    /// plays a camera clip and detaches the ke object. It then reaches the game-over coroutine
    /// after 3 s.
    /// </summary>
    public void KdeadProcess() {
        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 8;

        ef_bomb = GameObject.Find("ef_bomb");
        if ( ef_bomb.transform.position != new Vector3(0, 100, 0) ) {
            SendMessage("efMTModosu");
        }

        ef_kagami = GameObject.Find("ef_kagami");
        if (ef_kagami.transform.position != new Vector3(0, 100, 0) ) {
            SendMessage("efKGModosu");
        }

        // The fade panel is made white and fully transparent.
        fadePanel.color = new Color(1f, 1f, 1f, 0f);
        CheckONScript.otherKesu();
        eventSE1Script.SendMessage("EventSEfadeOUT", 0.05f);

        camTempLegacy = GameObject.Find("camTempLegacy");
        animCam = camTempLegacy.GetComponent<Animation>();
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
        // The clip is loaded from Resources and added to the legacy Animation under its own name,
        // so it can be played by name below.
        camClip1 = Resources.Load("Others/camTemp_Kdead") as AnimationClip;
        animCam.AddClip(camClip1, camClip1.name);


        // Drops the kaeru_ON flag. The ke object is then found by its full child path, detached
        // from the player and placed at a fixed position and angle.
        GlobalSetScript.joutaiList.Remove("kaeru_ON");
        GameObject ke = transform.Find("woman/koshi/hara/mune/kata_L/ke").gameObject;
        ke.transform.parent = null;
        ke.transform.position = new Vector3(0, -0.35856f, 0);
        ke.transform.eulerAngles = new Vector3(0, -90, 0);

        GameObject keSkin = ke.gameObject.transform.GetChild(1).gameObject;
        Renderer keSkinRend = keSkin.GetComponent<Renderer>();
        // Renderer.materials gives per-renderer material instances, so the texture swap affects
        // only this object's first material and not the shared asset.
        keSkinRend.materials[0].SetTexture("_MainTex", KdeadTex);
        if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
            keSkinRend.materials[0].SetTexture("_BaseMap", KdeadTex);
            keSkinRend.materials[0].SetTexture("_1st_ShadeMap", KdeadTex);
            keSkinRend.materials[0].SetTexture("_2nd_ShadeMap", KdeadTex);
        }

        // The player is placed at the origin facing -90, matching the fixed spot the ke object was
        // moved to.
        transform.position = new Vector3(0, 0, 0);
        transform.eulerAngles = new Vector3(0, -90, 0);

        for(int i = 0; i <= 6; i++) {
            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
            ModelRender.enabled = true;
        }

        animator.SetTrigger("goKdead");

        Animator animatorKE = ke.GetComponent<Animator>();
        animatorKE.SetTrigger("go_ke_Kdead");

        animCam.Play(camClip1.name);
        EVcam01.fieldOfView = 35f;

        eventSE2Script.playSE_EV ("OFF", "SE_chijimuB", 0.59f);
        PCmotionScript.playSE_pc2("OFF", SE_sakebi, 0.59f);

        // Go_gameover goes straight to the coroutine and skips gameover(), so
        // Obj_kouka.buttonModoshi is not called on this path.
        Invoke("Go_gameover", 3.0f);
    }

    /// <summary>
    /// Spawns the K-death smoke at the origin through EFkemuri, with a 3 s delay.
    /// </summary>
    public void Kdead_kemuri() {
        string kemuriName = "kemuri_Kdead";
        Vector3 position = new Vector3(0f, 0f, 0f);
        float delay = 3f;
        EFkemuriScript.cloneKemuri(kemuriName, position, delay);
    }

    void Go_gameover() {
        StartCoroutine("CorGameOver");
    }



    public void HdeadProcess() {
        // Returns at once if ATfrag is already 8, so this death sequence runs at most once.
        if( PCmotionScript.ATfrag == 8 ) {
            return;
        }

        GlobalSetScript.EVcamfrag = 1;
        PCmotionScript.ATfrag = 8;

        ef_bomb = GameObject.Find("ef_bomb");
        if (ef_bomb.transform.position != new Vector3(0, 100, 0) ) {
            SendMessage("efMTModosu");
        }

        ef_kagami = GameObject.Find("ef_kagami");
        if (ef_kagami.transform.position != new Vector3(0, 100, 0) ) {
            SendMessage("efKGModosu");
        }

        GameObject hikareDead_rotMemo = GameObject.Find("hikareDead_rotM");
        transform.eulerAngles = hikareDead_rotMemo.transform.eulerAngles;
        // Copies the facing of the hikareDead_rotM marker, then pitches the player 90 degrees
        // about its own X axis.
        transform.Rotate(90, 0.0f, 0.0f, Space.Self);

        animator.SetTrigger("gohikareDead");
        eventSE2Script.playSE_EV("OFF", "SE_taore", 0.79f);
        PCmotionScript.playSE_pc2("OFF", SE_sakebi, 0.79f);
        // Drains parameter 0 by 100 for this death; the game-over sequence starts after 2 s.
        ParamScript.paraMove(0, -100, "bar_red");

        Invoke("gameover", 2.0f);
    }

    /// <summary>
    /// Public entry to the game-over screen. It sets the locks again so a direct call from
    /// elsewhere also freezes the player.
    /// </summary>
    public void gameover() {
        Obj_koukaScript.buttonModoshi();

        GlobalSetScript.EVcamfrag = 1;
        PCmotionScript.ATfrag = 8;

        StartCoroutine("CorGameOver");
    }

    /// <summary>
    /// Fades the music and screen out, waits 1 s, then stops the event SE and builds the game-over
    /// screen before fading back in.
    /// </summary>
    IEnumerator CorGameOver() {
        BGM_Looper.SendMessage("BGMfadeOUT", 0.040f);
        FadeScript.gamenFadeStart_L("OUT", "Black");
        yield return new WaitForSeconds(1f);

        Event_SE1.SendMessage ("EventSEstop");
        Event_SE2.SendMessage ("EventSEstop");

        // EVcamfrag 200 is the game-over screen state.
        GlobalSetScript.EVcamfrag = 200;
        // Sprite choice: JimaeFrag false uses the base set. JimaeFrag true uses the OR set without
        // soutaiIDOU and the MD set with it. LangN 0–3 picks the language, and any other value
        // keeps the panel's current sprite.
        if( GlobalSetScript.JimaeFrag == false ) {
            switch (GlobalSetScript.LangN) {
                case 0:GameOverPanel.sprite = GameOver_Tex;break;
                case 1:GameOverPanel.sprite = GameOver_E_Tex;break;
                case 2:GameOverPanel.sprite = GameOver_H_Tex;break;
                case 3:GameOverPanel.sprite = GameOver_C_Tex;break;
            }
        }else {
            if ( GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false ) {
                switch (GlobalSetScript.LangN) {
                    case 0:GameOverPanel.sprite = GameOver_OR_Tex;break;
                    case 1:GameOverPanel.sprite = GameOver_OR_E_Tex;break;
                    case 2:GameOverPanel.sprite = GameOver_OR_H_Tex;break;
                    case 3:GameOverPanel.sprite = GameOver_OR_C_Tex;break;
                }
            }else {
                switch (GlobalSetScript.LangN) {
                    case 0:GameOverPanel.sprite = GameOver_MD_Tex;break;
                    case 1:GameOverPanel.sprite = GameOver_MD_E_Tex;break;
                    case 2:GameOverPanel.sprite = GameOver_MD_H_Tex;break;
                    case 3:GameOverPanel.sprite = GameOver_MD_C_Tex;break;
                }
            }
        }
        GameOverPanel.enabled = true;
        CheckONScript.nafudaKesu();
        CheckONScript.otherKesu();
        Btn_Back.enabled = true;

        GameObject GUI = GameObject.Find("GUI");
        // Activates the cursor by its child index, 74, under GUI, so reordering GUI's children
        // changes which object appears.
        GUI.gameObject.transform.GetChild(74).gameObject.SetActive(true);//74GOPcursol

        FadeScript.gamenFadeStart_L("IN", "Black");

        BGMplayScript.BGMintro("BGM_tsuioku", "nashi",0 ,0.23f);
    }

    /// <summary>
    /// Same screen setup as CorGameOver without the fade-out or the 1 s wait, for callers that
    /// handle the transition themselves.
    /// </summary>
    public void gameover2() {
        Event_SE1.SendMessage ("EventSEstop");
        Event_SE2.SendMessage ("EventSEstop");

        GlobalSetScript.EVcamfrag = 200;
        if( GlobalSetScript.JimaeFrag == false ) {
            switch (GlobalSetScript.LangN) {
                case 0:GameOverPanel.sprite = GameOver_Tex;break;
                case 1:GameOverPanel.sprite = GameOver_E_Tex;break;
                case 2:GameOverPanel.sprite = GameOver_H_Tex;break;
                case 3:GameOverPanel.sprite = GameOver_C_Tex;break;
            }
        }else {
            if ( GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false ) {
                switch (GlobalSetScript.LangN) {
                    case 0:GameOverPanel.sprite = GameOver_OR_Tex;break;
                    case 1:GameOverPanel.sprite = GameOver_OR_E_Tex;break;
                    case 2:GameOverPanel.sprite = GameOver_OR_H_Tex;break;
                    case 3:GameOverPanel.sprite = GameOver_OR_C_Tex;break;
                }
            }else {
                switch (GlobalSetScript.LangN) {
                    case 0:GameOverPanel.sprite = GameOver_MD_Tex;break;
                    case 1:GameOverPanel.sprite = GameOver_MD_E_Tex;break;
                    case 2:GameOverPanel.sprite = GameOver_MD_H_Tex;break;
                    case 3:GameOverPanel.sprite = GameOver_MD_C_Tex;break;
                }
            }
        }
        GameOverPanel.enabled = true;
        CheckONScript.nafudaKesu();
        CheckONScript.otherKesu();
        Btn_Back.enabled = true;

        GameObject GUI = GameObject.Find("GUI");
        GUI.gameObject.transform.GetChild(74).gameObject.SetActive(true);//74GOPcursol

        FadeScript.gamenFadeStart_L("IN", "Black");

        BGMplayScript.BGMintro("BGM_tsuioku", "nashi",0 ,0.23f);
    }

    /// <summary>
    /// Writes the default 0.59 grey back into the shared materials, since the tint changes made
    /// here outlive this object. The same values are used whatever the scene.
    /// </summary>
    void OnDestroy() {
        for(int i = 0; i <= 6; i++) {
            GameObject ModelParts = gameObject.transform.GetChild(i).gameObject;
            Renderer ModelRender = ModelParts.GetComponent<Renderer>();
            ModelRender.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));//fix
            if( GlobalSetScript.joutaiList.Contains("soutaiIDOU") ) {
                ModelRender.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                ModelRender.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
                ModelRender.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            }
        }
    }



    /// <summary>
    /// Ends the run with the atoKoujyou screen instead of game over, taking the same locks first.
    /// </summary>
    void TaikenEND() {
        GlobalSetScript.EVcamfrag = 1;
        PCmotionScript.ATfrag = 8;

        StartCoroutine("CorTaikenEND");
    }

    IEnumerator CorTaikenEND() {
        BGM_Looper.SendMessage("BGMfadeOUT", 0.040f);
        FadeScript.gamenFadeStart_L("OUT", "Black");
        yield return new WaitForSeconds(1f);

        Event_SE1.SendMessage ("EventSEstop");
        Event_SE2.SendMessage ("EventSEstop");

        GlobalSetScript.EVcamfrag = 200;
        GameOverPanel.enabled = true;
        // LangN 2 and 3 share the _H image. The sprite is loaded from Resources on each call
        // instead of being a serialized field.
        switch (GlobalSetScript.LangN) {
            case 0:atoKoujyou = Resources.Load<Sprite>("2D/atoKoujyou");break;
            case 1:atoKoujyou = Resources.Load<Sprite>("2D/atoKoujyou_E");break;
            case 2:
            case 3:atoKoujyou = Resources.Load<Sprite>("2D/atoKoujyou_H");break;
        }
        Image GOPImage = GameObject.Find("GameOverPanel").GetComponent<Image>();
        GOPImage.sprite = atoKoujyou;
        Btn_Back.enabled = true;

        GameObject GUI = GameObject.Find("GUI");
        GUI.gameObject.transform.GetChild(74).gameObject.SetActive(true);//74GOPcursol

        FadeScript.gamenFadeStart_L("IN", "Black");
    }
}
