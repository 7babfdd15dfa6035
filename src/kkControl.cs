/*
 * Spawns the KK child at fixed spots when a faucet prompt is answered, and reacts when something
 * hits it. kk_Judge chooses the prompt text. jaguchi_hineru acts on the answer and calls
 * kkSyutsugen to place KK, show it and arm its collider, either at once or after a 1.266 s
 * retract. dmColData, reached from kkCollide, handles one hit per appearance: it tints the shared
 * materials, spawns an effect and disarms the collider. kk_frag (which faucet KK came from) and
 * enActionFrag (the hit latch) are shared by these paths, while Update mutes sound and pauses the
 * animator from global state.
 */
using UnityEngine;
using UnityEngine.UI;

public class kkControl : MonoBehaviour
{
    GameObject KK;
    GameObject kk_bodyModel;
    GameObject kk_teAtamaModel;
    Renderer kkRend1;
    Renderer kkRend2;
    GameObject colDM;
    /// <summary>
    /// Hit latch: 4 after dmColData takes a hit, set back to 0 by kkSyutsugen, so at most one hit
    /// is handled per appearance.
    /// </summary>
    int enActionFrag;
    /// <summary>
    /// 0 before any appearance, after a hit or after kk_Delete; 1 to 4 name the suidou_N faucet the
    /// current appearance came from.
    /// </summary>
    int kk_frag = 0;
    /// <summary>
    /// Spawn position and rotation set by the faucet handlers before kkSyutsugen; that method's
    /// parameters of the same names shadow these fields.
    /// </summary>
    Vector3 kkPos;
    Vector3 kkRot;
    GameObject Global_Null;
    GlobalSet GlobalSetScript;
    Obj_kouka Obj_koukaScript;
    GameObject message;
    Text messageText;
    GameObject PC;
    PCmotion PCmotionScript;
    Image Btn_Close;
    Animation KKanimationS;
    Animator ENanimator;
    string sceneName;

    AudioSource audioS;
    public AudioClip SE_NGhit;
    public AudioClip SE_MThit;
    public AudioClip SE_KGhit;
    public AudioClip SE_Out_kk;
    public AudioClip SE_In_kk;

    public GameObject PT_hitEN_prfb;

    void Awake()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        kk_bodyModel = transform.Find("KK/kyokotsu_body").gameObject;
        kk_teAtamaModel = transform.Find("KK/kyokotsu_teAtama").gameObject;
        kkRend1 = kk_bodyModel.GetComponent<Renderer>();
        // sharedMaterial edits change the material that every renderer using it shares, so the
        // base grey is set here and restored after hits and in OnDestroy.
        kkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        kkRend2 = kk_teAtamaModel.GetComponent<Renderer>();
        kkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        //2022/01/22　残像を取りやめた場合、E4マテリアルを使用できない為、彩度上げ、エミッションを追加
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            kkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            kkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    void Start()
    {
        colDM = transform.Find("KK/kyokotsu/koshi/mune/col_kk").gameObject;
        // The collider starts off; kkColladd turns it on 0.1 s after an appearance.
        colDM.GetComponent<MeshCollider>().enabled = false;
        enActionFrag = 0;
        kk_frag = 0;
        Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();
        message = GameObject.Find("message");
        messageText = message.GetComponent<Text>();
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();

        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
        KKanimationS = GetComponent<Animation>();
        KK = transform.Find("KK").gameObject;
        ENanimator = KK.GetComponent<Animator>();
        audioS = GetComponent<AudioSource>();
        // Hidden until the first kkSyutsugen; its Animator was cached just above.
        KK.SetActive(false);    //非表示
    }

    public void dmColData(GameObject WhatB, Vector3 WhereP)
    {
        // Every hit after the first is dropped until kkSyutsugen clears the latch; the latch is
        // set even when the object name matches no case below, which then does nothing else.
        if (enActionFrag == 4) { return; }
        enActionFrag = 4;
        // Only the sound differs per effect name; all four cases run kkSyoushitu at the contact
        // point.
        switch (WhatB.name)
        {
            case "ef_slash":
                playSE_kk("OFF", SE_NGhit, 0.85f);
                kkSyoushitu(WhereP);
                break;
            case "ef_slash2":
                playSE_kk("OFF", SE_NGhit, 0.85f);
                kkSyoushitu(WhereP);
                break;
            case "ef_bomb1":
                playSE_kk("OFF", SE_MThit, 0.85f);
                kkSyoushitu(WhereP);
                break;
            case "ef_kagami":
                playSE_kk("OFF", SE_KGhit, 0.85f);
                kkSyoushitu(WhereP);
                break;
        }
    }

