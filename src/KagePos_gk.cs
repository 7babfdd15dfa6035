using UnityEngine;

/// <summary>
/// Keeps this object 1.5 units above NullgkKoshi every frame; with NullgkKoshi at y 2, it sits at y
/// 3.5.
/// </summary>
public class KagePos_gk : MonoBehaviour {

	public GameObject NullgkKoshi;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = NullgkKoshi.transform.position + new Vector3(0,1.5f,0);
	}
}
