/*
 * Scrolls this object's texture sideways over time and sets a fixed grey tint on its shared
 * material, restoring that tint again when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossColUVMot : MonoBehaviour {

	Renderer thisRend;
	Material thisMat;

	private void Awake () {
		thisRend = GetComponent<Renderer> (); //レンダラの取得
		// The tint goes on the shared material before the instance is taken below, so the
		// per-renderer copy starts with the same grey.
		thisRend.sharedMaterial.SetColor ("_Color", new Color(0.59f , 0.59f , 0.59f , 1f)); //マテリアルの_color
		// Reading .material gives this renderer its own material copy, so the offset scrolling
		// below does not move the texture on other objects that share the material.
		thisMat = GetComponent<Renderer>().material;
	}

	private void Update () {
		// Time.time keeps growing, so the offset drifts steadily left at 0.05 texture widths per
		// second, e.g. -0.5 after 10 seconds; texture wrapping keeps it repeating.
		float scrollSpeed = -0.05f * Time.time;
		thisMat.mainTextureOffset = new Vector2 (scrollSpeed, 0);
	}

	void OnDestroy () {
		// The shared material outlives this object, so the tint is written back here.
		thisRend.sharedMaterial.SetColor ("_Color", new Color(0.59f , 0.59f , 0.59f , 1f)); //マテリアルの_color 
	}
}
