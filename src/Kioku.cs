/*
 * Holds a string field that Awake sets to "kara".
 */
using UnityEngine;

public class Kioku : MonoBehaviour {

	public string nowGengo;


	void Awake(){
		nowGengo = "kara";
	}

}
