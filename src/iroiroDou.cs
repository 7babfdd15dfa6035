/*
 * Builds and runs one scene area from saved progress, then keeps it animated every frame. Start
 * looks up and caches scene objects and picks which camera-swap component runs for the active
 * scene. It then reads the string flags in GlobalSetScript.joutaiList to move, show, hide or
 * instantiate objects, chooses the opening BGM from EVcamfrag and resets that field to 0. Update
 * moves seven point lights to anchors chosen by PCmoveScript.bokoName and the PC position, scrolls
 * texture offsets, turns the kuruma and haguruma objects once their flags are set, and switches
 * the MeshColliders in dokasuMono on the CheckObject button. Hits on the hougyoku arrive through
 * gyokuColData, which records a flag, recolours the hougyoku and, once six are lit, hands off to
 * camTempLegacy through delayed SendMessage calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Rewired;

/// <summary>
/// Every cached reference below is filled in Start, so Update, the public methods and the Invoke
/// targets all rely on Start having run first.
/// </summary>
public class iroiroDou : MonoBehaviour {
    /// <summary>
    /// Both cameras are found by name in Start; when the scene was Scene_Dou, OnDestroy turns their
    /// CamSwapDou components back off.
    /// </summary>
    private GameObject cam_Main, cam_syukan;
    /// <summary>
    /// Recorded once in Start and read again in OnDestroy, so the teardown matches the scene this
    /// object started in.
    /// </summary>
    private string sceneName;

    /// <summary>
    /// Set in the Inspector and extended by ykkbDou_Load with camkabe_fusagi. Update reads
    /// GetComponent&lt;MeshCollider&gt;() on each entry with no null check, so every element needs
    /// a MeshCollider.
    /// </summary>
    public List<GameObject> dokasuMono;

    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;
    private Fade FadeScript;

    private GameObject CursorUI;
    private GameObject PC;
    private PCmove PCmoveScript;
    private PCmotion PCmotionScript;

    /// <summary>
    /// Copied from PCmoveScript at the top of each Update; iwatoAfter_judge reads this copy, so it
    /// holds the value from the most recent frame.
    /// </summary>
    private string bokoName;

    /// <summary>
    /// Update treats an empty text here, together with Btn_Close sitting below local y -360, as the
    /// condition for turning kuruma3-5 and the belts.
    /// </summary>
    private Text messageText;
    private Image Btn_Close;

    private GameObject yashiro;
    private GameObject iwatobira;

    private GameObject suisya;
    private Animation suisyaAnim;
    private AudioSource suisyaAudio;
    private GameObject PT_Sabuta;

    private GameObject rift_oriba;
    private GameObject Rift_temp1, Rift_temp2;
    private Animator Rift_temp1Anim, Rift_temp2Anim;

    /// <summary>
    /// These and the materials below are taken through Renderer.material or materials[], which give
    /// per-renderer instances, so the offsets Update writes only change those objects.
    /// </summary>
    private Material takidou_FMat, takidou_BMat;

    private Material tubokawa1Mat0, tubokawa1Mat1, tubokawa2Mat;

    private Material kawaTamari1Mat, kawaTamari2Mat;
    private Material belto1Mat, belto2Mat, belto3Mat;

    private GameObject kuruma1;
    private GameObject kuruma3;
    private GameObject kuruma4;
    private GameObject kuruma5;

    /// <summary>
    /// Its world position is where PointL7 is placed while EVcamfrag equals 1000.
    /// </summary>
    private GameObject EVcam01;
    private GameObject PointL1, PointL2, PointL3, PointL4, PointL5, PointL6, PointL7;
    private Light PointL7Light;
    /// <summary>
    /// Fixed anchor positions for the seven lights, filled in Start and picked per floor in Update.
    /// Entries marked pt_hono use the same coordinates as the PT_hono instances in setPtFire; pos03
    /// matches PT_hono1, for example.
    /// </summary>
    Vector3 pos01, pos02, pos03, pos04, pos05, pos06, pos07, pos08, pos09, pos10;
    Vector3 pos11, pos12, pos13, pos14, pos15, pos16, pos17, pos18, pos19, pos21;
    Vector3 pos22, pos23, pos24, pos25, pos26, pos27, pos28, pos29, pos30;
    Vector3 pos31, pos32, pos33, pos34, pos35, pos36, pos37, pos38, pos39, pos40, pos41, pos42, pos43, pos44, pos45, pos46, pos47, pos48, pos49, pos50;
    Vector3 pos51, pos52, pos53, pos54, pos55, pos56;

    /// <summary>
    /// setPtFire instantiates this prefab ten times into the fields below.
    /// </summary>
    public GameObject PT_hono_prfb;
    private GameObject PT_hono1;
    private GameObject PT_hono2;
    private GameObject PT_hono3;
    private GameObject PT_hono4;
    private GameObject PT_hono5;
    private GameObject PT_hono6;
    private GameObject PT_hono7;
    private GameObject PT_hono8;
    private GameObject PT_hono9;
    private GameObject PT_hono10;

    /// <summary>
    /// Filled in hougyokuColorDef; setGyokuOK finds its hougyoku again by name rather than using
    /// these fields.
    /// </summary>
    private Renderer hougyoku1Rend, hougyoku2Rend, hougyoku3Rend, hougyoku4Rend, hougyoku5Rend, hougyoku6Rend;

    /// <summary>
    /// Changed only through camChangeSet, which accepts 0, 1, 2, 7 and 8; any other argument leaves
    /// the value unchanged.
    /// </summary>
    public int camChangeSetFrag;
    /// <summary>
    /// Starts at 200 in Start and is then overwritten by whatever mzHPcheck receives.
    /// </summary>
    public int mzHP;

    /// <summary>
    /// Numbers 1 to 6 of the lit hougyoku, in the order setGyokuOK appended them. The Count
    /// reaching 6 triggers the iwatobira handling, and gyokuColData and iwatoAfter_judge inspect
    /// the last entry or index 5.
    /// </summary>
    public List<int> gyokuOKList;

    /// <summary>
    /// moroSet_Dou keeps exactly one of these two pairs active, chosen by the Clear_Boss3 flag.
    /// </summary>
    private GameObject fusagiishi, fusagiita;
    private GameObject kuzureishi, kuzureita;

    /// <summary>
    /// Assigned only when nawa_Downed is absent, in ykkbDou_Load, which then deactivates it.
    /// </summary>
    private GameObject nawabashigo;

    public GameObject kabe_sanemae_prfb;
    public GameObject kabe_iwatomae_prfb;
    public GameObject camkabe_iwato_prfb;

    public GameObject kabe_BGMfade_prfb;
    public GameObject kabe_LastBossIN_a_prfb;
    public GameObject kabe_LastBossIN_b_prfb;
    public GameObject kabe_LastBossIN_c_prfb;
    public GameObject kabe_fusagimae_prfb;
    public GameObject camkabe_fusagi_prfb;

    public GameObject kabe_tatamibashigo_prfb;

    /// <summary>
    /// The instance is created in clone_haguruma; once sabuta_Opened is set, Update rotates
    /// haguruma and, when haguruma_Moved is also set, kuruma2.
    /// </summary>
    public GameObject haguruma_prfb;
    private GameObject haguruma;
    private GameObject kuruma2;

    public GameObject db_leverDou_prfb;
    public GameObject db_nawabashigo_prfb;

    public GameObject darani_model_prfb, darani_model_01_prfb, darani_model_02_prfb, darani_model_03_prfb, darani_model_04_prfb;
    public GameObject mokkan_model_00_prfb, mokkan_model_01_prfb, mokkan_model_02_prfb, mokkan_model_03_prfb, mokkan_model_04_prfb, mokkan_model_05_prfb;

    public GameObject db_hougyoku1_prfb;
    public GameObject db_hougyoku2_prfb;
    public GameObject db_hougyoku3_prfb;
    public GameObject db_hougyoku4_prfb;
    public GameObject db_hougyoku5_prfb;
    public GameObject db_hougyoku6_prfb;

    public GameObject PT_Gyoku_prfb;

    public GameObject PT_Sabuta2_prfb;
    public GameObject PT_Sizuku_prfb;
    public GameObject PT_Kawahane_prfb;

    public GameObject PT_hitEN_prfb;

    /// <summary>
    /// Used by gyokuColData to play SE_gyoku when a hit counts.
    /// </summary>
    GameObject Event_SE1;
    eventSE eventSE1Script;

    /// <summary>
    /// Moved onto target once in Start; the yashiro visibility check in Update measures its
    /// distance.
    /// </summary>
    GameObject camOya;
    GameObject target;
    /// <summary>
    /// Written by gyokuColData before each PT_hitEN spawn; a number outside 1-6 leaves the previous
    /// value in place.
    /// </summary>
    Vector3 thisPos;

    /// <summary>
    /// Rewired player 0, the source of every CheckObject button query in Update.
    /// </summary>
    Player player0;

    void Start(){
        // ReInput.players.GetPlayer(0) returns the first Rewired player; Update polls this object
        // every frame.
        player0 = ReInput.players.GetPlayer(0);

        cam_Main = GameObject.Find("cam_Main");
        cam_syukan = GameObject.Find("cam_syukan");
        sceneName = SceneManager.GetActiveScene().name;
        // Exactly one CamSwap component on cam_syukan stays enabled for each listed scene name,
        // and any other scene name leaves the components as they are. Scene_Dou also enables
        // cam_Main's CamSwapDou, which OnDestroy undoes.
        switch (sceneName) {
            case "Scene_Mori":
                cam_syukan.GetComponent<CamSwapMori>().enabled = true;
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
                cam_syukan.GetComponent<CamSwapIN>().enabled = false;
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
                break;
            case "Scene":
                cam_syukan.GetComponent<CamSwapMori>().enabled = false;
                cam_syukan.GetComponent<CamSwapOut>().enabled = true;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
                cam_syukan.GetComponent<CamSwapIN>().enabled = false;
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
                break;
            case "Scene_IN":
                cam_syukan.GetComponent<CamSwapMori>().enabled = false;
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
                cam_syukan.GetComponent<CamSwapIN>().enabled = true;
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
                break;
            case "Scene_Hnr":
                cam_syukan.GetComponent<CamSwapMori>().enabled = false;
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = true;
                cam_syukan.GetComponent<CamSwapIN>().enabled = false;
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
                break;
            case "Scene_Dou":
                cam_syukan.GetComponent<CamSwapMori>().enabled = false;
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
                cam_syukan.GetComponent<CamSwapIN>().enabled = false;
                cam_Main.GetComponent<CamSwapDou>().enabled = true;
                cam_syukan.GetComponent<CamSwapDou>().enabled = true;
                break;
        }

        // Global_Null carries GlobalSet and Fade. Most of the setup calls below read
        // GlobalSetScript.joutaiList, so these lookups must come first.
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        FadeScript = Global_Null.GetComponent<Fade>();

        //PC
        GameObject Canvas1 = GameObject.Find("Canvas1");
        // Transform.Find searches only direct children by name and, unlike GameObject.Find, also
        // returns inactive ones.
        CursorUI = Canvas1.transform.Find("CursorUI").gameObject;

        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();
        PCmotionScript = PC.GetComponent<PCmotion>();

        //message
        messageText = GameObject.Find("message").GetComponent<Text>();
        // Its RectTransform local y is checked in Update together with messageText.
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();

        yashiro = GameObject.Find("yashiro");
        iwatobira = GameObject.Find("iwatobira");

        suisya = GameObject.Find("suisya");
        // Both are only started in suisyaSetUp, once sabuta_Opened is set.
        suisyaAnim = suisya.GetComponent<Animation>();
        suisyaAudio = suisya.GetComponent<AudioSource>();
        PT_Sabuta = GameObject.Find("PT_Sabuta");

        // Their Animator speed is switched between 0 and 1 each frame in Update, and RiftSetUp
        // fires their move triggers.
        Rift_temp1 = GameObject.Find("Rift_temp1");
        Rift_temp2 = GameObject.Find("Rift_temp2");
        Rift_temp1Anim = Rift_temp1.GetComponent<Animator>();
        Rift_temp2Anim = Rift_temp2.GetComponent<Animator>();

        GameObject kawae = GameObject.Find("takidou_F");
        takidou_FMat = kawae.GetComponent<Renderer>().material;
        GameObject kawaa = GameObject.Find("takidou_B");
        takidou_BMat = kawaa.GetComponent<Renderer>().material;

        GameObject tubokawa1 = GameObject.Find("tubokawa1");
        // Renderer.materials returns instanced copies, so the two slots of tubokawa1 scroll at
        // different speeds independently.
        tubokawa1Mat0 = tubokawa1.GetComponent<Renderer>().materials[0];
        tubokawa1Mat1 = tubokawa1.GetComponent<Renderer>().materials[1];
        GameObject tubokawa2 = GameObject.Find("tubokawa2");
        tubokawa2Mat = tubokawa2.GetComponent<Renderer>().material;

        GameObject kawaTamari1 = GameObject.Find("kawaTamari1");
        kawaTamari1Mat = kawaTamari1.GetComponent<Renderer>().material;
        GameObject kawaTamari2 = GameObject.Find("kawaTamari2");
        kawaTamari2Mat = kawaTamari2.GetComponent<Renderer>().material;
        GameObject belto1 = GameObject.Find("belto1");
        belto1Mat = belto1.GetComponent<Renderer>().material;
        GameObject belto2 = GameObject.Find("belto2");
        belto2Mat = belto2.GetComponent<Renderer>().material;
        GameObject belto3 = GameObject.Find("belto3");
        belto3Mat = belto3.GetComponent<Renderer>().material;

        kuruma1 = GameObject.Find("kuruma1");
        kuruma3 = GameObject.Find("kuruma3");
        kuruma4 = GameObject.Find("kuruma4");
        kuruma5 = GameObject.Find("kuruma5");

        GameObject camTempLegacy = GameObject.Find("camTempLegacy");
        // Transform.Find is used because EVcam01 is a child of camTempLegacy and may be inactive.
        EVcam01 = camTempLegacy.transform.Find("EVcam01").gameObject;
        PointL1 = GameObject.Find("PointLight1");
        PointL2 = GameObject.Find("PointLight2");
        PointL3 = GameObject.Find("PointLight3");
        PointL4 = GameObject.Find("PointLight4");
        PointL5 = GameObject.Find("PointLight5");
        PointL6 = GameObject.Find("PointLight6");
        PointL7 = GameObject.Find("PointLight7");
        // Children 0 to 5 of PointLights get the warm tint and child 6 the near-white one. This
        // relies on PointLights having at least seven children in that order.
        GameObject PointLights = GameObject.Find("PointLights");
        for (int i = 0; i <= 5; i++) {
            PointLights.gameObject.transform.GetChild(i).gameObject.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f, 1f);
        }
        PointLights.gameObject.transform.GetChild(6).gameObject.GetComponent<Light>().color = new Color(0.98f, 0.98f, 0.98f, 1f);
        // Cached because Update writes this light's colour every frame.
        PointL7Light = PointL7.GetComponent<Light>();
        // The list skips pos20, and Update never refers to one; a new anchor needs both a field
        // and an assignment here.
        pos01 = new Vector3(7.045f, -1.897f, -17.343f);
        pos02 = new Vector3(7.088f, -1.856f, -21.165f);
        pos03 = new Vector3(0.8f, -5.86f, -28.24f);   //pt_hono
        pos04 = new Vector3(-1.238f, -5.002f, -15.995f);
        pos05 = new Vector3(6.231f, -8.755f, -4.645f);
        pos06 = new Vector3(5.842f, -9.567f, 2.997f);
        pos07 = new Vector3(12.779f, -10.494f, 1.001f);
        pos08 = new Vector3(17.289f, -11.824f, 8.472f);
        pos09 = new Vector3(25.82f, -12.661f, 0.284f);
        pos10 = new Vector3(21.411f, -13.067f, -7.58f);
        pos11 = new Vector3(31.382f, -13.562f, -12.998f);
        pos12 = new Vector3(32.7f, -13.97f, 0.63f);   //pt_hono
        pos13 = new Vector3(34.463f, -17.507f, -34.504f);
        pos14 = new Vector3(33.658f, -17.578f, -27.946f);
        pos15 = new Vector3(33.727f, -17.54f, -19.884f);
        pos16 = new Vector3(34.177f, -17.557f, 4.094f);
        pos17 = new Vector3(31.412f, -17.643f, 11.751f);
        pos18 = new Vector3(27.77f, -18.01f, 17.06f);   //pt_hono
        pos19 = new Vector3(25.95f, -17.562f, 30.783f);
        pos21 = new Vector3(49.44f, -17.94f, 20.4f);   //pt_hono
        pos22 = new Vector3(48.065f, -17.494f, 11.909f);
        pos23 = new Vector3(46.269f, -17.48f, 4.067f);
        pos24 = new Vector3(46.484f, -17.558f, -3.965f);
        pos25 = new Vector3(46.431f, -17.483f, -11.965f);
        pos26 = new Vector3(46.557f, -17.512f, -19.961f);
        pos27 = new Vector3(42.99f, -17.93f, -33.64f);    //pt_hono
        pos28 = new Vector3(48.235f, -17.067f, -34.514f);
        pos29 = new Vector3(52.234f, -16.555f, -26.195f);
        pos30 = new Vector3(61.557f, -15.547f, -27.506f);
        pos31 = new Vector3(57.19f, -14.83f, -21.23f);    //pt_hono
        pos32 = new Vector3(50.404f, -13.429f, -15.899f);
        pos33 = new Vector3(50.174f, -13.476f, -8.11f);
        pos34 = new Vector3(69.807f, -13.633f, -16.046f);
        pos35 = new Vector3(69.703f, -13.49f, -8.213f);
        pos36 = new Vector3(62.72f, -13.81f, -3.75f);     //pt_hono
        pos37 = new Vector3(58.517f, -10.478f, -0.86f);
        pos38 = new Vector3(57.585f, -10.57f, 5.585f);
        pos39 = new Vector3(48.88f, -9.99f, 11.78f);      //pt_hono
        pos40 = new Vector3(42.12f, -8.29f, 6.66f);
        pos41 = new Vector3(28.333f, -10.569f, 11.855f);
        pos42 = new Vector3(19.988f, -15.1f, 26.329f);
        pos43 = new Vector3(11.361f, -13.544f, 16.999f);
        pos44 = new Vector3(11.36f, -13.523f, 31.002f);
        pos45 = new Vector3(-0.75f, -13.97f, 26.4f);       //pt_hono
        pos46 = new Vector3(-0.75f, -13.97f, 21.63f);
        pos47 = new Vector3(4.52f, -14.723f, 7.33f);
        pos48 = new Vector3(-4.004f, -13.315f, 9.583f);
        pos49 = new Vector3(-11.378f, -11.81f, 6.929f);
        pos50 = new Vector3(-16.618f, -10.631f, 16.002f);
        pos51 = new Vector3(-24.345f, -8.799f, 19.955f);
        pos52 = new Vector3(-21.704f, -8.222f, 27.336f);
        pos53 = new Vector3(-24.965f, -6.223f, 35.315f);
        pos54 = new Vector3(-23.602f, -4.793f, 43.062f);
        pos55 = new Vector3(-31.751f, -3.213f, 43.729f);
        pos56 = new Vector3(-40.96f, 0.34f, 48.38f);

        // Runs whatever the progress flags are, so the ten PT_hono instances exist in every load.
        setPtFire();

        camChangeSetFrag = 0;
        mzHP = 200;

        // Must be created before cloneDB_hougyoku, whose setGyokuOK calls append to it.
        gyokuOKList = new List<int>();

        // A path like Scene_Dou/fusagiishi matches by hierarchy under the root object Scene_Dou.
        // These four fields must be set before moroSet_Dou reads them.
        fusagiishi = GameObject.Find("Scene_Dou/fusagiishi");
        fusagiita = GameObject.Find("Scene_Dou/fusagiita");
        kuzureishi = GameObject.Find("Scene_Dou/kuzureishi");
        kuzureita = GameObject.Find("Scene_Dou/kuzureita");

        moroSet_Dou();

        // Decides which kabe prefabs exist from the sane_Backed, iwato_Opened, Clear_Boss3,
        // Battle_Boss3 and nawa_Downed flags.
        ykkbDou_Load();

        // Resets all six hougyoku to grey emission before cloneDB_hougyoku paints the already-lit
        // ones green. Swapping the two calls would turn lit hougyoku grey again.
        hougyokuColorDef();

        // Must run before the first Update, which rotates haguruma and kuruma2 once the flags
        // allow.
        clone_haguruma();
        cloneDB_leverDou();
        cloneDB_nawabashigo();
        clone_kusuri();
        clone_mokkan();
        // When every gyokuOK1-6 flag is present, the sixth setGyokuOK call here reaches Count 6.
        // That places iwatobira at its open position, or starts iwatoHiraku during Start if
        // iwato_Opened is missing.
        cloneDB_hougyoku();

        // suisyaSetUp and RiftSetUp both do nothing visible unless their flags are present, apart
        // from RiftSetUp disabling the rift_oriba collider.
        suisyaSetUp();
        RiftSetUp();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();

        // SendMessage calls the method with this name on every component of Global_Null.
        Global_Null.SendMessage("blady_ONOFF");
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        // Snaps the camera parent onto the follow target so the first frame starts at the right
        // spot.
        camOya.transform.position = target.transform.position;

        GameObject BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplay BGM_IntroerScript = BGM_Introer.GetComponent<BGMplay>();

        // Always 0 here and passed unchanged to BGMintro.
        int chapter = 0;
        // EVcamfrag still holds the value left by the previous scene. 84-87 and 89 start no BGM
        // here, and 88 starts the requiem pair with 0f as the last argument. Any other value
        // checks sane_Backed: without it BGM_inori plays with 0.23f, with it the requiem pair
        // plays with 0.39f.
        switch (GlobalSetScript.EVcamfrag) {
            case 84:
            case 85:
            case 86:
            case 87:
            case 89:
                break;
            case 88:
                BGM_IntroerScript.BGMintro("BGM_Requiem1", "BGM_Requiem2", chapter, 0f);
                break;
            default:
                if (!GlobalSetScript.joutaiList.Contains("sane_Backed")) {
                    BGM_IntroerScript.BGMintro("BGM_inori", "BGM_inori", chapter, 0.23f);
                }
                else {
                    BGM_IntroerScript.BGMintro("BGM_Requiem1", "BGM_Requiem2", chapter, 0.39f);
                }
                break;
        }

        // Cleared after use so a stale value cannot trigger the EVcamfrag == 1000 paths in Update
        // or be read again on the next load.
        GlobalSetScript.EVcamfrag = 0;
    }

    /// <summary>
    /// Public and reads the cached fusagi and kuzure fields, so calling it again after Start
    /// re-applies the Clear_Boss3 swap from the current flags.
    /// </summary>
    public void moroSet_Dou(){
        // Only y is replaced, with -19.054, and sabuta keeps its x and z. The move happens on
        // every load while sabuta_Opened is present.
        if (GlobalSetScript.joutaiList.Contains("sabuta_Opened")) {
            GameObject sabuta = GameObject.Find("Scene_Dou/sabuta");
            Vector3 sabutaKen = sabuta.transform.position;
            sabuta.transform.position = new Vector3(sabutaKen.x, -19.054f, sabutaKen.z);
        }

        if (!GlobalSetScript.joutaiList.Contains("Clear_Boss3")) {
            fusagiishi.SetActive(true);
            fusagiita.SetActive(true);
            kuzureishi.SetActive(false);
            kuzureita.SetActive(false);
        }
        else {
            fusagiishi.SetActive(false);
            fusagiita.SetActive(false);
            kuzureishi.SetActive(true);
            kuzureita.SetActive(true);
        }
    }

    /// <summary>
    /// Renaming each instance to its prefab name removes the "(Clone)" suffix Instantiate adds, so
    /// name-based GameObject.Find calls elsewhere see the plain name.
    /// </summary>
    private void ykkbDou_Load(){
        if (!GlobalSetScript.joutaiList.Contains("sane_Backed")) {
            GameObject kabe_sanemae = (GameObject)Instantiate(kabe_sanemae_prfb);
            kabe_sanemae.name = kabe_sanemae_prfb.name;
        }

        // Without iwato_Opened, kabe_iwatomae and camkabe_iwato are spawned. With it,
        // kabe_fusagimae is spawned instead, and the boss set follows only while Boss3 is neither
        // cleared nor in battle.
        if (!GlobalSetScript.joutaiList.Contains("iwato_Opened")) {
            GameObject kabe_iwatomae = (GameObject)Instantiate(kabe_iwatomae_prfb);
            kabe_iwatomae.name = kabe_iwatomae_prfb.name;
            GameObject camkabe_iwato = (GameObject)Instantiate(camkabe_iwato_prfb);
            camkabe_iwato.name = camkabe_iwato_prfb.name;
        }
        else {
            GameObject kabe_fusagimae = (GameObject)Instantiate(kabe_fusagimae_prfb);
            kabe_fusagimae.name = kabe_fusagimae_prfb.name;

            if (!GlobalSetScript.joutaiList.Contains("Clear_Boss3") && !GlobalSetScript.joutaiList.Contains("Battle_Boss3")) {
                GameObject kabe_BGMfade = (GameObject)Instantiate(kabe_BGMfade_prfb);
                kabe_BGMfade.name = kabe_BGMfade_prfb.name;
                GameObject kabe_LastBossIN_a = (GameObject)Instantiate(kabe_LastBossIN_a_prfb);
                kabe_LastBossIN_a.name = kabe_LastBossIN_a_prfb.name;
                GameObject kabe_LastBossIN_b = (GameObject)Instantiate(kabe_LastBossIN_b_prfb);
                kabe_LastBossIN_b.name = kabe_LastBossIN_b_prfb.name;
                GameObject kabe_LastBossIN_c = (GameObject)Instantiate(kabe_LastBossIN_c_prfb);
                kabe_LastBossIN_c.name = kabe_LastBossIN_c_prfb.name;
                GameObject camkabe_fusagi = (GameObject)Instantiate(camkabe_fusagi_prfb);
                camkabe_fusagi.name = camkabe_fusagi_prfb.name;
                // Added so that Update's CheckObject handling also switches this instance's
                // MeshCollider; the prefab therefore needs one.
                dokasuMono.Add(camkabe_fusagi);
            }
        }

        // Without nawa_Downed, the scene's nawabashigo is hidden and kabe_tatamibashigo is
        // spawned. With it, tatamibashigo is destroyed; Destroy takes effect at the end of the
        // frame.
        if (!GlobalSetScript.joutaiList.Contains("nawa_Downed")) {
            nawabashigo = GameObject.Find("nawabashigo");
            nawabashigo.SetActive(false);
            GameObject kabe_tatamibashigo = (GameObject)Instantiate(kabe_tatamibashigo_prfb);
            kabe_tatamibashigo.name = kabe_tatamibashigo_prfb.name;
        }
        else {
            GameObject tatamibashigo = GameObject.Find("tatamibashigo");
            Destroy(tatamibashigo);
        }
    }

    /// <summary>
    /// Each frame, the floor name reported by PCmove picks which anchors the seven lights sit on. A
    /// name missing from the switch leaves the lights where the last matching case put them.
    /// </summary>
    void Update(){
        bokoName = PCmoveScript.bokoName;
        switch (bokoName) {
            case "Dou_yuka1": case "Dou_yuka2":
                PointL1.transform.position = pos01;
                PointL2.transform.position = pos02;
                PointL3.transform.position = pos03;
                PointL4.transform.position = pos04;
                PointL5.transform.position = pos05;
                PointL6.transform.position = pos06;
                PointL7.transform.position = pos07;
                break;
            case "Dou_yuka3":
                PointL1.transform.position = pos05;
                PointL2.transform.position = pos06;
                PointL3.transform.position = pos07;
                PointL4.transform.position = pos08;
                PointL5.transform.position = pos09;
                PointL6.transform.position = pos10;
                // Example: on Dou_yuka3 with the PC at x = 10, PointL7 goes to pos04; at x = 20 it
                // goes to pos12.
                if (PC.transform.position.x < 14f) {
                    PointL7.transform.position = pos04;
                }
                else {
                    PointL7.transform.position = pos12;
                }
                break;
            case "Dou_yuka4":
                PointL1.transform.position = pos09;
                PointL2.transform.position = pos10;
                PointL3.transform.position = pos11;
                PointL4.transform.position = pos12;
                PointL5.transform.position = pos15;
                PointL6.transform.position = pos16;
                // PointL5 was already set to pos15 just above; whichever branch runs here gives
                // its final position for the frame.
                if (PC.transform.position.x < 26.6f) {
                    PointL5.transform.position = pos06;
                    PointL7.transform.position = pos07;
                }
                else {
                    PointL5.transform.position = pos15;
                    PointL7.transform.position = pos08;
                }
                break;
            case "Dou_yuka5":
                PointL1.transform.position = pos11;
                PointL2.transform.position = pos12;
                PointL3.transform.position = pos14;
                PointL4.transform.position = pos15;
                PointL5.transform.position = pos16;
                PointL6.transform.position = pos17;
                if (PC.transform.position.z < -6.276f) {
                    PointL7.transform.position = pos10;
                }
                else {
                    PointL7.transform.position = pos18;
                }
                break;
            case "Dou_yuka6":
                PointL1.transform.position = pos11;
                PointL2.transform.position = pos12;
                PointL3.transform.position = pos13;
                PointL4.transform.position = pos14;
                PointL5.transform.position = pos15;
                PointL6.transform.position = pos16;
                PointL7.transform.position = pos17;
                break;
            case "Dou_yuka7":
                PointL1.transform.position = pos12;
                PointL2.transform.position = pos16;
                PointL3.transform.position = pos17;
                PointL4.transform.position = pos18;
                // Below z = 10, lights 5-7 take the near set. Otherwise, with iwato_Opened,
                // PointL7 chooses between two spots at x = 33.49, and without it PointL7 stays at
                // (48, -17.94, 16).
                if (PC.transform.position.z < 10f) {
                    PointL5.transform.position = new Vector3(48f, -17.94f, 16f);
                    PointL6.transform.position = pos15;
                    PointL7.transform.position = pos11;
                }
                else {
                    PointL5.transform.position = pos19;
                    PointL6.transform.position = pos21;
                    PointL7.transform.position = new Vector3(48f, -17.94f, 16f);
                    if (GlobalSetScript.joutaiList.Contains("iwato_Opened")) {
                        if (PC.transform.position.x < 33.49f) {
                            PointL7.transform.position = new Vector3(23f, -15f, 25f);
                        }
                        else {
                            PointL7.transform.position = new Vector3(48f, -17.94f, 16f);
                        }
                    }
                    else {
                        PointL7.transform.position = new Vector3(48f, -17.94f, 16f);
                    }
                }
                break;
            case "Dou_yuka8":
                PointL1.transform.position = pos17;
                PointL2.transform.position = pos18;
                PointL3.transform.position = pos19;
                PointL4.transform.position = pos21;
                PointL5.transform.position = pos22;
                PointL6.transform.position = pos39;
                PointL7.transform.position = pos16;
                break;
            case "Dou_yuka9": case "doman": case "seman":
                PointL1.transform.position = pos18;
                PointL2.transform.position = pos21;
                PointL3.transform.position = pos22;
                PointL4.transform.position = pos23;
                PointL5.transform.position = pos24;
                PointL6.transform.position = pos39;
                // The PointL7 split at z = 10 applies equally to Dou_yuka9, doman and seman.
                if (PC.transform.position.z > 10f) {
                    PointL7.transform.position = new Vector3(30f, -17.94f, 22f);
                }
                else {
                    PointL7.transform.position = pos25;
                }
                // Only Dou_yuka9 can hide yashiro's mesh: while camOya is within 2.3 units and
                // Battle_Boss2 is absent. Example: at a distance of 1.5 without Battle_Boss2 the
                // mesh is hidden, and at 3.0 it is shown. doman and seman always show it.
                if (bokoName == "Dou_yuka9"){
                    float drawDist = Vector3.Distance(yashiro.transform.position, camOya.transform.position);
                    if (drawDist > 2.3f){
                        yashiro.GetComponent<MeshRenderer>().enabled = true;
                    }
                    else if(!GlobalSetScript.joutaiList.Contains("Battle_Boss2")){
                        yashiro.GetComponent<MeshRenderer>().enabled = false;
                    }
                    else {
                        yashiro.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                else {
                    yashiro.GetComponent<MeshRenderer>().enabled = true;
                }
                break;

            case "Dou_yuka10":
                PointL1.transform.position = pos23;
                PointL2.transform.position = pos24;
                PointL3.transform.position = pos25;
                PointL4.transform.position = pos26;
                PointL5.transform.position = pos27;
                PointL6.transform.position = pos28;
                if (PC.transform.position.z > -12f) {
                    PointL7.transform.position = pos22;
                }
                else {
                    PointL7.transform.position = pos29;
                }
                break;
            case "Dou_yuka11":
                PointL1.transform.position = pos26;
                PointL2.transform.position = pos27;
                PointL3.transform.position = pos28;
                PointL4.transform.position = pos29;
                PointL5.transform.position = pos30;
                PointL6.transform.position = pos31;
                if (PC.transform.position.x < 50f) {
                    PointL7.transform.position = pos25;
                }
                else {
                    PointL7.transform.position = new Vector3(60f, -13.6f, -16f);
                }
                break;
            case "Dou_yuka12":
                PointL1.transform.position = pos31;
                PointL2.transform.position = pos32;
                PointL3.transform.position = pos33;
                PointL4.transform.position = pos34;
                PointL5.transform.position = pos35;
                PointL6.transform.position = pos36;
                if (PC.transform.position.z < -12f) {
                    PointL7.transform.position = new Vector3(58.27f, -16f, -26f);
                }
                else {
                    PointL7.transform.position = pos37;
                }
                break;
            case "Dou_yuka13":
                PointL1.transform.position = pos32;
                PointL2.transform.position = pos33;
                PointL3.transform.position = pos34;
                PointL4.transform.position = pos35;
                PointL5.transform.position = pos36;
                PointL6.transform.position = pos37;
                if (PC.transform.position.z < -4f) {
                    PointL7.transform.position = pos31;
                }
                else {
                    PointL7.transform.position = pos38;
                }
                break;
            case "Dou_yuka14": case "Dou_yuka15":
                PointL1.transform.position = pos36;
                PointL2.transform.position = pos37;
                PointL3.transform.position = pos38;
                PointL4.transform.position = pos39;
                PointL5.transform.position = pos40;
                PointL6.transform.position = pos41;
                // East of x = 54, PointL5 and PointL7 use the normal warm and white colours. West
                // of it, both move to fixed spots and are dimmed to 0.15. PointL5's colour stays
                // as set here until this case assigns it again.
                if (PC.transform.position.x > 54f) {
                    PointL5.transform.position = pos40;
                    PointL7.transform.position = new Vector3(60f, -13.5f, -10f);
                    PointL5.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f, 1f);
                    PointL7Light.color = new Color(0.98f, 0.98f, 0.98f, 1f);
                }
                else {
                    PointL5.transform.position = new Vector3(37.89f, -8.29f, 8.72f);
                    PointL7.transform.position = new Vector3(42.11f, -8.29f, 6.656f);
                    PointL5.GetComponent<Light>().color = new Color(0.15f, 0.15f, 0.12f, 1f);
                    PointL7Light.color = new Color(0.15f, 0.15f, 0.12f, 1f);
                }
                break;
            case "Dou_yuka16":
                PointL1.transform.position = pos18;
                PointL2.transform.position = pos42;
                PointL3.transform.position = pos43;
                PointL4.transform.position = pos44;
                PointL5.transform.position = pos45;
                // Cases 16 and 17 hold the same body. PointL6 switches at x = 18, and PointL7
                // moves to (2, -14, 10) only with iwato_Opened and the PC at y ≤ 18.
                if (PC.transform.position.x > 18f) {
                    PointL6.transform.position = new Vector3(28f, -17.64f, 21f);
                }
                else {
                    PointL6.transform.position = pos46;
                }
                if (GlobalSetScript.joutaiList.Contains("iwato_Opened")) {
                    if (PC.transform.position.y > 18f) {
                        PointL7.transform.position = pos19;
                    }
                    else {
                        PointL7.transform.position = new Vector3(2f, -14f, 10f);
                    }
                }
                else {
                    PointL7.transform.position = pos19;
                }
                break;
            case "Dou_yuka17":
                PointL1.transform.position = pos18;
                PointL2.transform.position = pos42;
                PointL3.transform.position = pos43;
                PointL4.transform.position = pos44;
                PointL5.transform.position = pos45;
                if (PC.transform.position.x > 18f) {
                    PointL6.transform.position = new Vector3(28f, -17.64f, 21f);
                }
                else {
                    PointL6.transform.position = pos46;
                }
                if (GlobalSetScript.joutaiList.Contains("iwato_Opened")) {
                    if (PC.transform.position.y > 18f) {
                        PointL7.transform.position = pos19;
                    }
                    else {
                        PointL7.transform.position = new Vector3(2f, -14f, 10f);
                    }
                }
                else {
                    PointL7.transform.position = pos19;
                }
                break;
            case "Dou_yuka18":
                PointL1.transform.position = pos46;
                PointL2.transform.position = pos47;
                PointL3.transform.position = pos48;
                PointL4.transform.position = pos49;
                PointL5.transform.position = pos50;
                PointL6.transform.position = pos51;
                // East of x = -8, PointL7 sits at a fixed spot near pos43; west of it, it goes to
                // pos52.
                if (PC.transform.position.x > -8f) {
                    PointL7.transform.position = new Vector3(7f, -13.544f, 17f);
                }
                else {
                    PointL7.transform.position = pos52;
                }
                break;
            case "Dou_yuka19":
                PointL1.transform.position = pos50;
                PointL2.transform.position = pos51;
                PointL3.transform.position = pos52;
                PointL4.transform.position = pos53;
                PointL5.transform.position = pos54;
                PointL6.transform.position = pos55;
                if (PC.transform.position.z < 41.4f) {
                    PointL7.transform.position = pos49;
                }
                else {
                    PointL7.transform.position = pos56;
                }
                break;
            case "Dou_yuka20":
                // Floors 20 and 21 use literal positions instead of the pos table and share the
                // same layout.
                PointL1.transform.position = new Vector3(34.42f, -13.9f, 0.622f);
                PointL2.transform.position = new Vector3(34.54f, -15.85f, -14.79f);
                PointL3.transform.position = new Vector3(34.42f, -17.58f, -27.96f);
                PointL4.transform.position = new Vector3(43.95f, -17.58f, -32f);
                PointL5.transform.position = new Vector3(46.35f, -17.58f, -19.99f);
                PointL6.transform.position = new Vector3(46.35f, -17.58f, -3.27f);
                PointL7.transform.position = pos40;
                break;
            case "Dou_yuka21":
                PointL1.transform.position = new Vector3(34.42f, -13.9f, 0.622f);
                PointL2.transform.position = new Vector3(34.54f, -15.85f, -14.79f);
                PointL3.transform.position = new Vector3(34.42f, -17.58f, -27.96f);
                PointL4.transform.position = new Vector3(43.95f, -17.58f, -32f);
                PointL5.transform.position = new Vector3(46.35f, -17.58f, -19.99f);
                PointL6.transform.position = new Vector3(46.35f, -17.58f, -3.27f);
                PointL7.transform.position = pos40;
                break;
        }
        // This runs after the switch every frame, so PointL7Light's final colour for the frame is
        // set here whatever the switch chose. During EVcamfrag 1000, PointL7 also follows EVcam01.
        if (GlobalSetScript.EVcamfrag == 1000) {
            PointL7.transform.position = EVcam01.transform.position;
            switch(GlobalSetScript.NowPlayRT) {
                case 2:
                    PointL7Light.color = new Color(0.15f, 0.15f, 0.14f, 1f);
                    break;
                default:
                    PointL7Light.color = new Color(0.15f, 0.15f, 0.14f, 1f);
                    break;
            }
        }
        else {
            PointL7Light.color = new Color(0.98f, 0.98f, 0.98f, 1f);
        }

        // Offsets grow linearly with Time.time, the seconds since startup. Example: at t = 10 s,
        // speed1 is 1.4 and speed4 is 4.5. Each material scrolls at its own rate along v.
        float speed1 = Time.time * 0.14f;
        takidou_FMat.mainTextureOffset = new Vector2(0f, speed1);
        float speed2 = Time.time * 0.12f;
        takidou_BMat.mainTextureOffset = new Vector2(0f, speed2);

        float speed3 = Time.time * 0.07f;
        tubokawa1Mat0.mainTextureOffset = new Vector2(0f, speed3);
        float speed4 = Time.time * 0.45f;
        tubokawa1Mat1.mainTextureOffset = new Vector2(0f, speed4);
        float speed5 = Time.time * 0.08f;
        tubokawa2Mat.mainTextureOffset = new Vector2(0f, speed5);

        //belt
        if (!GlobalSetScript.joutaiList.Contains("sabuta_Opened")){
            float speedkA = Time.time * 0.010f;
            kawaTamari1Mat.mainTextureOffset = new Vector2(0f, speedkA);
            float speedkB = Time.time * 0.006f;
            kawaTamari2Mat.mainTextureOffset = new Vector2(0f, speedkB);
        }
        else {
            kawaTamari1Mat.mainTextureOffset = new Vector2(0f, speed3);
            kawaTamari2Mat.mainTextureOffset = new Vector2(0f, speed5);
            belto1Mat.mainTextureOffset = new Vector2(speed4 * -1f, 0f);

            kuruma1.transform.Rotate(30f * Time.deltaTime, 0f, 0f);
            haguruma.transform.Rotate(30f * Time.deltaTime, 0f, 0f);
        }

        // kuruma2 turns whenever both flags are set. kuruma3-5, the belts and the Rift animators
        // only move while the message text is empty and Btn_Close is below y -360.
        if (GlobalSetScript.joutaiList.Contains("haguruma_Moved") && GlobalSetScript.joutaiList.Contains("sabuta_Opened")) {
            kuruma2.transform.Rotate(-30f * Time.deltaTime, 0f, 0f);
            if (messageText.text == "" && Btn_Close.rectTransform.localPosition.y < -360f) {
                kuruma3.transform.Rotate(-30f * Time.deltaTime, 0f, 0f);
                kuruma4.transform.Rotate(-30f * Time.deltaTime, 0f, 0f);
                kuruma5.transform.Rotate(-30f * Time.deltaTime, 0f, 0f);
                // Each belt offset loses 0.45 per second and snaps back to 0 once it passes -1, so
                // the value stays bounded. Example: at 60 fps it drops 0.0075 per frame and wraps
                // after about 135 frames, roughly 2.25 s.
                if (belto2Mat.mainTextureOffset.x >= -1f) {
                    belto2Mat.mainTextureOffset = belto2Mat.mainTextureOffset + new Vector2(-0.45f * Time.deltaTime, 0f);
                }
                else {
                    belto2Mat.mainTextureOffset = new Vector2(0f, 0f);
                }
                if (belto3Mat.mainTextureOffset.x >= -1f) {
                    belto3Mat.mainTextureOffset = belto3Mat.mainTextureOffset + new Vector2(-0.45f * Time.deltaTime, 0f);
                }
                else {
                    belto3Mat.mainTextureOffset = new Vector2(0f, 0f);
                }

                // During EVcamfrag 1000, and whenever the message condition fails, both Rift
                // animators freeze with speed 0.
                if (GlobalSetScript.EVcamfrag != 1000) {
                    Rift_temp1Anim.speed = 1f;
                    Rift_temp2Anim.speed = 1f;
                }
                else {
                    Rift_temp1Anim.speed = 0f;
                    Rift_temp2Anim.speed = 0f;
                }
            }
            else {
                Rift_temp1Anim.speed = 0f;
                Rift_temp2Anim.speed = 0f;
            }
        }

        // These two checks run before the screen-area guard below, so holding the button with a
        // message showing, or releasing it, re-enables every dokasuMono collider even when the
        // pointer is outside the area.
        if (player0.GetButton("CheckObject")) { //長押し
            if (messageText.text != ""){
                foreach (GameObject g in dokasuMono){
                    g.GetComponent<MeshCollider>().enabled = true;
                }
            }
        }
        if (player0.GetButtonUp("CheckObject")) {
            foreach (GameObject g in dokasuMono) {
                g.GetComponent<MeshCollider>().enabled = true;
            }
        }

        //↑はクリック出来ない範囲内のもの これ以下は基本クリック出来ない状態での処理
        if (!GlobalSetScript.JimaeFrag){
            //普通クリックの場合
            if (Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f)
                return;
            // Example for a 1280x720 screen: the pointer must lie strictly between x 92 and 934
            // and between y about 70 and 704, or Update returns here.
            if (Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f)
                return;
        }
        else {
            //カーソルの場合
            if (CursorUI.transform.position.x <= Screen.width * 0.071875f || CursorUI.transform.position.x >= Screen.width * 0.7296875f)
                return;
            // When JimaeFrag is set, CursorUI's transform position is tested against the same
            // screen fractions instead of the mouse.
            if (CursorUI.transform.position.y <= Screen.height * 0.0972f || CursorUI.transform.position.y >= Screen.height * 0.9777f)
                return;
        }

        // While crickCanNot is in joutaiList, none of the press handling below runs.
        if (GlobalSetScript.joutaiList.Contains("crickCanNot"))
            return;

        // On the frame the button goes down, every dokasuMono MeshCollider is disabled, and
        // disabled colliders take no part in physics queries. The held and release checks below
        // turn them back on.
        if (player0.GetButtonDown("CheckObject")) {  //一度だけ
            foreach (GameObject g in dokasuMono){
                g.GetComponent<MeshCollider>().enabled = false;
            }
        }
        if (player0.GetButton("CheckObject") && messageText.text != "") { //長押し
            foreach (GameObject g in dokasuMono) {
                g.GetComponent<MeshCollider>().enabled = true;
            }
        }
        if (player0.GetButtonUp("CheckObject")) {   //離した時
            foreach (GameObject g in dokasuMono) {
                g.GetComponent<MeshCollider>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Ten instances are named by appending 1 to 10 to the prefab name. Their positions repeat the
    /// pos entries marked pt_hono, so a change to one should be mirrored in the other.
    /// </summary>
    private void setPtFire() {
        PT_hono1 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono1.name = PT_hono_prfb.name + "1";
        PT_hono2 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono2.name = PT_hono_prfb.name + "2";
        PT_hono3 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono3.name = PT_hono_prfb.name + "3";
        PT_hono4 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono4.name = PT_hono_prfb.name + "4";
        PT_hono5 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono5.name = PT_hono_prfb.name + "5";
        PT_hono6 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono6.name = PT_hono_prfb.name + "6";
        PT_hono7 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono7.name = PT_hono_prfb.name + "7";
        PT_hono8 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono8.name = PT_hono_prfb.name + "8";
        PT_hono9 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono9.name = PT_hono_prfb.name + "9";
        PT_hono10 = (GameObject)Instantiate(PT_hono_prfb);
        PT_hono10.name = PT_hono_prfb.name + "10";

        PT_hono1.transform.position = new Vector3(0.8f, -5.86f, -28.24f);
        PT_hono2.transform.position = new Vector3(32.7f, -13.97f, 0.63f);
        PT_hono3.transform.position = new Vector3(27.77f, -18.01f, 17.06f);
        PT_hono4.transform.position = new Vector3(49.44f, -17.94f, 20.4f);
        PT_hono5.transform.position = new Vector3(42.99f, -17.93f, -33.64f);
        PT_hono6.transform.position = new Vector3(57.19f, -14.83f, -21.23f);
        PT_hono7.transform.position = new Vector3(62.72f, -13.81f, -3.75f);
        PT_hono8.transform.position = new Vector3(48.88f, -9.99f, 11.78f);
        PT_hono9.transform.position = new Vector3(-0.75f, -13.97f, 26.4f);
        PT_hono10.transform.position = new Vector3(-0.75f, -13.97f, 21.63f);
    }

    /// <summary>
    /// sharedMaterial.SetColor changes the material shared by every renderer that uses it, not a
    /// per-object copy. The 0.6 grey here is the unlit state that setGyokuOK later replaces with
    /// green.
    /// </summary>
    private void hougyokuColorDef() {
        GameObject hougyoku1 = GameObject.Find("hougyoku1");
        hougyoku1Rend = hougyoku1.GetComponent<Renderer>();
        hougyoku1Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        GameObject hougyoku2 = GameObject.Find("hougyoku2");
        hougyoku2Rend = hougyoku2.GetComponent<Renderer>();
        hougyoku2Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        GameObject hougyoku3 = GameObject.Find("hougyoku3");
        hougyoku3Rend = hougyoku3.GetComponent<Renderer>();
        hougyoku3Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        GameObject hougyoku4 = GameObject.Find("hougyoku4");
        hougyoku4Rend = hougyoku4.GetComponent<Renderer>();
        hougyoku4Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        GameObject hougyoku5 = GameObject.Find("hougyoku5");
        hougyoku5Rend = hougyoku5.GetComponent<Renderer>();
        hougyoku5Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));

        GameObject hougyoku6 = GameObject.Find("hougyoku6");
        hougyoku6Rend = hougyoku6.GetComponent<Renderer>();
        hougyoku6Rend.sharedMaterial.SetColor("_EmissionColor", new Color(0.6f, 0.6f, 0.6f));
    }

    /// <summary>
    /// The instance keeps the prefab's position unless haguruma_Moved is set, in which case only x
    /// becomes 41.18. kuruma2 is looked up here too, so Update's rotation of it depends on this
    /// method having run.
    /// </summary>
    private void clone_haguruma() {
        haguruma = (GameObject)Instantiate(haguruma_prfb);
        haguruma.name = haguruma_prfb.name;

        if (GlobalSetScript.joutaiList.Contains("haguruma_Moved")) {
            Vector3 hagurumaKen = haguruma.transform.position;
            haguruma.transform.position = new Vector3(41.18f, hagurumaKen.y, hagurumaKen.z);
        }

        kuruma2 = GameObject.Find("kuruma2");
    }

    /// <summary>
    /// Once haguruma_Moved is set, lever_rift is turned to (45, -180, 0) and the method returns
    /// early, so db_leverDou is spawned only before that flag exists.
    /// </summary>
    private void cloneDB_leverDou() {
        if (GlobalSetScript.joutaiList.Contains("haguruma_Moved")) {
            GameObject lever_rift = GameObject.Find("lever_rift");
            lever_rift.transform.eulerAngles = new Vector3(45f, -180f, 0f);
            return;
        }

        GameObject db_leverDou = (GameObject)Instantiate(db_leverDou_prfb);
        db_leverDou.name = db_leverDou_prfb.name;
    }

    /// <summary>
    /// The reverse of the lever case: db_nawabashigo is spawned only after nawa_Downed is set.
    /// </summary>
    private void cloneDB_nawabashigo() {
        if (!GlobalSetScript.joutaiList.Contains("nawa_Downed")) {
            return;
        }

        GameObject db_nawabashigo = (GameObject)Instantiate(db_nawabashigo_prfb);
        db_nawabashigo.name = db_nawabashigo_prfb.name;
    }

    /// <summary>
    /// Each of the five prefabs is spawned only while its flag is absent. The flag strings must
    /// match exactly as written, including the mix of "kusuriGet_6" and "kusuriGet11" forms.
    /// </summary>
    private void clone_kusuri() {
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet_6")) {
            GameObject darani_model = (GameObject)Instantiate(darani_model_prfb);
            darani_model.name = darani_model_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet_8")) {
            GameObject darani_model_01 = (GameObject)Instantiate(darani_model_01_prfb);
            darani_model_01.name = darani_model_01_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet11")) {
            GameObject darani_model_02 = (GameObject)Instantiate(darani_model_02_prfb);
            darani_model_02.name = darani_model_02_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet13")) {
            GameObject darani_model_03 = (GameObject)Instantiate(darani_model_03_prfb);
            darani_model_03.name = darani_model_03_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet14")) {
            GameObject darani_model_04 = (GameObject)Instantiate(darani_model_04_prfb);
            darani_model_04.name = darani_model_04_prfb.name;
        }
    }

    /// <summary>
    /// Same pattern as clone_kusuri for six mokkan prefabs, each tied to one mokkanGet flag string.
    /// </summary>
    private void clone_mokkan() {
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet_7")) {
            GameObject mokkan_model_00 = (GameObject)Instantiate(mokkan_model_00_prfb);
            mokkan_model_00.name = mokkan_model_00_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet_8")) {
            GameObject mokkan_model_01 = (GameObject)Instantiate(mokkan_model_01_prfb);
            mokkan_model_01.name = mokkan_model_01_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet12")) {
            GameObject mokkan_model_02 = (GameObject)Instantiate(mokkan_model_02_prfb);
            mokkan_model_02.name = mokkan_model_02_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet13")) {
            GameObject mokkan_model_03 = (GameObject)Instantiate(mokkan_model_03_prfb);
            mokkan_model_03.name = mokkan_model_03_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet16")) {
            GameObject mokkan_model_04 = (GameObject)Instantiate(mokkan_model_04_prfb);
            mokkan_model_04.name = mokkan_model_04_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet19")) {
            GameObject mokkan_model_05 = (GameObject)Instantiate(mokkan_model_05_prfb);
            mokkan_model_05.name = mokkan_model_05_prfb.name;
        }
    }

    /// <summary>
    /// Walks the numbers 1 to 6 in order: an unlit one gets its db_hougyoku prefab spawned, and a
    /// lit one goes through setGyokuOK. Example: with only gyokuOK2 and gyokuOK5 present,
    /// gyokuOKList ends up as [2, 5].
    /// </summary>
    private void cloneDB_hougyoku() {
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK1")) {
            GameObject db_hougyoku1 = (GameObject)Instantiate(db_hougyoku1_prfb);
            db_hougyoku1.name = db_hougyoku1_prfb.name;
        }
        else {
            setGyokuOK("1", 1);
        }
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK2")) {
            GameObject db_hougyoku2 = (GameObject)Instantiate(db_hougyoku2_prfb);
            db_hougyoku2.name = db_hougyoku2_prfb.name;
        }
        else {
            setGyokuOK("2", 2);
        }
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK3")) {
            GameObject db_hougyoku3 = (GameObject)Instantiate(db_hougyoku3_prfb);
            db_hougyoku3.name = db_hougyoku3_prfb.name;
        }
        else {
            setGyokuOK("3", 3);
        }
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK4")) {
            GameObject db_hougyoku4 = (GameObject)Instantiate(db_hougyoku4_prfb);
            db_hougyoku4.name = db_hougyoku4_prfb.name;
        }
        else {
            setGyokuOK("4", 4);
        }
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK5")) {
            GameObject db_hougyoku5 = (GameObject)Instantiate(db_hougyoku5_prfb);
            db_hougyoku5.name = db_hougyoku5_prfb.name;
        }
        else {
            setGyokuOK("5", 5);
        }
        if (!GlobalSetScript.joutaiList.Contains("gyokuOK6")) {
            GameObject db_hougyoku6 = (GameObject)Instantiate(db_hougyoku6_prfb);
            db_hougyoku6.name = db_hougyoku6_prfb.name;
        }
        else {
            setGyokuOK("6", 6);
        }
    }

    /// <summary>
    /// The character at index 11 of WhoA's name picks the number. For "db_hougyoku3" that character
    /// is '3'. A name shorter than 12 characters throws ArgumentOutOfRangeException, and a
    /// non-digit there throws FormatException from int.Parse.
    /// </summary>
    public void gyokuColData(GameObject WhoA, GameObject WhatB){
        string bangou = WhoA.name.Substring(11, 1);
        int intBangou = int.Parse(bangou);
        switch (intBangou) {
            case 1:
                thisPos = new Vector3(70.037f, -13.642f, -12.243f);
                break;
            case 2:
                thisPos = new Vector3(36.391f, -9.606f, -19.859f);
                break;
            case 3:
                thisPos = new Vector3(36.633f, -9.604f, -27.873f);
                break;
            case 4:
                thisPos = new Vector3(43.327f, -9.6f, -20.121f);
                break;
            case 5:
                thisPos = new Vector3(43.327f, -9.6f, -12.124f);
                break;
            case 6:
                thisPos = new Vector3(43.327f, -9.6f, -4.124f);
                break;
        }
        // The PT_hitEN effect appears on every call, whatever WhatB is, and its name combines the
        // prefab name with WhoA's name.
        GameObject PT_hitEN = (GameObject)Instantiate(PT_hitEN_prfb);
        PT_hitEN.name = PT_hitEN_prfb.name + WhoA.name;
        PT_hitEN.transform.position = thisPos;
        // Only ef_bomb1 or ef_kagami lights a hougyoku; any other collider gets only the hit
        // effect.
        if (WhatB.name == "ef_bomb1" || WhatB.name == "ef_kagami") {
            eventSE1Script.playSE_EV("OFF", "SE_gyoku", 0.59f);
            GlobalSetScript.joutaiList.Add("gyokuOK" + bangou);
            setGyokuOK(bangou, intBangou);
            // The check reads the entry setGyokuOK just appended. Example: lighting number 1 as
            // the third gives [4, 2, 1], Count 3 with a last entry of 1, so the screen fades and
            // ushioniRev_Go runs 1.5 s later. When number 1 is the sixth, iwatoAfter_judge handles
            // it instead.
            int gNa = gyokuOKList.Count - 1;
            if (gyokuOKList.Count <= 5 && gyokuOKList[gNa] == 1) {
                FadeScript.gamenFadeStart("OUT", "Black");
                // Invoke looks the method up by its string name, so renaming ushioniRev_Go means
                // updating this string.
                Invoke("ushioniRev_Go", 1.5f);
            }
        }
    }

    /// <summary>
    /// PC and PCmotionScript are re-fetched here before ATfrag is read. At ATfrag 8 or more nothing
    /// is sent to camTempLegacy.
    /// </summary>
    private void ushioniRev_Go() {
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        if (PCmotionScript.ATfrag >= 8) {
            return;
        }
        GameObject camTempLegacy = GameObject.Find("camTempLegacy");
        camTempLegacy.SendMessage("RTEV_ushioniRev");
    }

    /// <summary>
    /// Destroys the db_hougyoku marker, turns the matching hougyoku's shared material green and
    /// spawns its PT_Gyoku effect before appending the number. The Count check therefore sees the
    /// new entry.
    /// </summary>
    private void setGyokuOK(string Abangou, int Anomber) {
        GameObject DBouA = GameObject.Find("db_hougyoku" + Abangou);
        Destroy(DBouA);
        GameObject TaAbangou = GameObject.Find("hougyoku" + Abangou);
        Renderer BoTa = TaAbangou.GetComponent<Renderer>();
        BoTa.sharedMaterial.SetColor("_EmissionColor", new Color(0.4f, 1f, 0.47f));
        makePtGyoku(Anomber);
        gyokuOKList.Add(Anomber);
        // At the sixth entry, iwatoHiraku runs if iwato_Opened is missing; otherwise iwatobira is
        // placed at its fixed position with no event.
        if (gyokuOKList.Count == 6) {
            if (!GlobalSetScript.joutaiList.Contains("iwato_Opened")) {
                iwatoHiraku();
            }
            else {
                iwatobira.transform.position = new Vector3(25.806f, -18.519f, 19.825f);
            }
        }
    }

    /// <summary>
    /// The positions match the thisPos values in gyokuColData for the same number. A number outside
    /// 1-6 spawns nothing.
    /// </summary>
    private void makePtGyoku(int nom) {
        switch (nom) {
            case 1:
                GameObject PT_Gyoku1 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku1.name = "PT_Gyoku1";
                PT_Gyoku1.transform.position = new Vector3(70.037f, -13.642f, -12.243f);
                break;
            case 2:
                GameObject PT_Gyoku2 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku2.name = "PT_Gyoku2";
                PT_Gyoku2.transform.position = new Vector3(36.391f, -9.606f, -19.859f);
                break;
            case 3:
                GameObject PT_Gyoku3 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku3.name = "PT_Gyoku3";
                PT_Gyoku3.transform.position = new Vector3(36.633f, -9.604f, -27.873f);
                break;
            case 4:
                GameObject PT_Gyoku4 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku4.name = "PT_Gyoku4";
                PT_Gyoku4.transform.position = new Vector3(43.327f, -9.6f, -20.121f);
                break;
            case 5:
                GameObject PT_Gyoku5 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku5.name = "PT_Gyoku5";
                PT_Gyoku5.transform.position = new Vector3(43.327f, -9.6f, -12.124f);
                break;
            case 6:
                GameObject PT_Gyoku6 = (GameObject)Instantiate(PT_Gyoku_prfb);
                PT_Gyoku6.name = "PT_Gyoku6";
                PT_Gyoku6.transform.position = new Vector3(43.327f, -9.6f, -4.124f);
                break;
        }
    }

    /// <summary>
    /// Sets EVcamfrag to 1, fades to black and, one second later, calls iwatoHirakuYobu by name.
    /// ATfrag 8 or more stops it before any of this.
    /// </summary>
    private void iwatoHiraku() {
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        if (PCmotionScript.ATfrag >= 8) {
            return;
        }
        GlobalSetScript.EVcamfrag = 1;
        FadeScript.gamenFadeStart("OUT", "Black");
        Invoke("iwatoHirakuYobu", 1f);
    }

    /// <summary>
    /// ATfrag is checked again on the cached PCmotionScript, so a change during the one-second wait
    /// still blocks the iwatoHirakued message.
    /// </summary>
    private void iwatoHirakuYobu() {
        if (PCmotionScript.ATfrag >= 8) {
            return;
        }
        GameObject camTempLegacy = GameObject.Find("camTempLegacy");
        camTempLegacy.SendMessage("iwatoHirakued");
    }

    /// <summary>
    /// Because &amp;&amp; short-circuits, gyokuOKList[5] is read only on Dou_yuka12, and then the
    /// list must hold at least six entries. There, a sixth entry of 1 starts ushioniRev_Go with no
    /// fade-in; every other case clears EVcamfrag and fades back in.
    /// </summary>
    public void iwatoAfter_judge() {
        if (bokoName == "Dou_yuka12" && gyokuOKList[5] == 1) {
            ushioniRev_Go();
            return;
        }
        GlobalSetScript.EVcamfrag = 0;
        FadeScript.gamenFadeStart("IN", "Black");
    }

    /// <summary>
    /// Does nothing until sabuta_Opened is set. It then moves PT_Sabuta, spawns PT_Sabuta2 and
    /// PT_Kawahane, starts the suisya animation and audio, and begins the drip coroutine.
    /// </summary>
    public void suisyaSetUp() {
        if (!GlobalSetScript.joutaiList.Contains("sabuta_Opened")) {
            return;
        }
        PT_Sabuta.transform.position = new Vector3(41.7f, -19.812f, 12.6f);
        GameObject PT_Sabuta2 = (GameObject)Instantiate(PT_Sabuta2_prfb);
        PT_Sabuta2.name = PT_Sabuta2_prfb.name;
        GameObject PT_Kawahane = (GameObject)Instantiate(PT_Kawahane_prfb);
        PT_Kawahane.name = PT_Kawahane_prfb.name;
        suisyaAnim.Play();
        suisyaAudio.Play();
        // Starting by string name lets StopCoroutine("makeSizuku") stop it.
        StartCoroutine("makeSizuku");
    }

    /// <summary>
    /// Spawns four PT_Sizuku instances at 0.75, 1.5, 2.25 and 3.0 s after starting. WaitForSeconds
    /// counts scaled time, so Time.timeScale stretches or pauses the gaps.
    /// </summary>
    private IEnumerator makeSizuku(){
        yield return new WaitForSeconds(0.75f);
        GameObject PT_Sizuku1 = (GameObject)Instantiate(PT_Sizuku_prfb);
        PT_Sizuku1.name = "PT_Sizuku1";
        yield return new WaitForSeconds(0.75f);
        GameObject PT_Sizuku2 = (GameObject)Instantiate(PT_Sizuku_prfb);
        PT_Sizuku2.name = "PT_Sizuku2";
        yield return new WaitForSeconds(0.75f);
        GameObject PT_Sizuku3 = (GameObject)Instantiate(PT_Sizuku_prfb);
        PT_Sizuku3.name = "PT_Sizuku3";
        yield return new WaitForSeconds(0.75f);
        GameObject PT_Sizuku4 = (GameObject)Instantiate(PT_Sizuku_prfb);
        PT_Sizuku4.name = "PT_Sizuku4";
    }

    /// <summary>
    /// The rift_oriba collider is disabled on every load. The two move triggers fire only when
    /// haguruma_Moved and sabuta_Opened are both present, and Update then controls how fast the
    /// animators play.
    /// </summary>
    public void RiftSetUp(){
        rift_oriba = GameObject.Find("rift_oriba");
        MeshCollider rift_oribaMesh = rift_oriba.GetComponent<MeshCollider>();
        rift_oribaMesh.enabled = false;
        if (GlobalSetScript.joutaiList.Contains("haguruma_Moved") && GlobalSetScript.joutaiList.Contains("sabuta_Opened")) {
            Rift_temp1Anim.SetTrigger("goRift1move");
            Rift_temp2Anim.SetTrigger("goRift2move");
        }
    }

    /// <summary>
    /// Copies only the five listed values into camChangeSetFrag; for example, 3 is ignored and the
    /// previous value remains.
    /// </summary>
    public void camChangeSet(int nomber) {
        switch (nomber) {
            case 0:
                camChangeSetFrag = 0;
                break;
            case 1:
                camChangeSetFrag = 1;
                break;
            case 2:
                camChangeSetFrag = 2;
                break;
            case 7:
                camChangeSetFrag = 7;
                break;
            case 8:
                camChangeSetFrag = 8;
                break;
        }
    }

    /// <summary>
    /// Stores the given value as is, with no range check.
    /// </summary>
    public void mzHPcheck(int atai) {
        mzHP = atai;
    }

    /// <summary>
    /// Only when the scene was Scene_Dou are both CamSwapDou components switched off again.
    /// GameObject.Find returns only active objects, so a camera that can no longer be found this
    /// way is left untouched.
    /// </summary>
    void OnDestroy() {
        if (sceneName == "Scene_Dou") {
            if (GameObject.Find("cam_Main") != null) {
                cam_Main.GetComponent<CamSwapDou>().enabled = false;
            }
            if (GameObject.Find("cam_syukan") != null) {
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
            }
        }
    }
}