    public void kk_Judge(GameObject thisModel)
    {
        // kk_frag N (1 to 4) is the faucet suidou_N already in use: with kk_frag 2, suidou_2 gets
        // the coming-out line and any other faucet gets the turn-on prompt; with kk_frag 0 every
        // faucet gets the prompt.
        if (kk_frag >= 1)
        {
            switch (kk_frag)
            {
                case 1:
                    if (thisModel.transform.name == "suidou_1")
                    {
                        message.SendMessage(
                            "mssr",
                            "蛇口から何かが出ている/Something's coming out of the faucet./有東西從水龍頭冒了出來。/有东西从水龙头冒了出来。"
                        );
                    }
                    else
                    {
                        message.SendMessage("mssr", "蛇口を捻りますか？/Turn on the faucet?/要轉動水龍頭嗎？/要转动水龙头吗？");
                    }
                    break;
                case 2:
                    if (thisModel.transform.name == "suidou_2")
                    {
                        message.SendMessage(
                            "mssr",
                            "蛇口から何かが出ている/Something's coming out of the faucet./有東西從水龍頭冒了出來。/有东西从水龙头冒了出来。"
                        );
                    }
                    else
                    {
                        message.SendMessage("mssr", "蛇口を捻りますか？/Turn on the faucet?/要轉動水龍頭嗎？/要转动水龙头吗？");
                    }
                    break;
                case 3:
                    if (thisModel.transform.name == "suidou_3")
                    {
                        message.SendMessage(
                            "mssr",
                            "蛇口から何かが出ている/Something's coming out of the faucet./有東西從水龍頭冒了出來。/有东西从水龙头冒了出来。"
                        );
                    }
                    else
                    {
                        message.SendMessage("mssr", "蛇口を捻りますか？/Turn on the faucet?/要轉動水龍頭嗎？/要转动水龙头吗？");
                    }
                    break;
                case 4:
                    if (thisModel.transform.name == "suidou_4")
                    {
                        message.SendMessage(
                            "mssr",
                            "蛇口から何かが出ている/Something's coming out of the faucet./有東西從水龍頭冒了出來。/有东西从水龙头冒了出来。"
                        );
                    }
                    else
                    {
                        message.SendMessage("mssr", "蛇口を捻りますか？/Turn on the faucet?/要轉動水龍頭嗎？/要转动水龙头吗？");
                    }
                    break;
            }
        }
        else
        {
            message.SendMessage("mssr", "蛇口を捻りますか？/Turn on the faucet?/要轉動水龍頭嗎？/要转动水龙头吗？");
        }
    }

    //はい：１を送ってくる いいえ：２を送ってくる
    public void jaguchi_hineru(int csr, GameObject thisModel)
    {
        // Any csr other than 1 or 2 does nothing.
        switch (csr)
        {
            case 1:
                // EVcamfrag stays 1 until kkSyutsugen sets it to 0, which for the delayed suidou_3
                // and suidou_4 paths is 1.266 s later.
                GlobalSetScript.EVcamfrag = 1;
                message.SendMessage("mssr", "");
                Obj_koukaScript.buttonModoshi();
                // A name outside suidou_1 to suidou_4 clears the message but places nothing,
                // leaving EVcamfrag at 1.
                switch (thisModel.transform.name)
                {
                    case "suidou_1":
                        kk_frag = 1;
                        kkPos = new Vector3(12.99f, 1.49f, -23.01f);
                        kkRot = new Vector3(0, -90, 0);
                        kkSyutsugen(kkPos, kkRot);
                        break;
                    case "suidou_2":
                        kk_frag = 2;
                        kkPos = new Vector3(11.18f, -2.523f, -5.1f);
                        kkRot = new Vector3(0, -90, 0);
                        kkSyutsugen(kkPos, kkRot);
                        break;
                    case "suidou_3":
                        // Moving from spot 4 to suidou_3 first plays the retract animation and
                        // sound with the collider off, then places KK after 1.266 s; from any
                        // other state it appears at once.
                        if (kk_frag == 4)
                        {
                            colDM.GetComponent<MeshCollider>().enabled = false;
                            KKanimationS.Play("kk_Scale_temp2");
                            ENanimator.SetTrigger("kkGoDamage");
                            playSE_kk("OFF", SE_In_kk, 0.85f);
                            Invoke("kk_jaguchi3", 1.266f);
                        }
                        else
                        {
                            kk_jaguchi3();
                        }
                        break;
                    case "suidou_4":
                        // Mirror of the suidou_3 case: retract from spot 3 before appearing at
                        // spot 4.
                        if (kk_frag == 3)
                        {
                            colDM.GetComponent<MeshCollider>().enabled = false;
                            KKanimationS.Play("kk_Scale_temp2");
                            ENanimator.SetTrigger("kkGoDamage");
                            playSE_kk("OFF", SE_In_kk, 0.85f);
                            Invoke("kk_jaguchi4", 1.266f);
                        }
                        else
                        {
                            kk_jaguchi4();
                        }
                        break;
                }
                break;
            case 2:
                message.SendMessage("mssr", "");
                Obj_koukaScript.buttonModoshi();
                GlobalSetScript.EVcamfrag = 0;
                break;
        }
    }

    /// <summary>
    /// Invoke target for the delayed suidou_3 path and called directly otherwise; kk_frag changes
    /// only when KK actually appears.
    /// </summary>
    void kk_jaguchi3()
    {
        kk_frag = 3;
        kkPos = new Vector3(12.43f, -3.236f, -6.738f);
        kkRot = new Vector3(0, 90, 0);
        kkSyutsugen(kkPos, kkRot);
    }

