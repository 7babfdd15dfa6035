/*
 * On destruction, resets the shared material of child 1 to the 0.59 grey. When GlobalSet's
 * joutaiList holds "soutaiIDOU", it also resets _BaseColor and both shade colours, using the same
 * values as jc_MatReset.
 */
using UnityEngine;

public class ke_MatReset : MonoBehaviour
{
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;

    private void Start()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
    }

    private void OnDestroy()
    {
        // GetChild(1) needs the object to still have at least two children.
        GameObject kyumeiObj = gameObject.transform.GetChild(1).gameObject;
        Renderer rend = kyumeiObj.GetComponent<Renderer>();
        rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
        if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            rend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f, 0.863f, 0.863f, 1.0f));
            rend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f, 0.627f, 0.627f, 1.0f));
            rend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f, 0.431f, 0.431f, 1.0f));
        }
    }
}
