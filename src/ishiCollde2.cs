/*
 * Reacts when a trigger collider enters whose SetPropaty bun1 text starts with a fixed
 * 11-character prefix: it spawns a splash clone at this object, plays this object's sound and
 * shakes the camera there. The splash is animated by sliding its texture offset in a coroutine,
 * and each clone runs on its own, so overlapping hits each keep their own splash. Update silences
 * the sound whenever GlobalSet.EVcamfrag is 1000 or 200.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ishiCollde2 : MonoBehaviour
{
	public GameObject ef_shibuki_prfb;
	GameObject ef_shibuki;
	Renderer shibukiRend;
	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Text messageText;
	AudioSource audioS;
	// Use this for initialization
	void Start()
	{
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		messageText = GameObject.Find("message").GetComponent<Text>();
		audioS = GetComponent<AudioSource>();

		GameObject camShake_temp = GameObject.Find("camShake_temp");
		camShakeScript = camShake_temp.GetComponent<camShake>();
	}
	camShake camShakeScript;
	SetPropaty otherPropatyScript;
	void OnTriggerEnter(Collider colData)
	{
		if (colData.transform.GetComponent<SetPropaty>() != null)
		{
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
			// The length check keeps Substring from throwing on text shorter than the prefix.
			if (otherPropatyScript.bun1.Length >= 11 && otherPropatyScript.bun1.Substring(0, 11) == "巨大な岩が転がっている")
			{
				string shibukiName = transform.name + "_Shibuki";
				Vector3 shibukiPos = transform.position;
				float shibukiSize = 1.0f;
				cloneIshiShibuki(shibukiName, shibukiPos, shibukiSize);

				audioS.Play();
				camShakeScript.camShake_ON(shibukiPos, 1);
			}
		}
	}
	/// <summary>
	/// ef_shibuki and shibukiRend are single fields, so each coroutine keeps its own copies of
	/// them taken when it starts.
	/// </summary>
	void cloneIshiShibuki(string shibukiName, Vector3 shibukiPos, float shibukiSize)
	{
		ef_shibuki = Instantiate(ef_shibuki_prfb) as GameObject;
		ef_shibuki.name = shibukiName;
		ef_shibuki.transform.position = shibukiPos;
		ef_shibuki.transform.localScale = new Vector3(shibukiSize, shibukiSize, shibukiSize);
		shibukiRend = ef_shibuki.GetComponent<Renderer>();
		shibukiRend.enabled = false;

		StartCoroutine("CorIshiShibuki");
	}
	IEnumerator CorIshiShibuki()
	{
		float offsetShibuki1 = 0.05f;
		// These copies are taken before the first yield, inside the StartCoroutine call, so a
		// later clone cannot overwrite them first.
		GameObject myShibuki = ef_shibuki;
		Renderer myRend = shibukiRend;
		myRend.material.mainTextureOffset = new Vector2(0, 0);
		myRend.enabled = true;

		// Each pass waits three fixed steps and moves 0.05 along x; from 0 that needs at least 19
		// moves, so a clone lives at least 57 fixed steps.
		while (myRend.material.mainTextureOffset.x < 0.95f)
		{
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();

			// While the message text is non-empty the frame holds, so the effect pauses and lives
			// longer.
			if (messageText.text == string.Empty)
			{
				myRend.material.mainTextureOffset += new Vector2(offsetShibuki1, 0);
			}
		}

		Destroy(myShibuki);
		yield break;
	}
	void Update()
	{
		if (GlobalSetScript.EVcamfrag == 1000 || GlobalSetScript.EVcamfrag == 200)
		{
			audioS.Stop();
		}
	}
}
