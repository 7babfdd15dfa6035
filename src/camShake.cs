/*
 * Stores the given epicentre in ShakePos and drives a child Animator: mode 1 fires the one-shot
 * goShake trigger, and mode 2 sets nowShake to 2 until camShake_OFF sets it back to 0.
 */
using UnityEngine;

public class camShake : MonoBehaviour {
	private Animator shakeAnimator;
	public Vector3 ShakePos;

	void Start () {
		this.shakeAnimator = this.GetComponentInChildren<Animator>();
	}

	public void camShake_ON(Vector3 shingen,int SorL) {
		ShakePos = shingen; 
		switch (SorL) {
			case 1:
				this.shakeAnimator.SetTrigger("goShake");
				break;
			case 2:
				this.shakeAnimator.SetInteger("nowShake", 2);
				break;
			}
	}
	public void camShake_OFF () {
		this.shakeAnimator.SetInteger("nowShake", 0);
	}


}
