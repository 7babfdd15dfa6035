/*
 * Tracks contact between this object's sphere collider and objects tagged kabe_cam, and only while
 * NowCam's current camera is named cam_Main. It publishes a contact flag and which child camera is
 * farther from the contact point, for other scripts to read.
 */
using UnityEngine;

public class CamCol : MonoBehaviour {

	GameObject cam_L;
	GameObject cam_R;
	public  int  camLRfrag;
	public bool CamColFrag;
	SphereCollider thisCollide;

	GameObject Global_Null;
	NowCam NowCamScript;

	// Use this for initialization
	void Start () {
		cam_L = transform.Find ("cam_L").gameObject;
		cam_R = transform.Find ("cam_R").gameObject;
		camLRfrag = 0;
		CamColFrag = false;
		thisCollide = GetComponent<SphereCollider> ();

		Global_Null = GameObject.Find ("Global_Null");
		NowCamScript = Global_Null.GetComponent<NowCam> ();

	}
	
	// Update is called once per frame
	void Update () {
		if (NowCamScript.NowCamera == null) {
			return;
		}
		if (NowCamScript.NowCamera.name == "cam_Main") {
			thisCollide.enabled = true;
		} else {
			thisCollide.enabled = false;
		}
	}

	/// <summary>
	/// Any collision sets the flag, tagged or not, and OnCollisionExit clears it on any exit.
	/// </summary>
	void OnCollisionEnter(Collision other) {
		CamColFrag = true;
	}
	void OnCollisionStay(Collision other) {
		if (other.gameObject.CompareTag ("kabe_cam")) {
			camLRfrag = 0;
			Vector3 CamHit = other.contacts [0].point;
			float camL_dis = Vector3.Distance (CamHit, cam_L.transform.position);
			float camR_dis = Vector3.Distance (CamHit, cam_R.transform.position);


			// Ties give 1: cam_L 2.0 and cam_R 2.0 from the hit gives 1, while 1.5 and 2.0 gives
			// 2.
			if (camL_dis >= camR_dis) {
				camLRfrag = 1;
			} else if (camL_dis < camR_dis) {
				camLRfrag = 2;
			}

			CamColFrag = true;
		}
	}
	void OnCollisionExit(Collision other) {
		CamColFrag = false;

	}

}
