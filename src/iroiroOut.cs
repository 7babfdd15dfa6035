/*
 * Sets up and runs the outdoor area around the gate and the house for the player's current
 * progress. Start turns on the camera-switch component that matches the active scene, caches scene
 * objects, and spawns or poses walls, doors, keys and props from the string flags in
 * GlobalSet.joutaiList and the held items in itemUDList. It then starts the wind BGM and resets
 * GlobalSet.EVcamfrag to 0. Update reads the floor or wall name under the player from PCmove:
 * floors move six point lights, and walls fire the gate exit or the yayoi event. It also scrolls
 * the water, turns the clouds, and switches the colliders of dokasuMono on and off with the
 * CheckObject button. EVcamfrag acts as the shared guard that lets each event start only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// Attached once per outdoor scene; every Find in Start expects the named objects to exist, or the
/// next GetComponent call throws.
/// </summary>
public class iroiroOut : MonoBehaviour
{
    GameObject cam_Main;
    GameObject cam_syukan;
    string sceneName;

    /// <summary>
    /// Objects whose MeshCollider is toggled by the CheckObject button; each entry needs a
    /// MeshCollider. ykkbOut_Load adds camkabe_omote at runtime.
    /// </summary>
    public List<GameObject> dokasuMono;

    GameObject BGM_Looper;

    GameObject Global_Null;
    GlobalSet GlobalSetScript;
    /// <summary>
    /// Count of itemUDList taken once in Start; the key and light spawners loop up to it, so it
    /// must be set before they run.
    /// </summary>
    int kazu;

    Image fadePanel;
    Fade FadeScript;
    Obj_kouka Obj_koukaScript;
    Text messageText;

    GameObject CursorUI;

    GameObject PC;
    PCmove PCmoveScript;
    Animator animatorPC;
    CharacterController controller;
    /// <summary>
    /// Name of the surface under the player, copied from PCmove each frame and used to pick light
    /// layouts and events.
    /// </summary>
    string bokoName;
    GameObject enkei;
    GameObject enkeiOut;
    MeshRenderer enkeiOutRend;
    GameObject kumo, kumo01;

    Material suimenMat;
    Material mizusokoMat;

    GameObject camTempLegacy;
    GameObject EVcam01;
    GameObject PointL1, PointL2, PointL3, PointL4, PointL5, PointL6;
    Light PointL6Light;

    GameObject camOya;
    GameObject target;

    public GameObject kabe_monzen_prfb;
    public GameObject kabe_mon_prfb;
    public GameObject camkabe_omote_prfb;
    public GameObject kabe_katsugiO_prfb;
    public GameObject kabe_katsugiU_prfb;
    public GameObject kabe_yayoiLook_prfb;
    /// <summary>
    /// Kept so toYayoiLook can destroy the spawned wall; it stays null when ykkbOut_Load does not
    /// spawn it.
    /// </summary>
    GameObject kabe_yayoiLook;
    [Space(10)]
    public GameObject hishigata_prfb;
    public GameObject key_R_prfb;
    public GameObject db_door_mon_prfb;
    public GameObject db_door_1F_prfb;
    public GameObject db_door_2Fb_prfb;
    public GameObject db_door_omote_prfb;
    public GameObject db_door_ura_prfb;
    public GameObject db_door_hnrS_prfb;
    public GameObject db_door_hnrW_prfb;
    public GameObject db_hishigata_prfb;
    public GameObject hishi_pleat_prfb;
    public GameObject kusabi_prfb;

    public GameObject darani_model_12_prfb;
    public GameObject mokkan_model_prfb;
    public GameObject mokkan_model_17_prfb;
    public GameObject mokkan_model_18_prfb;
    public GameObject ef_hikari1_prfb;

    public GameObject mon_temp_prfb;

    private Player player0;
    static Dictionary<string, int> hc;

    void Start()
    {
        // Rewired player 0 supplies the CheckObject button states read in Update.
        player0 = ReInput.players.GetPlayer(0);

        cam_Main = GameObject.Find("cam_Main");
        cam_syukan = GameObject.Find("cam_syukan");
        sceneName = SceneManager.GetActiveScene().name;
        // Exactly one of the five CamSwap components on cam_syukan is enabled per known scene, and
        // "Scene" also enables CamSwapOut on cam_Main. Any other scene name leaves all of them as
        // they were.
        switch (sceneName)
        {
            case "Scene_Mori":
                cam_syukan.GetComponent<CamSwapMori>().enabled = true;
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
                cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
                cam_syukan.GetComponent<CamSwapIN>().enabled = false;
                cam_syukan.GetComponent<CamSwapDou>().enabled = false;
                break;
            case "Scene":
                cam_syukan.GetComponent<CamSwapMori>().enabled = false;
                cam_Main.GetComponent<CamSwapOut>().enabled = true;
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
                cam_syukan.GetComponent<CamSwapDou>().enabled = true;
                break;
        }

        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        // A snapshot of the count; items added after Start are not counted by the spawners.
        kazu = GlobalSetScript.itemUDList.Count;

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = Global_Null.GetComponent<Fade>();
        Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();
        messageText = GameObject.Find("message").GetComponent<Text>();

        GameObject UIblack = GameObject.Find("Canvas1");
        // Transform.Find also finds inactive children, so CursorUI can be hidden at this point.
        CursorUI = UIblack.transform.Find("CursorUI").gameObject;

        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();
        animatorPC = PC.GetComponentInChildren<Animator>();
        controller = PC.GetComponent<CharacterController>();
        enkei = GameObject.Find("enkei");
        enkeiOut = GameObject.Find("enkeiOut");
        enkeiOutRend = enkeiOut.GetComponent<MeshRenderer>();
        kumo = GameObject.Find("kumo");
        kumo01 = GameObject.Find("kumo01");
        GameObject suimen = GameObject.Find("suimen");
        // Renderer.material returns this renderer's own material instance, so the offsets set in
        // Update scroll only this water surface.
        suimenMat = suimen.GetComponent<Renderer>().material;
        GameObject mizusoko = GameObject.Find("mizusoko");
        mizusokoMat = mizusoko.GetComponent<Renderer>().material;

        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = camTempLegacy.transform.Find("EVcam01").gameObject;
        PointL1 = GameObject.Find("PointLight1");
        PointL2 = GameObject.Find("PointLight2");
        PointL3 = GameObject.Find("PointLight3");
        PointL4 = GameObject.Find("PointLight4");
        PointL5 = GameObject.Find("PointLight5");
        PointL6 = GameObject.Find("PointLight6");
        GameObject PointLights = GameObject.Find("PointLights");
        // Tints the first six children of PointLights; the parent needs at least six children, or
        // GetChild throws.
        for (int i = 0; i <= 5; i++)
        {
            PointLights.gameObject.transform.GetChild(i).gameObject.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f, 1);
        }
        PointL6Light = PointL6.GetComponent<Light>();

        GameObject directional_light = GameObject.Find("Directional_light");

        // Reads EVcamfrag before it is reset at the end of Start; a value of 10 gives a darker
        // directional light.
        if (GlobalSetScript.EVcamfrag != 10)
        {
            directional_light.GetComponent<Light>().color = new Color(0.157f, 0.157f, 0.235f, 1);
        }
        else
        {
            directional_light.GetComponent<Light>().color = new Color(0.078f, 0.078f, 0.118f, 1);
        }

        // Walls are spawned before the doors and props, and all spawns happen before the setup
        // methods that rotate existing scene objects.
        ykkbOut_Load();

        clone_hishigata();// ひし形の鍵モデル生成

        cloneKey_R();//鍵生成
        cloneDB_mon();//門の開いたドア生成
        cloneDB_1F();//玄関の開いたドア生成
        cloneDB_2Fb();//鍵により開いた分岐元のドア生成
        cloneDB_omote();//表御簾ドア生成
        cloneDB_ura();//裏御簾のドア生成
        cloneDB_hnrS();//納戸（北）のドア生成
        cloneDB_hnrW();//納戸（西）のドア生成
        cloneDB_hishi();//ひしがたドア生成

        cloneKusabi();//鍵に使う楔生成
        clone_kusuri();//腕輪モデル生成
        clone_mokkan();//木簡モデル生成
        cloneHikari1();//1Fの光源生成

        // These act on objects already in the scene rather than spawned ones, and each poses them
        // to match the saved flags.
        monSetUp();
        kisakaSetUp();
        pompSetUp();
        
        // SendMessage calls blady_ONOFF on the components of Global_Null by name.
        Global_Null.SendMessage("blady_ONOFF");

        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        // Snaps the camera parent onto the follow target so the first frame does not start from a
        // stale position.
        camOya.transform.position = target.transform.position;

        GameObject BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplay BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
        // Wind BGM always starts when EVcamfrag is not 10. With 10 it starts only once
        // yayoi_Looked is set.
        if (GlobalSetScript.EVcamfrag != 10)
        {
            int s = 0;
            BGMplayScript.BGMintro("BGM_kaze1", "BGM_kaze2", s, 0.23f);
        }
        else
        {
            if (GlobalSetScript.joutaiList.Contains("yayoi_Looked"))
            {
                int s = 0;
                BGMplayScript.BGMintro("BGM_kaze1", "BGM_kaze2", s, 0.23f);
            }
        }

        BGM_Looper = GameObject.Find("BGM_Looper");

        // Cleared last so toMori and toYayoiLook, which only proceed from low values, can start
        // their events in this scene.
        GlobalSetScript.EVcamfrag = 0;
    }

    // Update is called once per frame
    void Update()
    {
        bokoName = PCmoveScript.bokoName;

        // Floor names pick one of four preset layouts for the six point lights. Wall names start
        // events, and any other name leaves the lights where they are. While the player stays on a
        // wall, its case runs every frame.
        switch (bokoName)
        {
            case "yuka00":
            case "doman":
            case "seman":
            case "yuka09":
            case "yukaST":
                // Same layout as yuka08 except for PointL6.
                PointL1.transform.position = new Vector3(10.56f, 2.06f, -2.65f);
                PointL2.transform.position = new Vector3(12.65f, 2.31f, 11.91f);
                PointL3.transform.position = new Vector3(-6.25f, 2.26f, 11.93f);
                PointL4.transform.position = new Vector3(-7.55f, 2.07f, -4.65f);
                PointL5.transform.position = new Vector3(-7.45f, 2.15f, -17.36f);
                PointL6.transform.position = new Vector3(3.12f, 2.31f, -20.54f);
                break;
            case "yuka01":
            case "yuka02":
            case "yuka03":
                PointL1.transform.position = new Vector3(10.56f, 2.06f, -2.65f);
                PointL2.transform.position = new Vector3(3.12f, 2.31f, -20.54f);
                PointL3.transform.position = new Vector3(12f, 2.16f, -30.71f);
                PointL4.transform.position = new Vector3(8.53f, 7.14f, -24.39f);
                PointL5.transform.position = new Vector3(8.53f, 7.14f, -13.08f);
                PointL6.transform.position = new Vector3(8.53f, 7.14f, -5.83f);

                break;
            case "yuka04":
            case "yuka05":
            case "yuka06":
            case "yuka07":
            case "yuka07_2":
            case "yuka10":
                PointL1.transform.position = new Vector3(12f, 2.16f, -30.71f);
                PointL2.transform.position = new Vector3(16.11f, 7.14f, -25.39f);
                PointL3.transform.position = new Vector3(15.92f, 7.14f, -4.61f);
                PointL4.transform.position = new Vector3(17.27f, 7.14f, -12.7f);
                PointL5.transform.position = new Vector3(18.72f, 4.24f, -16.39f);
                PointL6.transform.position = new Vector3(17.31f, 3.4f, -24.99f);

                break;
            case "yuka08":
                PointL1.transform.position = new Vector3(10.56f, 2.06f, -2.65f);
                PointL2.transform.position = new Vector3(12.65f, 2.31f, 11.91f);
                PointL3.transform.position = new Vector3(-6.25f, 2.26f, 11.93f);
                PointL4.transform.position = new Vector3(-7.55f, 2.07f, -4.65f);
                PointL5.transform.position = new Vector3(-7.45f, 2.15f, -17.36f);
                PointL6.transform.position = new Vector3(3.26f, 2.31f, -15.64f);
                break;

            case "kabe_monzen":
                // Reached every frame on kabe_monzen; toMori's EVcamfrag check makes the scene
                // change start only once.
                toMori();
                break;

            case "kabe_katsugiO":
                // Called on every frame the player is on the katsugi wall, with 1 for the upper
                // wall and 2 for the lower.
                Obj_koukaScript.toKatsugiStop(1);
                break;
            case "kabe_katsugiU":
                Obj_koukaScript.toKatsugiStop(2);
                break;
            case "kabe_yayoiLook":
                toYayoiLook();
                break;

        }

        // Runs after the layout switch, so while EVcamfrag is 1000 light 6 follows EVcam01 and is
        // dimmed. On any other value its warm colour is restored every frame.
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            PointL6.transform.position = EVcam01.transform.position;
            PointL6Light.color = new Color(0.15f, 0.15f, 0.14f, 1);
        }
        else
        {
            PointL6Light.color = new Color(0.78f, 0.78f, 0.59f, 1);
        }

        // The enkeiOut mesh shows only on these three surfaces and hides on all others.
        if (bokoName == "yuka08" || bokoName == "yuka09" || bokoName == "kabe_yayoiLook")
        {
            enkeiOutRend.enabled = true;
        }
        else
        {
            enkeiOutRend.enabled = false;
        }

        // Cloud layers turn around local Z, kumo01 twice as fast as kumo.
        kumo.transform.Rotate(0, 0, -1.5f * Time.deltaTime);
        kumo01.transform.Rotate(0, 0, -3.0f * Time.deltaTime);
        // Offsets come from total time, so the scroll is continuous; at Time.time = 100, offset is
        // 1.2 and offset2 is -5.
        float offset = Time.time * 0.012f;
        float offset2 = Time.time * -0.05f;

        // Water stops scrolling while the fade panel is fully opaque; toYayoiLook sets that alpha
        // to 1.
        if (fadePanel.color.a != 1)
        {
            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                // In the boss fight only the water surface scrolls, through the three named
                // texture properties; mizusoko keeps its last offset.
                if (GlobalSetScript.joutaiList.Contains("Battle_Boss2"))//ボス戦の場合
                {
                    suimenMat.SetTextureOffset("_BaseMap", new Vector2(offset,0));
                    suimenMat.SetTextureOffset("_1st_ShadeMap", new Vector2(offset,0));
                    suimenMat.SetTextureOffset("_2nd_ShadeMap", new Vector2(offset,0));
                }
                else
                {
                    suimenMat.mainTextureOffset = new Vector2(offset, 0);
                    mizusokoMat.mainTextureOffset = new Vector2(offset2, 0);
                }
            }
            else
            {
                suimenMat.mainTextureOffset = new Vector2(offset, 0);
                mizusokoMat.mainTextureOffset = new Vector2(offset2, 0);
            }
        }

        //ボタン押下中かつメッセージ表示中は、オブジェクト所持のコリジョンを有効化する
        if (player0.GetButton("CheckObject") && messageText.text != string.Empty)
        {   
            // While the button is held and a message is showing, the colliders stay on.
            foreach(GameObject Checkable in dokasuMono)
            {
                Checkable.GetComponent<MeshCollider>().enabled = true;
            }
        }
        // Releasing the button always turns the colliders back on.
        if (player0.GetButtonUp("CheckObject"))
        {
            foreach(GameObject Checkable in dokasuMono)
            {
                Checkable.GetComponent<MeshCollider>().enabled = true;
            }
        }

        //Global_NullのJimaeFlagがfalseであれば、ゲーム内マウスカーソルのx,y座標いずれかがゲーム画面x,y座標の枠外だったらreturnする。
        //trueならCursorUIのx,y座標チェック
        if (!GlobalSetScript.JimaeFrag)
        {
            // The cursor must lie strictly inside a band of the screen. On 1920x1080 that is x
            // from about 138 to 1401 and y from about 105 to 1056; outside it, the rest of Update
            // is skipped.
            if (Input.mousePosition.x <= Screen.width * 0.071875f)
            {
                return;
            }
            else if (Input.mousePosition.x >= Screen.width * 0.7296875f)
            {
                return;
            }
            else if (Input.mousePosition.y <= Screen.height * 0.0972f)
            {
                return;
            }
            else if (Input.mousePosition.y >= Screen.height * 0.9777f)
            {
                return;
            }
        }
        else
        {
            // Same band, tested against the on-screen CursorUI transform instead of the mouse when
            // JimaeFrag is true.
            if (CursorUI.transform.position.x <= Screen.width * 0.071875f)
            {
                return;
            }
            else if (CursorUI.transform.position.x >= Screen.width * 0.7296875f)
            {
                return;
            }
            else if (CursorUI.transform.position.y <= Screen.height * 0.0972f)
            {
                return;
            }
            else if (CursorUI.transform.position.y >= Screen.height * 0.9777f)
            {
                return;
            }
        }

        // The crickCanNot flag blocks the collider handling below, but the checks above have
        // already run.
        if (GlobalSetScript.joutaiList.Contains("crickCanNot"))
        {
            return;
        }

        //右スティック押下した瞬間、オブジェクト所持のコリジョンを無効にする
        if (player0.GetButtonDown("CheckObject"))
        {
            // Turning the colliders off on button-down lets checks pass through the carried
            // objects.
            foreach(GameObject Checkable in dokasuMono)
            {
                Checkable.GetComponent<MeshCollider>().enabled = false;
            }
        }

        // Runs after the disable step, so when the button goes down while a message is already
        // showing, the colliders are switched off and back on in the same frame.
        if (player0.GetButton("CheckObject") && messageText.text != string.Empty)
        {
            foreach(GameObject Checkable in dokasuMono)
            {
                Checkable.GetComponent<MeshCollider>().enabled = true;
            }
        }
        if (player0.GetButtonUp("CheckObject"))
        {
            foreach(GameObject Checkable in dokasuMono)
            {
                Checkable.GetComponent<MeshCollider>().enabled = true;
            }
        }
    }

    void LateUpdate()
    {
        // LateUpdate runs after the player has moved this frame. For PC y = 10, enkei y becomes 10
        // × 0.246 + 91.116 = 93.576, while x and z are kept.
        Vector3 enkeiPos = enkei.transform.position;
        enkei.transform.position = new Vector3(enkeiPos.x, PC.transform.position.y * 0.246f + 91.116f, enkeiPos.z);
    }

    /// <summary>
    /// Spawns the wall triggers. Their names must match the cases in Update's switch.
    /// </summary>
    void ykkbOut_Load()
    {
        if (true)
        {
            GameObject kabe_mon = Instantiate(kabe_mon_prfb);
            // Renaming to the prefab name drops Unity's "(Clone)" suffix, so the name matches the
            // cases in Update's switch and the lookups by name elsewhere.
            kabe_mon.name = kabe_mon_prfb.name;
        }
        if (!GlobalSetScript.joutaiList.Contains("kisaka_Opened"))
        {
            GameObject camkabe_omote = Instantiate(camkabe_omote_prfb);
            camkabe_omote.name = camkabe_omote_prfb.name;
            // Added so the CheckObject handling in Update toggles its MeshCollider.
            dokasuMono.Add(camkabe_omote);
        }
        // The two katsugi walls are spawned together, and only when hashigo_Katsugi is set.
        if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
        {
            GameObject kabe_katsugiO = Instantiate(kabe_katsugiO_prfb);
            kabe_katsugiO.name = kabe_katsugiO_prfb.name;
            GameObject kabe_katsugiU = Instantiate(kabe_katsugiU_prfb);
            kabe_katsugiU.name = kabe_katsugiU_prfb.name;
        }
        // Spawned only between fusuma3F_Opened and yayoi_Looked, so the event can trigger at most
        // once per save state.
        if (GlobalSetScript.joutaiList.Contains("fusuma3F_Opened") && !GlobalSetScript.joutaiList.Contains("yayoi_Looked"))
        {
            kabe_yayoiLook = Instantiate(kabe_yayoiLook_prfb);
            kabe_yayoiLook.name = kabe_yayoiLook_prfb.name;
        }
    }

    /// <summary>
    /// Spawned on every load with no flag check.
    /// </summary>
    void clone_hishigata()// ひし形の鍵モデル生成
    {
        GameObject hishigata = Instantiate(hishigata_prfb);
        hishigata.name = hishigata_prfb.name;
    }


    /// <summary>
    /// Each itemUDList entry is read at index 1, so every entry needs at least two elements. The
    /// key is skipped if it is held or hnrS_Opened is set.
    /// </summary>
    void cloneKey_R()//鍵生成
    {
        for (int i = 0; i < kazu; i++)
        {
            if (GlobalSetScript.itemUDList[i][1] == "key_R")
            {
                return;
            }
        }
        if (GlobalSetScript.joutaiList.Contains("hnrS_Opened"))
        {
            return;
        }

        GameObject key_R = Instantiate(key_R_prfb);
        key_R.name = key_R_prfb.name;
    }
    /// <summary>
    /// Spawned only while mon_Opened is absent.
    /// </summary>
    void cloneDB_mon()//門の開いたドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("mon_Opened"))
        {
            return;
        }
        GameObject door_mon_Open = Instantiate(db_door_mon_prfb);
        door_mon_Open.name = db_door_mon_prfb.name;
    }
    void cloneDB_1F()//玄関の開いたドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("1F_Opened"))
        {
            return;
        }

        GameObject db_door_1F = Instantiate(db_door_1F_prfb);
        db_door_1F.name = db_door_1F_prfb.name;
    }
    /// <summary>
    /// Needs kisaka_Opened and no 2Fb_Opened. This is the opposite gate to the omote and ura doors,
    /// so those doors and this one never spawn together.
    /// </summary>
    void cloneDB_2Fb()//鍵により開いた分岐元のドア生成
    {
        if (!GlobalSetScript.joutaiList.Contains("kisaka_Opened"))
        {
            return;
        }

        if (GlobalSetScript.joutaiList.Contains("2Fb_Opened"))
        {
            return;
        }

        GameObject db_door_2Fb = Instantiate(db_door_2Fb_prfb);
        db_door_2Fb.name = db_door_2Fb_prfb.name;

    }
    /// <summary>
    /// Spawned only before kisaka_Opened; after that, kisakaSetUp rotates the scene's door_omote
    /// and door_ura instead.
    /// </summary>
    void cloneDB_omote()//表御簾ドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("kisaka_Opened"))
        {
            return;
        }

        GameObject db_door_omote = Instantiate(db_door_omote_prfb);
        db_door_omote.name = db_door_omote_prfb.name;
    }
    void cloneDB_ura()//裏御簾のドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("kisaka_Opened"))
        {
            return;
        }

        GameObject db_door_ura = Instantiate(db_door_ura_prfb);
        db_door_ura.name = db_door_ura_prfb.name;
    }
    void cloneDB_hnrS()//納戸（北）のドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("hnrS_Opened"))
        {
            return;
        }

        GameObject db_door_hnrS = Instantiate(db_door_hnrS_prfb);
        db_door_hnrS.name = db_door_hnrS_prfb.name;
    }
    void cloneDB_hnrW()//納戸（西）のドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("hnrW_Opened"))
        {
            return;
        }

        GameObject db_door_hnrW = Instantiate(db_door_hnrW_prfb);
        db_door_hnrW.name = db_door_hnrW_prfb.name;
    }
    /// <summary>
    /// Spawns the door and the pleat as a pair, and only once pomp_Turned is set.
    /// </summary>
    public void cloneDB_hishi()//ひしがたドア生成
    {
        if (GlobalSetScript.joutaiList.Contains("pomp_Turned"))
        {
            GameObject db_hishigata = Instantiate(db_hishigata_prfb);
            db_hishigata.name = db_hishigata_prfb.name;

            GameObject hishi_pleat = Instantiate(hishi_pleat_prfb);
            hishi_pleat.name = hishi_pleat_prfb.name;
        }
    }

    /// <summary>
    /// Always spawned. The Animator integer kusabiNow is 1 after 2Fb_Opened and 0 before it.
    /// </summary>
    void cloneKusabi()//鍵に使う楔生成
    {
        GameObject kusabi = Instantiate(kusabi_prfb);
        kusabi.name = kusabi_prfb.name;

        Animator kusabiAnim = kusabi.GetComponent<Animator>();

        if (!GlobalSetScript.joutaiList.Contains("2Fb_Opened"))
        {
            kusabiAnim.SetInteger("kusabiNow", 0);
        }
        else
        {
            kusabiAnim.SetInteger("kusabiNow", 1);
        }
    }

    /// <summary>
    /// Spawned until kusuriGet12 is set.
    /// </summary>
    void clone_kusuri()//腕輪モデル生成
    {
        if (!GlobalSetScript.joutaiList.Contains("kusuriGet12"))
        {
            GameObject darani_model = Instantiate(darani_model_12_prfb);
            darani_model.name = darani_model_12_prfb.name;
        }
    }

    /// <summary>
    /// The three models are checked independently, so any mix of them can be present.
    /// </summary>
    void clone_mokkan()//木簡モデル生成
    {
        if (!GlobalSetScript.joutaiList.Contains("mokkanGet_9"))
        {
            GameObject mokkan_model = Instantiate(mokkan_model_prfb);
            mokkan_model.name = mokkan_model_prfb.name;
        }

        if (!GlobalSetScript.joutaiList.Contains("mokkanGet17"))
        {
            GameObject mokkan_model_17 = Instantiate(mokkan_model_17_prfb);
            mokkan_model_17.name = mokkan_model_17_prfb.name;
        }

        if (!GlobalSetScript.joutaiList.Contains("mokkanGet18"))
        {
            GameObject mokkan_model_18 = Instantiate(mokkan_model_18_prfb);
            mokkan_model_18.name = mokkan_model_18_prfb.name;
        }
    }

    /// <summary>
    /// Uses the same conditions as cloneKey_R, so this light spawns exactly when the key does.
    /// </summary>
    void cloneHikari1()//1Fの光源生成
    {
        for (int i = 0; i < kazu; i++)
        {
            if (GlobalSetScript.itemUDList[i][1] == "key_R")
            {
                return;
            }
        }
        if (GlobalSetScript.joutaiList.Contains("hnrS_Opened"))
        {
            return;
        }

        GameObject o = Instantiate(ef_hikari1_prfb);
        o.name = ef_hikari1_prfb.name;
    }

    /// <summary>
    /// While the gate is closed, the scene's door_monL and door_monR are parented under the spawned
    /// mon_temp children with their colliders off. Setting Transform.parent keeps their world pose,
    /// and from then on they move with the temp objects.
    /// </summary>
    void monSetUp()
    {
        if (GlobalSetScript.joutaiList.Contains("mon_Opened"))
        {
            return;
        }

        GameObject mon_temp = Instantiate(mon_temp_prfb);
        mon_temp.name = mon_temp_prfb.name;
        GameObject monL = GameObject.Find("door_monL");
        GameObject monR = GameObject.Find("door_monR");
        GameObject monL_temp = mon_temp.transform.Find("monL_temp").gameObject;
        GameObject monR_temp = mon_temp.transform.Find("monR_temp").gameObject;
        monL.GetComponent<MeshCollider>().enabled = false;
        monR.GetComponent<MeshCollider>().enabled = false;
        monL.transform.parent = monL_temp.transform;
        monR.transform.parent = monR_temp.transform;
    }

    /// <summary>
    /// When kisaka_Opened is set, both doors are turned to opposite yaws (-90 and 90); otherwise
    /// they keep their scene pose.
    /// </summary>
    void kisakaSetUp()
    {
        GameObject dooromote = GameObject.Find("door_omote");
        GameObject doorura = GameObject.Find("door_ura");
        if (GlobalSetScript.joutaiList.Contains("kisaka_Opened"))
        {
            dooromote.transform.eulerAngles = new Vector3(-90f, -90, 0);
            doorura.transform.eulerAngles = new Vector3(-90f, 90, 0);
        }
    }
    /// <summary>
    /// A turned pump faces yaw 90. Otherwise it faces 180, and pomp1 through pomp3 each get
    /// pompPropatyChange by name.
    /// </summary>
    void pompSetUp()
    {
        GameObject pompOya = GameObject.Find("pompOya");
        if (GlobalSetScript.joutaiList.Contains("pomp_Turned"))
        {
            pompOya.transform.eulerAngles = new Vector3(0, 90f, 0);
        }
        else
        {
            pompOya.transform.eulerAngles = new Vector3(0, 180f, 0);
            for (int i = 1; i <= 3; i++)
            {
                GameObject pomp = GameObject.Find("pomp" + i);
                pomp.SendMessage("pompPropatyChange");
            }
        }
    }

    /// <summary>
    /// Update calls this every frame on kabe_monzen; the check for 1 stops a second fade and a
    /// second Invoke.
    /// </summary>
    void toMori()
    {
        if (GlobalSetScript.EVcamfrag == 1)
        {
            return;
        }
        GlobalSetScript.EVcamfrag = 1;
        FadeScript.gamenFadeStart("OUT", "Black");
        BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
        // Gives the black fade and the BGM fade one second before goMori loads the scene.
        Invoke("goMori", 1f);
    }

    void goMori()
    {
        // Set before LoadScene so the value is in GlobalSet when the load starts.
        GlobalSetScript.EVcamfrag = 101;
        SceneManager.LoadScene("Scene_Mori");
    }

    /// <summary>
    /// Returns for any nonzero EVcamfrag, so it cannot start during the gate exit or another event.
    /// </summary>
    void toYayoiLook()
    {
        if (GlobalSetScript.EVcamfrag>=1)
        {
            return;
        }
        //PCのアニメーター用ドアフラグを0
        //PCのコントローラをオフにしておく。
        GlobalSetScript.EVcamfrag = 1;
        controller.enabled = false;
        // Destroying the wall stops later contacts with it; the EVcamfrag value set above already
        // blocks repeats.
        Destroy(kabe_yayoiLook);
        animatorPC.SetInteger("nowKey", 0);
        // A fully opaque panel also pauses the water scrolling in Update.
        fadePanel.color = new Color(0, 0, 0, 1); //黒で初期化しておく
        camTempLegacy.SendMessage("RTEV_yayoiLook1");

    }

    /// <summary>
    /// Only "Scene" enabled CamSwapOut in Start. The Find calls check that the camera objects still
    /// exist before the cached references are used.
    /// </summary>
    void OnDestroy()
    {
        if (sceneName == "Scene")
        {
            if (GameObject.Find("cam_Main") != null)
            {
                cam_Main.GetComponent<CamSwapOut>().enabled = false;
            }
            if (GameObject.Find("cam_syukan") != null)
            {
                cam_syukan.GetComponent<CamSwapOut>().enabled = false;
            }
        }
    }
}
