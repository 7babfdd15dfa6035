/*
 * Keeps this object 1.4 units above NullksKoshi every frame.
 */
using UnityEngine;

public class KagePos_ks : MonoBehaviour {

	public GameObject NullksKoshi;

	void Start () {

	}

	void Update () {
		transform.position = NullksKoshi.transform.position + new Vector3 ( 0 , 1.4f , 0 );

	}
}
