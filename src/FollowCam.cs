/*
 * Drives this camera rig each physics step toward one of three scene anchors ("FollowTarget",
 * "FollowTarget2", "FollowTarget3") using Lerp, with the mode chosen by CamCol's camLRfrag. Update
 * measures the distance from the rig to a point 1.8 units above the PC, and on forward or backward
 * input it can reset camLRfrag to 0. FixedUpdate reads that distance in its switch and in the
 * overrides after it. Both methods branch on whether GlobalSet's joutaiList contains "soutaiIDOU",
 * which selects the input axis ("Vertical" or "Vertical_stick") and, in Start, the smoothing rate.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.UI;
using Rewired;

public class FollowCam : MonoBehaviour {

	private GameObject Global_Null;
	private GameObject CursorUI;
	private CursorJimae CursorJimaeScript;
	private GlobalSet GlobalSetScript;
	private NowCam NowCamScript;

    /// <summary>
    /// Anchor objects looked up by name in Start: target is the usual follow point, target2 the
    /// point used while drifting or rising, and target3 the slow follow point for some motions.
    /// </summary>
    private GameObject target;
    private GameObject target2;
    private GameObject target3;
    /// <summary>
    /// Public, but Start always overwrites it, so any value set in the Inspector is replaced.
    /// </summary>
    public float smoothing;

    private GameObject PC;
    private PCmotion PCmotionScript;
	private PCmove PCmoveScript;
    private CamCol CamColScript;

    /// <summary>
    /// Scratch copies of the anchor positions, refreshed just before each Lerp that uses them.
    /// </summary>
    private Vector3 targetPos;
    private Vector3 targetPos2;
    private Vector3 targetPos3;

    /// <summary>
    /// Set in Update and read in FixedUpdate; it is 0 until the first Update runs.
    /// </summary>
    private float distCT;

	private string sceneName;

	private Player player0;

    void Start() {

		player0 = ReInput.players.GetPlayer(0);

		sceneName = SceneManager.GetActiveScene ().name;
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		NowCamScript = Global_Null.GetComponent<NowCam> ();

		CursorUI = GameObject.Find ("Canvas1/CursorUI");
		CursorJimaeScript = CursorUI.GetComponent<CursorJimae> ();

        target = GameObject.Find("FollowTarget");
        target2 = GameObject.Find("FollowTarget2");
        target3 = GameObject.Find("FollowTarget3");

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
		PCmoveScript = PC.GetComponent<PCmove> ();
        CamColScript = transform.Find("col_Cam").gameObject.GetComponent<CamCol>();

		// With smoothing 4 and a 0.02 fixed step, each Lerp at full rate closes 8% of the
		// remaining gap per step (t = 4 × 0.02); smoothing 2 gives 4%.
		if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU"))
			smoothing = 4;
		else smoothing = 2f;
		distCT = 0f;
    }
		
    void Update() {
		// The 1.8 offset measures from above the PC's pivot rather than from its feet.
		distCT = Vector3.Distance ( transform.position, PC.transform.position + new Vector3(0,1.8f,0));
		if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			// Forward input returns the camera to mode 0 only when it is more than 2 units away
			// and CamCol's CamColFrag is false. Backward input needs more than 2.7 units. With no
			// vertical input, camLRfrag keeps whatever value CamCol gave it.
			if (player0.GetAxis ("Vertical") > 0f) {
				if (distCT > 2f && !CamColScript.CamColFrag)
					CamColScript.camLRfrag = 0;
			} else if (player0.GetAxis ("Vertical") < 0f && distCT > 2.7f) {
				CamColScript.camLRfrag = 0;
			}
		} else {
			if (player0.GetAxis ("Vertical_stick") > 0f) {
				if (distCT > 2f && !CamColScript.CamColFrag)
					CamColScript.camLRfrag = 0;
			} else if (player0.GetAxis ("Vertical_stick") < 0f && distCT > 2.7f) {
				CamColScript.camLRfrag = 0;
			}
		}
    }

    void FixedUpdate() {
		// Any nonzero EVcamfrag freezes the rig, and the return also skips the overrides after the
		// switch.
		if (GlobalSetScript.EVcamfrag >= 1)
            return;
        switch (CamColScript.camLRfrag) {
            case 0: //通常時のカメラ位置
				if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
					// While any of the five PCmotion flags is set, the rig climbs 0.3 units per
					// second and is pulled toward target2 at a quarter of the smoothing rate. This
					// lasts until it is 0.4 units above target2's height, after which it follows
					// target normally.
					if (PCmotionScript.gkHaniFlag || PCmotionScript.dbHaniFlag || PCmotionScript.ksHaniFlag || PCmotionScript.hmHaniFlag || PCmotionScript.jtHaniFlag) {
						if (transform.position.y < target2.transform.position.y + 0.4f) {
							transform.Translate (0, 0.3f * Time.deltaTime, 0, Space.World);
							targetPos2 = target2.transform.position;
							transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
						} else {
							targetPos = target.transform.position;
							transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
						}
					} else {
						targetPos = target.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
					}
				} else {
					if (!GlobalSetScript.joutaiList.Contains ("Rift_ON")) {
						// The three listed nowMotion values share one branch; they are matched as
						// they stand.
						switch (PCmoveScript.nowMotion) {
						case 1661740788:
						case 1921898031:
						case -2146209560:
							// Holding ResetCam pulls toward a point 0.2 units above target at full
							// rate. The return skips the overrides after the switch.
							if (player0.GetButton ("ResetCam")) {
								if (CamColScript.camLRfrag == 0) {
									targetPos = target.transform.position + new Vector3 (0, 0.2f, 0);
									transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
									return;
								}
							} else {
								// Without ResetCam the rig creeps toward target at a tenth of the
								// rate. With smoothing 2 and a 0.02 step that is 0.4% of the gap
								// per step. No movement happens while the cursor kind is "Hand".
								if (CursorJimaeScript.CursorSyurui != "Hand") {
									targetPos = target.transform.position + new Vector3 (0, 0.2f, 0);
									transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime * 0.1f);
								}
							}
							break;
						default:
							if (player0.GetButton ("ResetCam") && CamColScript.camLRfrag == 0) {
								targetPos = target.transform.position + new Vector3 (0, 0.2f, 0);
								transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
								return;
							} else {
								// Rift_ON was already ruled out by the enclosing test, so the
								// target3 follow at 0.35× the rate is the path reached here.
								if (!GlobalSetScript.joutaiList.Contains ("Rift_ON")) {
									targetPos3 = target3.transform.position;
									transform.position = Vector3.Lerp (transform.position, targetPos3, smoothing * Time.deltaTime * 0.35f);
								} else {
									targetPos = target.transform.position + new Vector3 (0, 0.2f, 0);
									transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
								}
							}
							break;
						}
					} else {
						// With "Rift_ON" present, every motion uses the plain follow to target.
						targetPos = target.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime);
					}
				}
                break;
            // Mode 1 slides the rig in the negative world-x direction at 0.15 units per second
            // while easing toward target2 at a quarter of the rate. Backward input instead raises
            // it at 0.15 units per second, up to 0.5 units above target2. Without "soutaiIDOU",
            // the slide also runs whenever JimaeFrag is false, whatever the cursor kind.
            case 1:
				if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
					if (player0.GetAxis ("Vertical") < 0f) {
						if (transform.position.y < target2.transform.position.y + 0.5f)
							transform.Translate (0, 0.15f * Time.deltaTime, 0, Space.World);
					} else if (!GlobalSetScript.JimaeFrag) {
						transform.Translate (-0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					} else if (CursorJimaeScript.CursorSyurui != "Hand") {
						transform.Translate (-0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					}
				} else {
					if (player0.GetAxis ("Vertical_stick") < 0f) {
						if (transform.position.y < target2.transform.position.y + 0.5f)
							transform.Translate (0, 0.15f * Time.deltaTime, 0, Space.World);
					} else if (CursorJimaeScript.CursorSyurui != "Hand") {
						transform.Translate (-0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					}
				}
                break;
            // Mirror of mode 1, drifting in the positive world-x direction instead.
            case 2:
				if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
					if (player0.GetAxis ("Vertical") < 0f) {
						if (transform.position.y < target2.transform.position.y + 0.5f)
							transform.Translate (0, 0.15f * Time.deltaTime, 0, Space.World);
					} else if (!GlobalSetScript.JimaeFrag) {
						transform.Translate (0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					} else if (CursorJimaeScript.CursorSyurui != "Hand") {
						transform.Translate (0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					}
				} else {
					if (player0.GetAxis ("Vertical_stick") < 0f) {
						if (transform.position.y < target2.transform.position.y + 0.5f)
							transform.Translate (0, 0.15f * Time.deltaTime, 0, Space.World);
					} else if (CursorJimaeScript.CursorSyurui != "Hand") {
						transform.Translate (0.15f * Time.deltaTime, 0, 0, Space.World);
						targetPos2 = target2.transform.position;
						transform.position = Vector3.Lerp (transform.position, targetPos2, smoothing / 4f * Time.deltaTime);
					}
				}
                break;
		}

		// These overrides run after the switch, so they take precedence over its movement in that
		// step.
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			// When the rig trails by more than 3.5 units and the stick is pushed forward, a second
			// Lerp at 0.4× the rate is applied on top of the one above.
			if (distCT > 3.5f && player0.GetAxis ("Vertical_stick") > 0f) {
				targetPos = target.transform.position + new Vector3(0, 0.2f, 0);
				transform.position = Vector3.Lerp (transform.position, targetPos, smoothing * Time.deltaTime * 0.4f);
			}
			// On "Dou_yuka14", the rig snaps straight to target only while the PC's x lies
			// strictly between 37.76 and 42.25.
			if (PCmoveScript.bokoName == "Dou_yuka14") {
				if (PC.transform.position.x < 42.25f) {
					if (PC.transform.position.x > 37.76f) {
						transform.position = target.transform.position + new Vector3(0, 0.2f, 0);
					}
				}
			}

			// Outside the scene named "Scene", snapping depends on the PC's bokoName. Inside it,
			// snapping depends on the name of NowCam's current camera, and "cam_1F" pins the rig
			// to a fixed world point.
			if (sceneName != "Scene") {
				if (PCmoveScript.bokoName == "doman" || PCmoveScript.bokoName == "seman" || PCmoveScript.bokoName == "zoneEffect") {
					transform.position = target.transform.position + new Vector3 (0, 0.2f, 0);
				}
			} else if (NowCamScript.NowCamera != null) {
				if (NowCamScript.NowCamera.name == "cam_1F") {
					transform.position = new Vector3 (6.424f, 2.34f, -8.246f);
				}
				if (NowCamScript.NowCamera.name == "cam_HnrS" || NowCamScript.NowCamera.name == "cam_HnrW") {
					transform.position = target.transform.position + new Vector3 (0, 0.2f, 0);
				}
			}
		}
    }

	/// <summary>
	/// Places the rig at once at the same point 0.2 units above target that the snap branches use,
	/// with no smoothing.
	/// </summary>
	void FollowCamReset(){
		transform.position = target.transform.position + new Vector3 (0, 0.2f, 0);
	}
}
