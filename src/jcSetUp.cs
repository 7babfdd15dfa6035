/*
 * Creates a model from jcprfb, places it according to flags in GlobalSet.joutaiList, drives its
 * Animator integer "jc_Now" from player 0's input while "jocyu_Katsugi" holds, and tracks its hit
 * points. Start caches objects found by name, then jocyuSetUp instantiates and tints the model and
 * chooses its position, pose and parent. Update applies the same chain of blocking checks and
 * input mapping as hsgSetUp.Update. The public methods jocyuDamageUke, jcForDown and jcForDowned
 * change HP and flags. Reaching zero HP runs jocyuDead, which starts a camera clip, sound and
 * fade, then sends "gameover2" to PC four seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

public class jcSetUp : MonoBehaviour
{
    private string sceneName;
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;
    /// <summary>
    /// Holds jcOsowareFrag, which decides whether a hit in jocyuDamageUke costs HP; jcForDown
    /// clears it.
    /// </summary>
    private Obj_kouka Obj_koukaScript;
    private Fade FadeScript;

    private Text messageText;
    private Image Btn_Close;
    private Image fadePanel;
    private Image bladyPanel;

    private GameObject PC;
    private PCmotion PCmotionScript;
    /// <summary>
    /// First Animator found under PC; jocyuDead writes its "nowKey" integer.
    /// </summary>
    private Animator animator;

    private GameObject camTempLegacy;
    /// <summary>
    /// Legacy Animation on camTempLegacy. The damage and down methods check its clip name, and
    /// jocyuDead plays a clip loaded at runtime on it.
    /// </summary>
    private Animation animCam;
    private AnimationClip camClip1;
    private Camera EVcam01;

    private GameObject BGM_Looper;

    private GameObject Event_SE1;
    private eventSE eventSE1Script;

    /// <summary>
    /// Prefab for the model; it must be assigned before Start, since jocyuSetUp instantiates it.
    /// </summary>
    public GameObject jcprfb;

    private GameObject jc;
    private Animator animatorJC;

    private GameObject JCmodel;
    private Renderer JCrend;

    private GameObject hair1;
    private Renderer hair1rend;

    private GameObject hair2;
    private Renderer hair2rend;

    /// <summary>
    /// Set to 80 in jocyuSetUp and lowered by 10 per counted hit, so the eighth counted hit (80
    /// down to 0) triggers jocyuDead. It is public, so other components can read or change it.
    /// </summary>
    public int jocyuHP;

    private Player player0;

    private void Start()
    {
        player0 = ReInput.players.GetPlayer(0);

        sceneName = SceneManager.GetActiveScene().name;
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();
        FadeScript = Global_Null.GetComponent<Fade>();

        messageText = GameObject.Find("message").GetComponent<Text>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        bladyPanel = GameObject.Find("bladyPanel").GetComponent<Image>();

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponentInChildren<Animator>();

        camTempLegacy = GameObject.Find("camTempLegacy");
        animCam = camTempLegacy.GetComponent<Animation>();

        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        BGM_Looper = GameObject.Find("BGM_Looper");

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();

        // Runs only after every reference above is cached, because the tinting and placement code
        // read GlobalSetScript and PC.
        jocyuSetUp();
    }

    private void jocyuSetUp()
    {
        // HP is reset on every call, even when the method then returns before creating any model.
        jocyuHP = 80;

        // In Scene_Mori before Clear_Boss3, no companion is created: jc and animatorJC stay null
        // and Update does nothing.
        if (sceneName == "Scene_Mori"
            && GlobalSetScript.joutaiList.Contains("Clear_Boss3") == false)
        {
            return;
        }

        // ---- ここから ----
        jc = Instantiate(jcprfb);
        jc.name = jcprfb.name;
        animatorJC = jc.GetComponent<Animator>();

        // Tinting needs jc assigned. The child indices used here (1 to 4, then 2) depend on the
        // prefab's child order.
        jocyuMatColorSet();

        // Child 2's renderer is switched from the flag alone here; nothing later in this class
        // touches it again.
        GameObject ryoutedama = jc.gameObject.transform.GetChild(2).gameObject;
        Renderer rend = ryoutedama.GetComponent<Renderer>();

        // ---- 両手で持ってないなら、表示する ----
        if (GlobalSetScript.joutaiList.Contains("jocyu_Kaihou") == false)
        {
            rend.enabled = true;
        }
        else
        {
            rend.enabled = false;
        }

        // Reached in any scene once "Clear_Boss3" is set. The model then keeps the transform it
        // got from Instantiate, and none of the handle or flag-based placement below applies.
        if (GlobalSetScript.joutaiList.Contains("Clear_Boss3"))
        {
            return;
        }

        // Default placement used when none of the flags tested below match; the later branches
        // overwrite it.
        jc.transform.position = new Vector3(8.22f, 0.425f, -19.21f);
        jc.transform.eulerAngles = new Vector3(0, 180f, 0);

        // ---- handle未触なら ----
        if (GlobalSetScript.joutaiList.Contains("handle_Set") == false)
        {
            // Without "handle_Set", the scene object temochi_handle is detached and reattached to
            // the left-hand bone of the new model. The bone's world position and rotation are
            // copied first, so the object sits in the hand and follows its animation. Both the
            // object and the bone path must exist; otherwise Find returns null and the next access
            // throws.
            GameObject tehandle = GameObject.Find("temochi_handle");
            tehandle.transform.parent = null;
            GameObject jcte = jc.transform.Find("jocyu/koshi/mune/ude_L/hiji_L/te_L").gameObject;
            tehandle.transform.position = jcte.transform.position;
            tehandle.transform.eulerAngles = jcte.transform.eulerAngles;
            tehandle.transform.parent = jcte.transform;
        }

        // ---- 来殿から戻って来た時は、そこを基点にする ----
        if (GlobalSetScript.joutaiList.Contains("yayoi_Looked"))
        {
            // The flags are tested in order and only the first match applies: "yayoi_Looked",
            // "jocyu_Kaihou", "jocyu_Nekase", then "jocyu_Katsugi". Example: with both
            // "jocyu_Kaihou" and "jocyu_Katsugi" set, the model gets jc_Now 2 at the fixed spot
            // and is not parented to PC.
            animatorJC.SetInteger("jc_Now", 0);
            jc.transform.position = new Vector3(8.285f, -2.936f, -13.72f);
            jc.transform.eulerAngles = new Vector3(0, 105f, 0);
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Kaihou"))
        {
            animatorJC.SetInteger("jc_Now", 2);
            jc.transform.position = new Vector3(8.5f, -2.936f, -13.822f);
            jc.transform.eulerAngles = new Vector3(0, 90f, 0);
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Nekase"))
        {
            animatorJC.SetInteger("jc_Now", 2);
            jc.transform.position = new Vector3(8.5f, -2.936f, -13.822f);
            jc.transform.eulerAngles = new Vector3(0, 90f, 0);
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
        {
            // Only this branch parents the model to PC, copying PC's pose first so it follows PC
            // as the hsgSetUp model does. Update's input mapping is active only under this flag.
            animatorJC.SetInteger("jc_Now", 10);
            jc.transform.position = PC.transform.position;
            jc.transform.eulerAngles = PC.transform.eulerAngles;
            jc.transform.parent = PC.transform;
        }
    }

    /// <summary>
    /// Writes grey tints into the shared materials of children 1 to 4 and both hair meshes: 0.59
    /// for Scene_Mori, 0.51 for Scene_IN. Any other scene leaves them unchanged. With "soutaiIDOU"
    /// it also sets _BaseColor and both shade colours. Values written through sharedMaterial stay
    /// on the material for every renderer using it. jc_MatReset writes the Scene_Mori values again
    /// in its OnDestroy.
    /// </summary>
    private void jocyuMatColorSet()
    {
        switch (sceneName)
        {
            case "Scene_Mori":

                // GetChild throws if the model has fewer than five children, so the prefab must
                // keep children 0 to 4.
                for (int i = 1; i <= 4; ++i)
                {
                    JCmodel = jc.gameObject.transform.GetChild(i).gameObject;
                    JCrend = JCmodel.GetComponent<Renderer>();
                    JCrend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
                    if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
                    {
                        JCrend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                        JCrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                        JCrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
                    }
                }

                // Transform.Find with a slash-separated path walks nested children; both hair
                // objects must exist at exactly these paths.
                hair1 = jc.transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair1").gameObject;
                hair1rend = hair1.GetComponent<Renderer>();
                hair1rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

                hair2 = jc.transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair2").gameObject;
                hair2rend = hair2.GetComponent<Renderer>();
                hair2rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

                if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
                {
                    hair1rend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                    hair1rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                    hair1rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));

                    hair2rend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                    hair2rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                    hair2rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
                }

                break;
            case "Scene_IN":

                for (int i = 1; i <= 4; ++i)
                {
                    JCmodel = jc.gameObject.transform.GetChild(i).gameObject;
                    JCrend = JCmodel.GetComponent<Renderer>();
                    JCrend.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));
                    if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
                    {
                        JCrend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                        JCrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                        JCrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));
                    }
                }

                hair1 = jc.transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair1").gameObject;
                hair1rend = hair1.GetComponent<Renderer>();
                hair1rend.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));

                hair2 = jc.transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair2").gameObject;
                hair2rend = hair2.GetComponent<Renderer>();
                hair2rend.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));

                if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
                {
                    hair1rend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                    hair1rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                    hair1rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));

                    hair2rend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f, 0.746f, 0.746f, 1.0f));
                    hair2rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f, 0.542f, 0.542f, 1.0f));
                    hair2rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f, 0.373f, 0.373f, 1.0f));
                }
                break;
        }
    }

    /// <summary>
    /// No "hashigo_Katsugi" gate here; the null check on jc stops Update when jocyuSetUp created no
    /// model.
    /// </summary>
    private void Update()
    {
        if (jc == null) return;

        // ---- 会話中なので、return ----
        if (messageText.text != string.Empty
                || Btn_Close.rectTransform.localPosition.y > -360)
        {
            return;
        }

        // ---- ここからアニメーションSTART ----
        animatorJC.speed = 1.0f;

        // ---- 動作不能状態なので、returnする ----
        if (PCmotionScript.ATfrag >= 1)
        {
            return;
        }

        // ---- 演出中なので、returnする ----
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }

        // ---- 上昇中なので、returnする ----
        if (GlobalSetScript.joutaiList.Contains("hashigo_Up"))
        {
            return;
        }

        // ---- フェードイン中なので、returnする ----
        if (fadePanel.color.a != 0.0f)
        {
            return;
        }

        // ---- ここからPCの入力に対する反応 ----
        if (player0.GetButton("FirstPersonViewing") == true)
        {
            // FirstPersonViewing is checked before "jocyu_Nekase" and "jocyu_Kaihou", so it
            // returns early in every state and writes 10 only while "jocyu_Katsugi" holds.
            if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
            {
                animatorJC.SetInteger("jc_Now", 10);
            }
            return;
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Nekase"))
        {
            // Under "jocyu_Nekase" or "jocyu_Kaihou", Update leaves jc_Now unchanged, so the value
            // from jocyuSetUp or another caller stays.
            return;
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Kaihou"))
        {
            return;
        }
        else if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
        {
            // Same precedence as in hsgSetUp. CheckObject comes first. ResetCam, negative Vertical
            // and a small stick deflection follow, each only with "soutaiIDOU". The per-axis
            // mapping comes last. Example: without "soutaiIDOU", Vertical 0.4 gives 11 and
            // Vertical -0.4 gives 12.
            if (player0.GetButton("CheckObject") == true)
            {
                animatorJC.SetInteger("jc_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                        && player0.GetButton("ResetCam") == true)
            {
                animatorJC.SetInteger("jc_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                        && player0.GetAxis("Vertical") < 0)
            {
                animatorJC.SetInteger("jc_Now", 12);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                && (player0.GetAxis("Horizontal_stick") != 0 || player0.GetAxis("Vertical_stick") != 0)
                && (Mathf.Abs(player0.GetAxis("Horizontal_stick")) < 0.1f && Mathf.Abs(player0.GetAxis("Vertical_stick")) < 0.1f))
            {
                animatorJC.SetInteger("jc_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false)
            {
                if (player0.GetAxis("Vertical") == 0)
                {
                    if (player0.GetAxis("Horizontal") == 0)
                    {
                        animatorJC.SetInteger("jc_Now", 10);
                    }
                    else if (player0.GetAxis("Horizontal") < 0)
                    {
                        animatorJC.SetInteger("jc_Now", 11);
                    }
                    else if (player0.GetAxis("Horizontal") > 0)
                    {
                        animatorJC.SetInteger("jc_Now", 12);
                    }
                }
                else if (player0.GetAxis("Vertical") > 0)
                {
                    animatorJC.SetInteger("jc_Now", 11);
                }
                else if (player0.GetAxis("Vertical") < 0)
                {
                    animatorJC.SetInteger("jc_Now", 12);
                }
            }
            else
            {
                // Every nonzero stick direction maps to 11 here; only a centred stick gives 10.
                if (player0.GetAxis("Vertical_stick") == 0)
                {
                    if (player0.GetAxis("Horizontal_stick") == 0)
                    {
                        animatorJC.SetInteger("jc_Now", 10);
                    }
                    else if (player0.GetAxis("Horizontal_stick") < 0)
                    {
                        animatorJC.SetInteger("jc_Now", 11);
                    }
                    else if (player0.GetAxis("Horizontal_stick") > 0)
                    {
                        animatorJC.SetInteger("jc_Now", 11);
                    }
                }
                else if (player0.GetAxis("Vertical_stick") > 0)
                {
                    animatorJC.SetInteger("jc_Now", 11);
                }
                else if (player0.GetAxis("Vertical_stick") < 0)
                {
                    animatorJC.SetInteger("jc_Now", 11);
                }
            }
        }
    }

    /// <summary>
    /// Public hit handler. After the fade and camera-clip guards it sets jc_Now to 3. HP drops only
    /// while Obj_kouka's jcOsowareFrag is true, so once jcForDown clears that flag, hits still play
    /// the reaction at no cost. Example: from 20, two counted hits give 10 and then 0, and the
    /// second one calls jocyuDead. A model must exist, since animatorJC is used directly.
    /// </summary>
    public void jocyuDamageUke()
    {
        // ---- フェードイン中なので、returnする ----
        if (fadePanel.color.a != 0.0f)
        {
            return;
        }

        // ---- 事切れカメラなので、return ----
        if (animCam.clip.name == "camTemp_jcDead")
        {
            return;
        }

        animatorJC.SetInteger("jc_Now", 3);
        if (Obj_koukaScript.jcOsowareFrag == true)
        {
            jocyuHP = jocyuHP - 10;
            if (jocyuHP <= 0)
            {
                jocyuDead();
            }
        }
    }

    /// <summary>
    /// Runs when HP reaches zero. It hides the renderers of PC's children 0 to 6 (PC needs at least
    /// seven children), zeroes the PC animator's nowKey, turns fadePanel off and bladyPanel on, and
    /// triggers go_jc_taorekomi. EVcamfrag ends at 1000, which is at least 1, so from then on both
    /// this class's Update and hsgSetUp's Update return early.
    /// </summary>
    private void jocyuDead()
    {
        for (int i = 0; i <= 6; ++i)
        {
            GameObject PCObj = PC.gameObject.transform.GetChild(i).gameObject;
            PCObj.GetComponent<Renderer>().enabled = false;
        }
        GlobalSetScript.EVcamfrag = 1;
        animator.SetInteger("nowKey", 0);
        // fadePanel stays disabled until jocyuDead_fade re-enables it; its colour alpha, which the
        // fade guards read, is not changed here.
        fadePanel.enabled = false;
        bladyPanel.enabled = true;
        animatorJC.SetTrigger("go_jc_taorekomi");

        GlobalSetScript.EVcamfrag = 1000;
        animCam = camTempLegacy.GetComponent<Animation>();
        // The clip is loaded from Resources at Others/camTemp_jcTaore, registered on the camera
        // Animation under its own name and played at once.
        camClip1 = Resources.Load("Others/camTemp_jcTaore") as AnimationClip;
        animCam.AddClip(camClip1, camClip1.name);
        animCam.Play(camClip1.name);

        EVcam01.fieldOfView = 50.0f;

        BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
        eventSE1Script.playSE_EV("OFF", "SE_jc_Dead", 0.59f);

        // Both timers start from this call: the black fade-out begins at 3 s and "gameover2" goes
        // to PC at 4 s. Invoke finds these methods by name, so renaming them breaks the timers.
        Invoke("jocyuDead_fade", 3.0f);
        Invoke("jocyuDead_after", 4.0f);
    }

    private void jocyuDead_fade()
    {
        fadePanel.enabled = true;
        FadeScript.gamenFadeStart("OUT", "Black");
    }

    private void jocyuDead_after()
    {
        PC.SendMessage("gameover2");
    }

    /// <summary>
    /// Clears jcOsowareFrag, so later jocyuDamageUke calls stop reducing HP, and triggers
    /// go_jc_taorekomi. It is skipped while the camera Animation's clip is camTemp_jcDead.
    /// </summary>
    public void jcForDown()
    {
        if (animCam.clip.name == "camTemp_jcDead")
        {
            return;
        }

        Obj_koukaScript.jcOsowareFrag = false;
        animatorJC.SetTrigger("go_jc_taorekomi");
    }

    /// <summary>
    /// Replaces GlobalSet.enResetFrag with a new list of eight codes, asks IN_World through
    /// SendMessage to run SetENposList with "INjocyuTaore", and swaps "jocyu_Himei" for
    /// "jocyu_Taore" in joutaiList.
    /// </summary>
    public void jcForDowned()
    {
        if (animCam.clip.name == "camTemp_jcDead")
        {
            return;
        }

        GlobalSetScript.enResetFrag = new List<string> { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt", };
        GameObject IN_World = GameObject.Find("IN_World");
        IN_World.SendMessage("SetENposList", "INjocyuTaore");

        // List.Remove drops only the first match and does nothing when the flag is absent, while
        // Add appends unconditionally, so a second call leaves "jocyu_Taore" in the list twice.
        GlobalSetScript.joutaiList.Remove("jocyu_Himei");
        GlobalSetScript.joutaiList.Add("jocyu_Taore");
    }
}
