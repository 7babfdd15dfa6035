/*
 * Loads the next scene on start, based on a number held by a GlobalSet component found in the
 * scene. Start looks up the object named "Global_Null", caches its GlobalSet, and then calls
 * SceneFuriwake once. That method frees unused assets and picks a scene name from
 * GlobalSet.EVcamfrag. If the value has no case, no scene is loaded and the current scene stays
 * active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class iroiroNon : MonoBehaviour {
   
    /// <summary>
    /// Assigned only in Start, and it must be set before SceneFuriwake reads EVcamfrag.
    /// </summary>
    GlobalSet GlobalSetScript;    // 本編で動かしてるスクリプトを触る

	// Use this for initialization
	void Start () {
        // GameObject.Find returns null if no active object has this exact name, and then the
        // GetComponent call below throws a NullReferenceException.
        GameObject GlobalObj = GameObject.Find("Global_Null");
        // If the object has no GlobalSet component, this returns null and reading EVcamfrag in
        // SceneFuriwake throws.
        GlobalSetScript = GlobalObj.GetComponent<GlobalSet>();

        // The scene number is read only once, here. A later change to EVcamfrag has no effect on
        // this object.
        SceneFuriwake();
	}

    /// <summary>
    /// Maps EVcamfrag to a scene name. For example, 12 loads "Scene_Hnr" and 34 loads "Nohara".
    /// Values with no case, such as 0, 18 or 91, load nothing.
    /// </summary>
    void SceneFuriwake()
    {
        // The unload runs asynchronously and is not waited on, so the scene load below starts
        // without waiting for it to finish.
        Resources.UnloadUnusedAssets();
       

        // LoadScene by name in the default single mode replaces every loaded scene, including this
        // one. Each name must be in the build's scene list.
        switch (GlobalSetScript.EVcamfrag)
        {
            // From 2 to 9, even values load "Scene_IN" and odd values load "Scene". At 10 and 11
            // the order flips: 10 loads "Scene" and 11 loads "Scene_IN".
            case 2:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 3:
                SceneManager.LoadScene("Scene");
                break;
            case 4:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 5:
                SceneManager.LoadScene("Scene");
                break;
            case 6:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 7:
                SceneManager.LoadScene("Scene");
                break;
            case 8:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 9:
                SceneManager.LoadScene("Scene");
                break;
            // Here 10 loads "Scene", which breaks the even-to-"Scene_IN" rule of the cases above.
            case 10:
                SceneManager.LoadScene("Scene");
                break;
            case 11:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 12:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 13:
                SceneManager.LoadScene("Scene");
                break;
            case 14:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 15:
                SceneManager.LoadScene("Scene");
                break;
            case 16:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 17:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 19:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 22:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 24:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 25:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 26:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 27:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 28:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 29:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 30:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 31:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 32:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 33:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 34:
                SceneManager.LoadScene("Nohara");
                break;
            // The values 50 to 53 form a block that all load "Scene_Hnr", and 54 to 61 all load
            // "Scene_IN".
            case 50:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 51:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 52:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 53:
                SceneManager.LoadScene("Scene_Hnr");
                break;
            case 54:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 55:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 56:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 57:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 58:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 59:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 60:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 61:
                SceneManager.LoadScene("Scene_IN");
                break;
            // Of all the cases, only 62 loads "Scene_Mori".
            case 62:
                SceneManager.LoadScene("Scene_Mori");
                break;
            case 63:
                SceneManager.LoadScene("Scene");
                break;
            case 64:
                SceneManager.LoadScene("Scene");
                break;
            case 65:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 66:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 70:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 71:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 80:
                SceneManager.LoadScene("Scene");
                break;
            case 81:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 82:
                SceneManager.LoadScene("Scene_IN");
                break;
            case 83:
                SceneManager.LoadScene("Scene_IN");
                break;
            // The values 84 to 89 all load "Scene_Dou".
            case 84:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 85:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 86:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 87:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 88:
                SceneManager.LoadScene("Scene_Dou");
                break;
            case 89:
                SceneManager.LoadScene("Scene_Dou");
                break;
            // Only 90 loads "Yoake". The values 91 to 99 have no case, so they fall through
            // without loading a scene.
            case 90:
                SceneManager.LoadScene("Yoake");
                break;
            // 100 is the highest value handled, and it loads the same "Scene" as 3 or 80.
            case 100:
                SceneManager.LoadScene("Scene");
                break;
        }
    }
}
