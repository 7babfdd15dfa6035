/*
 * On destroy, writes the Scene_Mori tint back into the shared materials of children 1 and 2, plus
 * the three toon colours under soutaiIDOU, so a darker scene tint does not stay on the shared
 * material. Start must run first so that GlobalSetScript is cached.
 */
using UnityEngine;

public class ro_MatReset : MonoBehaviour {

	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;

	void Start () {
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
	}


	void OnDestroy () {
		for (int i = 1; i <= 2; i++) {
			GameObject baseModel = this.gameObject.transform.GetChild (i).gameObject;
			Renderer baseRend = baseModel.GetComponent<Renderer> ();

			baseRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
			if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
				baseRend.sharedMaterial.SetColor ("_BaseColor", new Color (0.863f, 0.863f, 0.863f, 1f));
				baseRend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.627f, 0.627f, 0.627f, 1f));
				baseRend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.431f, 0.431f, 0.431f, 1f));
			}
		}
	}
}
