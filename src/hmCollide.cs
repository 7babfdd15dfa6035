/*
 * Reports each physics step of trigger overlap with an object whose SetPropaty category is "jingi"
 * to the parent's hmControl, passing that object and the nearest point on its bounds.
 */
using UnityEngine;

public class hmCollide : MonoBehaviour {

	private hmControl hmControlScript;
	private SetPropaty otherPropatyScript;

	void Start () {
		
		GameObject thisParentParent = this.transform.parent.gameObject;
		hmControlScript = thisParentParent.GetComponent<hmControl> ();

	}

	void OnTriggerStay(Collider colData){

		Vector3 nearestPos = colData.ClosestPointOnBounds (this.transform.position);
		if (colData.transform.GetComponent<SetPropaty>() != null){
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();

			if (otherPropatyScript.category == "jingi"){
				hmControlScript.dmColData (colData.transform.gameObject, nearestPos);
			}
		}

	}

}
