/*
 * Passes calls made on this child object to the dbControl component on its direct parent.
 */
using UnityEngine;

public class dbAnimEnd : MonoBehaviour {

	dbControl dbControlScript;

	void Start () {
		GameObject unkoParent = this.transform.parent.gameObject;
		// Requires a parent that has dbControl. The lookup is done once, in Start.
		dbControlScript = unkoParent.GetComponent<dbControl> ();
	}


	public void attack1End_Rev (){
		// Calls ENattack1End on the parent's dbControl.
		dbControlScript.ENattack1End ();
	}
	public void deadAfter_Rev (){ //DB死亡
		dbControlScript.ENdeadAfter ();
	}

}
