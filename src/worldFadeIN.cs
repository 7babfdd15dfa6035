/*
 * Covers the scene with an opaque black panel on start, then, one frame later, starts a fade-in
 * from black when EVcamfrag is 0 or the state list contains "syukan_Manual".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class worldFadeIN : MonoBehaviour
{
    GameObject Global_Null;
    GlobalSet GlobalSetScript;
    Image fadePanel;
    Fade FadeScript;

    // Use this for initialization
    void Start()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        FadeScript = Global_Null.GetComponent<Fade>();

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();

        fadePanel.color = new Color(0f, 0f, 0f, 1f);

        StartCoroutine("CorWorldFadeIN");
    }

    IEnumerator CorWorldFadeIN()
    {
        // Resuming after one frame means other objects' Start methods have already run before the
        // flags are read.
        yield return null;
        if (GlobalSetScript.EVcamfrag == 0)
        {
            FadeScript.gamenFadeStart("IN", "Black");
        }
        //マニュアルからの遷移だったら
        else if (GlobalSetScript.joutaiList.Contains("syukan_Manual"))
        {
            FadeScript.gamenFadeStart("IN", "Black");
        }
    }
}
