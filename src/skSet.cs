/*
 * Spawns the second boss encounter and its companion objects from Start, but only when the global
 * state list contains "Battle_Boss2" and not the scene's clear flag ("Clear_Boss2" in "Scene",
 * "Clear_Boss2Rev" in "Scene_Dou"). Each scene picks either the regular or the "Rev" prefab
 * variants, and the boss is named "sk" so other scripts can find it by name. Setup also hides a
 * shared collider material, and OnDestroy restores its alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class skSet : MonoBehaviour
{
    //skPF参照設定
    public GameObject sk_prfb;
    public GameObject sk_Rev_prfb;

    private GameObject sk;
    public GameObject OyaHMN_prfb;
    private GameObject OyaHMN;

    public GameObject VS_BossCol_02_prfb;
    public GameObject VS_BossCol_02Rev_prfb;
    private GameObject VS_BossCol_02;
    private Renderer VS_BossCol_02mhnRend;


    public GameObject NullskPos_prfb;
    private GameObject NullskPos;

    public GameObject PT_IchiAwa_prfb;
    public GameObject PT_IchiAwa_ST_prfb;
    private GameObject PT_IchiAwa;


    public GameObject sk_boxB_prfb;
    private GameObject sk_boxB;


    public GameObject skCamNull_1_prfb;
    public GameObject skCamNull_1Rev_prfb;
    private GameObject skCamNull_1;


    public GameObject skDead_EVNull_prfb;
    private GameObject skDead_EVNull;

    private GlobalSet GlobalSetScript;
    private string sceneName;


    void Start()
    {
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
        sceneName = SceneManager.GetActiveScene().name;

        //setUP
        skSetUp();


    }

    /// <summary>
    /// Public, so it can be called again; each call that passes the checks instantiates a new set
    /// of objects and does not remove the earlier ones.
    /// </summary>
    public void skSetUp()
    {
        //joutaiListにBattle_Boss2があるかチェック
        if (!GlobalSetScript.joutaiList.Contains("Battle_Boss2"))
        {
            return;
        }


        //joutaiListにClear_Boss2があるかチェック
        switch (sceneName)
        {
            case "Scene":
                if (GlobalSetScript.joutaiList.Contains("Clear_Boss2"))
                {
                    return;
                }
                break;
            case "Scene_Dou":
                if (GlobalSetScript.joutaiList.Contains("Clear_Boss2Rev"))
                {
                    return;
                }
                break;
        }


        switch (sceneName)
        {
            case "Scene":
                sk = Instantiate(sk_prfb);
                sk.name = "sk";

                break;
            case "Scene_Dou":
                sk = Instantiate(sk_Rev_prfb);
                sk.name = "sk";
                break;
        }
        //BOX
        sk.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        sk.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        sk.transform.position = new Vector3(0.0f, 120.0f, 0.0f);



        switch (sceneName)
        {
            case "Scene":
                VS_BossCol_02 = Instantiate(VS_BossCol_02_prfb);
                VS_BossCol_02.name = "VS_BossCol_02";
                break;
            case "Scene_Dou":
                VS_BossCol_02 = Instantiate(VS_BossCol_02Rev_prfb);
                VS_BossCol_02.name = "VS_BossCol_02";
                break;
        }
        GameObject VS_BossCol_02mhn = VS_BossCol_02.gameObject.transform.GetChild(0).gameObject;
        VS_BossCol_02mhnRend = VS_BossCol_02mhn.GetComponent<Renderer>();
        // sharedMaterial is the material asset itself, so the final alpha of 0 applies to every
        // renderer that uses this material, not just this instance.
        VS_BossCol_02mhnRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
        VS_BossCol_02mhnRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 0));

        // 親オブジェクト生成
        OyaHMN = Instantiate(OyaHMN_prfb) as GameObject;
        OyaHMN.name = OyaHMN_prfb.name;

        NullskPos = Instantiate(NullskPos_prfb);
        NullskPos.name = NullskPos_prfb.name;

        // The "_ST" variant is used only in "Scene" while "soutaiIDOU" is in the list; "Scene_Dou"
        // always gets the default prefab.
        if(sceneName == "Scene" && GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            PT_IchiAwa = Instantiate(PT_IchiAwa_ST_prfb);
            PT_IchiAwa.name = PT_IchiAwa_ST_prfb.name;
        }
        else
        {
            PT_IchiAwa = Instantiate(PT_IchiAwa_prfb);
            PT_IchiAwa.name = PT_IchiAwa_prfb.name;

        }


        sk_boxB = Instantiate(sk_boxB_prfb);
        sk_boxB.name = sk_boxB_prfb.name;

        switch (sceneName)
        {
            case "Scene":
                skCamNull_1 = Instantiate(skCamNull_1_prfb);
                skCamNull_1.name = skCamNull_1_prfb.name;
                break;
            case "Scene_Dou":
                skCamNull_1 = Instantiate(skCamNull_1Rev_prfb);
                skCamNull_1.name = skCamNull_1_prfb.name;
                break;
        }

        skDead_EVNull = Instantiate(skDead_EVNull_prfb);
        skDead_EVNull.name = skDead_EVNull_prfb.name;

    }

    void OnDestroy()
    {

        // Sets the shared material's alpha back to 1 so it does not stay invisible after this
        // object is destroyed, but only while an object named "VS_BossCol_02" is still in the
        // scene.
        if (GameObject.Find("VS_BossCol_02") != null)
        {
            VS_BossCol_02mhnRend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
        }
    }
}
