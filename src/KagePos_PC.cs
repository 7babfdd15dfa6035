/*
 * Each frame keeps this object at the NullpcKoshi object's position plus offset; rotation is left
 * untouched.
 */
using UnityEngine;

public class KagePos_PC : MonoBehaviour {

	GameObject NullpcKoshi;
	public Vector3 offset;
	void Start () {
		NullpcKoshi = GameObject.Find ("NullpcKoshi");
	}
	void Update () {
		transform.position = NullpcKoshi.transform.position + offset;
	}
}