    void kk_jaguchi4()
    {
        kk_frag = 4;
        kkPos = new Vector3(12.43f, -3.236f, -5.561f);
        kkRot = new Vector3(0, 90, 0);
        kkSyutsugen(kkPos, kkRot);
    }

    void kkSyutsugen(Vector3 kkPos, Vector3 kkRot)
    {
        if (KK.activeSelf == false)
        {
            KK.SetActive(true); //表示
        }
        // Reopens the hit latch so dmColData accepts a new hit.
        enActionFrag = 0;
        // Moves this root object, so KK and colDM beneath it go to the spot together.
        transform.position = kkPos;
        transform.eulerAngles = kkRot;
        KKanimationS.Play("kk_Scale_temp1");
        ENanimator.SetTrigger("kkGoWake");
        playSE_kk("OFF", SE_Out_kk, 0.85f);
        // Hits cannot register until the collider is armed 0.1 s after the appearance animation
        // starts.
        Invoke("kkColladd", 0.1f);
        GlobalSetScript.EVcamfrag = 0;
    }

    //あたり判定を生成
    void kkColladd()
    {
        colDM.GetComponent<MeshCollider>().enabled = true;
    }

    void kkSyoushitu(Vector3 WhereP)
    {
        kkRend1.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));
        kkRend2.sharedMaterial.SetColor("_Color", new Color(1.0f, 0.7f, 0.7f, 1.0f));

        //2022/01/22　残像を取りやめた場合、E4マテリアルを使用できない為、彩度上げ、エミッションを追加
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            kkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
            kkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 2.0f);
        }

        // The effect instance is named prefab name plus this root's name and placed at the contact
        // point from kkCollide.
        GameObject PT = (GameObject)Instantiate(PT_hitEN_prfb);
        PT.name = PT_hitEN_prfb.name.ToString() + transform.name.ToString();
        PT.transform.position = WhereP;
        colDM.GetComponent<MeshCollider>().enabled = false;
        KKanimationS.Play("kk_Scale_temp2");
        ENanimator.SetTrigger("kkGoDamage");
        playSE_kk("OFF", SE_In_kk, 0.85f);

        // The tint lasts 0.1 s; enEmissiveRev then restores the grey and an intensity of 1.
        Invoke("enEmissiveRev", 0.1f);
        // Clearing kk_frag makes kk_Judge prompt at every faucet again, and a later suidou_3 or
        // suidou_4 answer appears without the retract step.
        kk_frag = 0;
    }

    void enEmissiveRev()
    {
        kkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        kkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        //2022/01/22　残像を取りやめた場合、E4マテリアルを使用できない為、彩度上げ、エミッションを追加
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            kkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            kkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }

    /// <summary>
    /// Hides KK and disarms the collider only if KK is showing; a hidden KK is left as it is.
    /// </summary>
    public void kk_Delete()
    {
        if (KK.activeSelf)
        {
            colDM.GetComponent<MeshCollider>().enabled = false;
            KK.SetActive(false);    //非表示
            kk_frag = 0;
        }
    }

    void Update()
    {
        // Stop is called every frame while EVcamfrag is 1000 or ATfrag is 8 or more.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
        }

        //上ますボタン に  ..やら何やらのウィンドウ が被っていたら時間を止める
        if (messageText.text != "" || Btn_Close.rectTransform.localPosition.y > -360.0f)
        {
            ENanimator.speed = 0.0f;
        }
        else
        {
            ENanimator.speed = 1.0f;
        }
    }

    //AS：ブツ、LOOPFLAG：ON(Layerあり),OFF(ループなし),Stop(ループ再生を止める)
    public void playSE_kk(string loopOnOff, AudioClip SEname, float onryou)
    {
        // Same global mute as Update: while it holds, any request stops the source instead of
        // playing.
        if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
        {
            audioS.Stop();
        }
        else
        {
            // ON replaces the clip and loops it; OFF layers a one-shot without changing the
            // source's clip; NoLayer replaces the clip and plays it once; an unknown string does
            // nothing.
            switch (loopOnOff)
            {
                case "Stop":
                    audioS.Stop();
                    break;
                case "ON":
                    audioS.loop = true; //リピート設定をONに
                    audioS.clip = SEname;
                    audioS.volume = onryou;
                    audioS.Play();
                    break;
                case "OFF":
                    audioS.loop = false; //リピート設定をOFFに
                    audioS.PlayOneShot(SEname, onryou);
                    break;
                case "NoLayer":
                    audioS.loop = false; //リピート設定をOFFに
                    audioS.clip = SEname;
                    audioS.volume = onryou;
                    audioS.Play();
                    break;
            }
        }
    }

    void OnDestroy()
    {
        kk_frag = 0;

        // Renderers are fetched again and the grey restored so a tint left on the shared material
        // does not carry over.
        kkRend1 = kk_bodyModel.GetComponent<Renderer>();
        kkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        kkRend2 = kk_teAtamaModel.GetComponent<Renderer>();
        kkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        //2022/01/22　残像を取りやめた場合、E4マテリアルを使用できない為、彩度上げ、エミッションを追加
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            kkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
            kkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1.0f);
        }
    }
}
