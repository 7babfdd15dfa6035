/*
 * Keeps this object one unit above NullktKoshi every frame.
 */
using UnityEngine;

public class KagePos_kt : MonoBehaviour {

	public GameObject NullktKoshi;

	void Start () {

	}

	void Update () {
		transform.position = NullktKoshi.transform.position + new Vector3(0, 1, 0);
	}
}
