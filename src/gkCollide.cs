/*
 * Each physics step that a collider carrying SetPropaty with category "jingi" stays inside this
 * trigger, it is passed to the gkControl on the parent. The point on its bounds closest to this
 * object goes with it.
 */
using UnityEngine;

public class gkCollide : MonoBehaviour {

	gkControl gkControlScript;
	SetPropaty otherPropatyScript;


	void Start () {
		// The object needs a parent holding gkControl, or Start fails.
		GameObject groungPiece = this.transform.parent.gameObject;
		gkControlScript = groungPiece.GetComponent<gkControl> ();
	}

	void OnTriggerStay(Collider colData){
		Vector3 pos = colData.ClosestPointOnBounds (transform.position);
		
		if ( colData.transform.GetComponent<SetPropaty>() != null ){
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
			
			if (otherPropatyScript.category == "jingi") {
				gkControlScript.dmColData (colData.transform.gameObject, pos);
			}
		}
	}


}
