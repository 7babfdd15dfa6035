/*
 * Keeps this object 10 units above the PC and spins it slowly around its own z axis, at a rate
 * that is picked again at random every 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class PTochiba : MonoBehaviour {

    GameObject PC;
	/// <summary>
	/// Degrees turned per frame. It is 0 until the first pick, so there is no spin for the first 5
	/// seconds.
	/// </summary>
	float ocbRdm;

	void Start () {
		PC = GameObject.Find ("PC");
		StartCoroutine ("PTochibaRot");
	}

	void Update () {
		this.transform.position = PC.transform.position + new Vector3 (0, 10, 0);
	}

	IEnumerator PTochibaRot() {
		while (true) {
			yield return new WaitForSeconds (5.0f);
			// Gives a rate from -1 to 1 degrees per frame, so the spin can reverse direction at
			// each pick.
			ocbRdm = Random.Range (-10f, 10f) / 10.0f;
		}
	}

	void LateUpdate () {
		// The rotation is per frame, not per second, so faster frame rates spin faster.
		this.transform.Rotate (0f, 0f, ocbRdm, Space.Self);
	}
}
