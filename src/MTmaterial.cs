/*
 * On destroy, resets _Color to opaque white on the shared materials of the first three children.
 */
using UnityEngine;

public class MTmaterial : MonoBehaviour {
	
	void Start () {
	}


	void OnDestroy () {
		for (int i = 0; i <= 2; i++) {
			GameObject baseModel = this.gameObject.transform.GetChild (i).gameObject;
			Renderer baseRend = baseModel.GetComponent<Renderer>();
			baseRend.sharedMaterial.SetColor ("_Color", new Color (1.0f,1.0f,1.0f, 1f));
		}
	}
}
