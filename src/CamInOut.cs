/*
 * Keeps a public flag that says whether this object's renderer is currently seen by any camera.
 */
using UnityEngine;

public class CamInOut : MonoBehaviour {

	/// <summary>
	/// Other scripts can read this; it is false until the first visibility callback.
	/// </summary>
	public bool CamInOutfrag;

	void Start () {
		CamInOutfrag = false;
	}

	void OnBecameVisible () {
		CamInOutfrag = true;
	}

	void OnBecameInvisible () {
		CamInOutfrag = false;
	}
}
