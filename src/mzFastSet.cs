/*
 * Spawns the boss and its companion objects once, at scene start. This happens only when the
 * global state list contains Battle_Boss0 and has neither Clear_Boss0 nor Clear_Boss3. Otherwise
 * nothing is created.
 */
using UnityEngine;

public class mzFastSet : MonoBehaviour
{
    public GameObject mzFast_prfb;
    private GameObject mz;
    public GameObject VS_BossCol_00_prfb;
    private GameObject VS_BossCol_00;
    public GameObject mz_Bomb_prfb;
    private GameObject mz_Bomb;
    public GameObject boxB_prfb;
    private GameObject boxB;
    public GameObject boxD_prfb;
    private GameObject boxD;

    private GlobalSet GlobalSetScript;

    void Start()
    {

        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

        mzFastSetUp();
    }

    private void mzFastSetUp()
    {
        if (GlobalSetScript.joutaiList.Contains("Clear_Boss0"))
        {
            return;
        }
        if (GlobalSetScript.joutaiList.Contains("Clear_Boss3"))
        {
            return;
        }

        if (!GlobalSetScript.joutaiList.Contains("Battle_Boss0"))
        {
            return;
        }

        mz = Instantiate(mzFast_prfb);
        // The fixed name "mz" is what other scripts look up with GameObject.Find, including the
        // destroy check in the boss controller.
        mz.name = "mz";
        // The boss is placed at x 24 and turned -90 degrees about y.
        mz.transform.position = new Vector3(24f, 0.0f, 0f);
        mz.transform.eulerAngles = new Vector3(0f, -90f, 0f);

        VS_BossCol_00= Instantiate(VS_BossCol_00_prfb);
        // Instantiate would add "(Clone)" to the name. Copying the prefab name keeps name-based
        // lookups such as mz_Bomb, boxB and boxD working.
        VS_BossCol_00.name = VS_BossCol_00_prfb.name;


        mz_Bomb = Instantiate(mz_Bomb_prfb);
        mz_Bomb.name = mz_Bomb_prfb.name;



        boxB = Instantiate(boxB_prfb);
        boxB.name = boxB_prfb.name;

        boxD = Instantiate(boxD_prfb);
        boxD.name = boxD_prfb.name;

    }
}
