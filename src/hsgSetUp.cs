/*
 * Spawns a model from hsgSkinprfb on the player object PC when GlobalSet's joutaiList holds
 * "hashigo_Katsugi", then picks its animation each frame from player 0's Rewired input. Start
 * caches scene objects found by name and runs hsg_katsugiSetUp, which instantiates the prefab,
 * tints its material for the current scene and parents it to PC so it follows the character.
 * Update first checks joutaiList, the dialogue UI, PCmotion.ATfrag, GlobalSet.EVcamfrag and the
 * fade panel alpha. Only when none of these blocks does it write the Animator integer "hsg_Now" as
 * 10, 11 or 12.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

public class hsgSetUp : MonoBehaviour
{
    /// <summary>
    /// Active scene name, captured once in Start; hsgMatColorSet switches on it.
    /// </summary>
    private string sceneName;
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;

    private Text messageText;
    private Image Btn_Close;
    private Image fadePanel;

    private GameObject PC;
    private PCmotion PCmotionScript;

    private AnimationClip camClip1;

    /// <summary>
    /// Prefab that hsg_katsugiSetUp instantiates; it must be assigned before that method runs.
    /// </summary>
    public GameObject hsgSkinprfb;

    private GameObject hsgSkin;
    private Animator animatorHSG;

    private GameObject HSGmodel;
    private Renderer HSGrend;

    /// <summary>
    /// Rewired player 0, the only input source Update reads.
    /// </summary>
    private Player player0;

    private void Start()
    {
        player0 = ReInput.players.GetPlayer(0);

        sceneName = SceneManager.GetActiveScene().name;
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        messageText = GameObject.Find("message").GetComponent<Text>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();

        // Setup happens only if the state is already present when this component starts, because
        // Start runs once.
        if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
        {
            hsg_katsugiSetUp();
        }
    }

    /// <summary>
    /// Each call instantiates a fresh copy and overwrites hsgSkin and animatorHSG, so Update drives
    /// only the newest one. The order matters: hsgSkin must be assigned before hsgMatColorSet reads
    /// it, and animatorHSG must be fetched before the initial hsg_Now of 10 is written.
    /// </summary>
    public void hsg_katsugiSetUp()
    {
        hsgSkin = Instantiate(hsgSkinprfb);
        hsgSkin.name = hsgSkinprfb.name;
        animatorHSG = hsgSkin.GetComponent<Animator>();

        hsgMatColorSet();

        animatorHSG.SetInteger("hsg_Now", 10);

        // PC's world position and rotation are copied before parenting so the model lines up with
        // PC; assigning transform.parent keeps that world pose, and from then on the model moves
        // and turns with PC.
        hsgSkin.transform.position = PC.transform.position;
        hsgSkin.transform.eulerAngles = PC.transform.eulerAngles;
        hsgSkin.transform.parent = PC.transform;
    }

    /// <summary>
    /// Tints the material of the spawned model's first child. Only "Scene" and "Scene_IN" are
    /// handled, and any other scene leaves the material untouched. Because sharedMaterial is
    /// written, the colour applies to every renderer that shares that material, not only this
    /// instance.
    /// </summary>
    private void hsgMatColorSet()
    {
        switch (sceneName)
        {
            case "Scene":
                // The prefab needs at least one child with a Renderer; GetChild(0) throws
                // otherwise.
                HSGmodel = hsgSkin.gameObject.transform.GetChild(0).gameObject;
                HSGrend = HSGmodel.GetComponent<Renderer>();
                HSGrend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
                break;
            case "Scene_IN":
                HSGmodel = hsgSkin.gameObject.transform.GetChild(0).gameObject;
                HSGrend = HSGmodel.GetComponent<Renderer>();
                HSGrend.sharedMaterial.SetColor("_Color", new Color(0.51f, 0.51f, 0.51f, 1.0f));
                break;
        }
    }

    /// <summary>
    /// Runs a fixed chain of early returns, then maps input to hsg_Now. Speed is reset to 1 only
    /// after the dialogue check passes, so while dialogue is shown the speed stays as other code
    /// left it. The later returns (ATfrag, EVcamfrag, hashigo_Up, fade) all leave it at 1.
    /// </summary>
    private void Update()
    {
        // ---- 状態がちがうので、return ----
        if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") == false)
        {
            return;
        }

        // ---- 会話中なので、return ----
        if (messageText.text != string.Empty
                || Btn_Close.rectTransform.localPosition.y > -360)
        {
            return;
        }

        // ---- ここからアニメーションSTART ----
        animatorHSG.speed = 1.0f;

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
            // Any nonzero alpha blocks this, so input is ignored until the fade panel is fully
            // transparent.
            return;
        }

        // ---- ここからPCの入力に対する反応 ----
        if (player0.GetButton("FirstPersonViewing") == true)
        {
            // Holding FirstPersonViewing takes priority over every other input: hsg_Now goes to 10
            // and no movement axis is read this frame.
            if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
            {
                animatorHSG.SetInteger("hsg_Now", 10);
            }
            return;
        }
        else if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
        {
            if (player0.GetButton("CheckObject") == true)
            {
                // The branch order sets precedence. CheckObject comes first. Then, only with
                // "soutaiIDOU", come ResetCam, negative Vertical and a small stick deflection. The
                // per-axis mapping comes last.
                animatorHSG.SetInteger("hsg_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                        && player0.GetButton("ResetCam") == true)
            {
                animatorHSG.SetInteger("hsg_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                        && player0.GetAxis("Vertical") < 0)
            {
                // Example: with "soutaiIDOU" present and Vertical at -0.3, this sets 12 before the
                // stick axes are examined at all.
                animatorHSG.SetInteger("hsg_Now", 12);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")
                && (player0.GetAxis("Horizontal_stick") != 0 || player0.GetAxis("Vertical_stick") != 0)
                && (Mathf.Abs(player0.GetAxis("Horizontal_stick")) < 0.1f && Mathf.Abs(player0.GetAxis("Vertical_stick")) < 0.1f))
            {
                // Example: a stick at (0.05, 0) is nonzero but below 0.1 on both axes, so it lands
                // here with 10; at (0.5, 0) it falls through to the final else.
                animatorHSG.SetInteger("hsg_Now", 10);
                return;
            }
            else if (GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false)
            {
                // Without "soutaiIDOU", the Vertical and Horizontal axes decide. With Vertical 0,
                // Horizontal -0.5 gives 11, 0.5 gives 12 and 0 gives 10. Any positive Vertical
                // gives 11 and any negative gives 12, whatever Horizontal is.
                if (player0.GetAxis("Vertical") == 0)
                {
                    if (player0.GetAxis("Horizontal") == 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 10);
                    }
                    else if (player0.GetAxis("Horizontal") < 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 11);
                    }
                    else if (player0.GetAxis("Horizontal") > 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 12);
                    }
                }
                else if (player0.GetAxis("Vertical") > 0)
                {
                    animatorHSG.SetInteger("hsg_Now", 11);
                }
                else if (player0.GetAxis("Vertical") < 0)
                {
                    animatorHSG.SetInteger("hsg_Now", 12);
                }
            }
            else
            {
                // With "soutaiIDOU", a stick reading that reaches here writes 11 for every nonzero
                // direction, and only a centred stick (0, 0) writes 10.
                if (player0.GetAxis("Vertical_stick") == 0)
                {
                    if (player0.GetAxis("Horizontal_stick") == 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 10);
                    }
                    else if (player0.GetAxis("Horizontal_stick") < 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 11);
                    }
                    else if (player0.GetAxis("Horizontal_stick") > 0)
                    {
                        animatorHSG.SetInteger("hsg_Now", 11);
                    }
                }
                else if (player0.GetAxis("Vertical_stick") > 0)
                {
                    animatorHSG.SetInteger("hsg_Now", 11);
                }
                else if (player0.GetAxis("Vertical_stick") < 0)
                {
                    animatorHSG.SetInteger("hsg_Now", 11);
                }
            }
        }
    }
}
