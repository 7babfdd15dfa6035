/*
 * Plays sound effects through this GameObject's AudioSource.
 */
using UnityEngine;

public class OtoIdou : MonoBehaviour {

	AudioSource audioS;

	void Start () {
		audioS = GetComponent<AudioSource>();
	}

	public void playSE_OtoIdou(AudioClip SEname, float onryou){
		// PlayOneShot lets clips overlap; onryou scales this clip's volume.
		audioS.PlayOneShot (SEname, onryou);
	}
}
