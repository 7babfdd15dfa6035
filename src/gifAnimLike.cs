/*
 * Plays a list of textures in a loop like an animated GIF, but only while the object sits at x =
 * -91.49.
 */
using UnityEngine;

public class gifAnimLike : MonoBehaviour {

	public Texture[] textures;
	public float changeFrameSecond;
	private float dTime;
	private int frameNum;

	void Start () {
		dTime = 0f;
		frameNum = 0;
	}

	void Update () {
		// An exact float match, so any other position, even one very close, stops the frames from
		// advancing.
		if (transform.position.x == -91.49f) {
			dTime += Time.deltaTime;
			// For example, with changeFrameSecond 0.1 and 4 textures, frames 0, 1, 2, 3, 0 each
			// show for a little over 0.1 seconds.
			if (changeFrameSecond < dTime) {
				dTime = 0f;
				frameNum ++;
				if (frameNum >= textures.Length) {
					frameNum = 0;
				}
			}
			GetComponent<Renderer> ().material.SetTexture ("_MainTex", textures [frameNum]);
		}
	}
}
