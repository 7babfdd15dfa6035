/*
 * Each physics step, moves this object's CharacterController toward the object named "PC" and
 * applies gravity. It skips the whole step while GlobalSet, PCmotion or the controller report a
 * blocking state.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnemyMove : MonoBehaviour {

	GlobalSet GlobalSetScript;
	GameObject PC;
	PCmotion PCmotionScript;
	Image fadePanel;
	public float ENmoveSpeed;
	float gravity = 20.0f;	
	Vector3 moveDirection;
	CharacterController ENcontroller;



	// Use this for initialization
	void Start () {
		GlobalSetScript = GameObject.Find ("Global_Null").GetComponent<GlobalSet> ();
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		ENcontroller = this.GetComponent<CharacterController> ();
	}
	
	void FixedUpdate () {

		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}

		// While any of these ATfrag values holds, the enemy freezes in place, with no fall either.
		if (PCmotionScript.ATfrag == 3 || PCmotionScript.ATfrag == 4 || PCmotionScript.ATfrag >= 7) {
			return;
		}

		if (GlobalSetScript.joutaiList.Contains ("hashigo_Up")) {
			return;
		}

		if (!ENcontroller.enabled) {
			return;
		}

		if (ENcontroller.isGrounded) {
			if (fadePanel.color.a != 0) {
				return;
			}

			// This uses the facing from the previous step, since LookAt runs after it; assigning
			// here also resets the accumulated fall speed to zero.
			moveDirection = transform.forward * ENmoveSpeed;
			Vector3 lookPos = PC.transform.position;
			lookPos.y = transform.position.y;
			transform.LookAt (lookPos);
		}

		// Fall speed keeps building across airborne steps, e.g. 20 × 0.02 s adds -0.4 per step.
		moveDirection.y -= gravity * Time.deltaTime;
		ENcontroller.Move (moveDirection * Time.deltaTime);
	}

}
