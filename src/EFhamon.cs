/*
 * Drives a two-ring ripple effect built from this object's first two children. It tints their
 * shared materials grey and sets emission from the active scene's name. It starts the second
 * ring's animation 0.8 seconds after the first. While the rings play, each physics step fades
 * every ring's alpha as its scale grows. On destroy, the shared colours are put back to their
 * starting values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class EFhamon : MonoBehaviour {

	string sceneName;
	GameObject ef_hamon1;
	GameObject ef_hamon2;
	Animation hamon1Anim;
	Animation hamon2Anim;
	Renderer hamon1Rend;
	Renderer hamon2Rend;
	
	void Start () {
		sceneName = SceneManager.GetActiveScene ().name;
		// Expects at least two children, in this order, each with an Animation and a Renderer.
		ef_hamon1 = this.gameObject.transform.GetChild (0).gameObject;
		ef_hamon2 = this.gameObject.transform.GetChild (1).gameObject;
		hamon1Anim = ef_hamon1.GetComponent<Animation> ();
		hamon2Anim = ef_hamon2.GetComponent<Animation> ();
		hamon1Rend = ef_hamon1.GetComponent<Renderer> ();
		hamon1Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1));
		hamon2Rend = ef_hamon2.GetComponent<Renderer> ();
		hamon2Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1));

		// Scenes other than these two leave the emission colour as it already was on the shared
		// material.
		switch (sceneName) {
		case "Scene":
			hamon1Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
			hamon2Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
			break;
		case "Scene_Dou":
			hamon1Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0.25f, 0.25f, 0.25f));
			hamon2Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0.25f, 0.25f, 0.25f));
			break;
		}

		StartCoroutine ("hamonAnimStart");
	}
	IEnumerator hamonAnimStart () {
		hamon1Anim.Play ();

		// The delay staggers the rings so the second spreads out after the first.
		yield return new WaitForSeconds (0.8f);
		hamon2Anim.Play ();
	}

	void FixedUpdate () {
		float hamon1Size = ef_hamon1.transform.localScale.x;
		// A ring that has reached alpha 0 is set back to full, so the material is visible again
		// when the animation next grows it from small.
		if (hamon1Rend.sharedMaterial.color.a > 0) {
			if (hamon1Size > 0.10754f) {
				// Between scale 0.10754 and 1, alpha is 1 minus the scale. For example, scale 0.4
				// gives alpha 0.6. At scale 1 or more, nothing is written and the last alpha
				// stays.
				if (hamon1Size < 1) {
					hamon1Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1 - hamon1Size);
				}
			} else {
				// Small rings, up to scale 0.10754, are shown fully opaque.
				hamon1Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1);
			}
		} else {
			hamon1Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1);
		}
		float hamon2Size = ef_hamon2.transform.localScale.x;
		if (hamon2Rend.sharedMaterial.color.a > 0) {
			if (hamon2Size > 0.10754f) {
				if (hamon2Size < 1) {
					hamon2Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1 - hamon2Size);
				}
			} else {
				hamon2Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1);
			}
		} else {
			hamon2Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1);
		}
	}

	/// <summary>
	/// These are shared materials, so leaving them faded or glowing would carry over to anything
	/// else that uses them.
	/// </summary>
	void OnDestroy () {
		hamon1Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1));
		hamon2Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1));
		hamon1Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
		hamon2Rend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
	}
}
