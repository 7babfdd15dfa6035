/*
 * When its object is destroyed, writes fixed grey tints back into the shared materials of children
 * 1 to 4 and the two hair meshes under jocyu/koshi/mune/atama. It uses the same values
 * jcSetUp.jocyuMatColorSet applies in Scene_Mori. Start caches GlobalSet so OnDestroy can check
 * "soutaiIDOU" and, when it is present, also restore _BaseColor and both shade colours. Since
 * sharedMaterial is written, the reset reaches every renderer that uses those materials.
 */
using UnityEngine;

public class jc_MatReset : MonoBehaviour
{
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;

    private void Start()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
    }

    /// <summary>
    /// Needs Start to have run first, and at this point the hierarchy must still have at least five
    /// children and both hair paths.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 1; i <= 4; ++i)
        {
            GameObject jctaiObj = gameObject.transform.GetChild(i).gameObject;
            Renderer rend = jctaiObj.GetComponent<Renderer>();
            rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
            if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                rend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
                rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
                rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
            }
        }
        GameObject hair1Obj = transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair1").gameObject;
        Renderer hair1rend = hair1Obj.GetComponent<Renderer>();
        hair1rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

        GameObject hair2Obj = transform.Find("jocyu/koshi/mune/atama/Wm_kimono_hair2").gameObject;
        Renderer hair2rend = hair2Obj.GetComponent<Renderer>();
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
    }
}
