/*
 * Marks its GameObject in Awake so it survives scene loads.
 */
using UnityEngine;

public class DontDes : MonoBehaviour {
	void Awake () {
		DontDestroyOnLoad (this);
	}
}
