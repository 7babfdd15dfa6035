using UnityEngine;

public class tsuikaB_Scale : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so any other scale set on this object is overwritten.
		if (this.transform.name == "exit_Model") {
			transform.localScale = new Vector3(1f,1,1);
		} else {
			
			// Every object other than exit_Model is stretched 2.272 times along local x.
			transform.localScale = new Vector3(2.272f,1,1);
		}
	}
}
