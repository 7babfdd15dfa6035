/*
 * Prints this object's name when a trigger collider carrying SetPropaty with category "jingi"
 * enters it; other colliders are ignored.
 */
using UnityEngine;



public class EnemyCollide : MonoBehaviour {

	SetPropaty otherPropatyScript;

	// Use this for initialization
	void Start () {
	
	}
	

	void OnTriggerEnter(Collider colData){

		if ( colData.transform.GetComponent<SetPropaty>() != null ){
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
			
			if (otherPropatyScript.category == "jingi") {

				print (this.transform.name);
			}
		}
	}

}
