/*
 * Sends trigger contacts from this collider up to the dbControl two levels above it, but only for
 * objects whose SetPropaty category is "jingi".
 */
using UnityEngine;

public class dbCollide : MonoBehaviour {

	dbControl dbControlScript;
	SetPropaty otherPropatyScript;

	
	// Use this for initialization
	void Start () {
		GameObject unkoParent = this.transform.parent.gameObject;
		// The collider is expected to sit two levels under the object that holds dbControl.
		GameObject unkoParent2 = unkoParent.transform.parent.gameObject;
		dbControlScript = unkoParent2.GetComponent<dbControl> ();
	}

	
	/// <summary>
	/// This runs every physics step while the overlap lasts, so dmColData can be called many times
	/// for one contact.
	/// </summary>
	void OnTriggerStay ( Collider colData ){
		// The hit point is the spot on the other collider's bounds closest to this object's
		// position.
		Vector3 savePos = colData.ClosestPointOnBounds (this.transform.position);
		if ( colData.transform.GetComponent<SetPropaty>() != null ) {
			otherPropatyScript = colData.transform.GetComponent<SetPropaty> ();
			if (otherPropatyScript.category == "jingi") {
				dbControlScript.dmColData (colData.transform.gameObject , savePos);
			}
		}
	}
}
