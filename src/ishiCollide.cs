/*
 * Reacts to the same prefix check as the splash, but spawns a smoke clone at ten times scale,
 * plays the sound and shakes the camera. Only one smoke clone exists per component, because
 * cloneIshiKemuri cancels the pending animation and destroys the previous clone before making a
 * new one. Update stops the sound when GlobalSet.EVcamfrag is 1000 or 200.
 */
using UnityEngine;
using UnityEngine.UI;
public class ishiCollide : MonoBehaviour
{
	public GameObject ishiKemuri_prfb;
	GameObject ishiKemuri;
	Renderer ishiKemuriRend;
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
			if (otherPropatyScript.bun1.Length >= 11 && otherPropatyScript.bun1.Substring(0, 11) == "巨大な岩が転がっている")
			{
				string kemuriName = transform.name + "_Kemuri";
				Vector3 kemuriPos = transform.position;
				float kemuriSize = 10f;
				cloneIshiKemuri(kemuriName, kemuriPos, kemuriSize);

				audioS.Play();
				camShakeScript.camShake_ON(kemuriPos, 1);
			}
		}
	}
	public void cloneIshiKemuri(string kemuriName, Vector3 kemuriPos, float kemuriSize)
	{
		CancelInvoke("InvRepIshiKemuri");
		if (ishiKemuri != null)
		{
			Destroy(ishiKemuri);
		}
		ishiKemuri = Instantiate(ishiKemuri_prfb) as GameObject;
		ishiKemuri.name = kemuriName;
		ishiKemuri.transform.position = kemuriPos;
		ishiKemuri.transform.localScale = new Vector3(kemuriSize, kemuriSize, kemuriSize);
		ishiKemuriRend = ishiKemuri.GetComponent<Renderer>();
		// The clone stays hidden until the first repeating tick, 0.066 seconds later, enables it.
		ishiKemuriRend.enabled = false;
		ishiKemuriRend.material.mainTextureOffset = new Vector2(0, 0);
		InvokeRepeating("InvRepIshiKemuri", 0.066f, 0.066f);
	}
	void InvRepIshiKemuri()
	{
		float addTexOfx = 0.0833f;
		ishiKemuriRend.enabled = true;
		// At 0.0833 per tick, eleven advances reach about 0.9163, which passes 0.916, so the next
		// tick destroys the clone and stops repeating; ticks while the message text is non-empty
		// do not advance.
		if (ishiKemuriRend.material.mainTextureOffset.x < 0.916f)
		{
			if (messageText.text == string.Empty)
			{
				ishiKemuriRend.material.mainTextureOffset += new Vector2(addTexOfx, 0);
			}
		}
		else
		{
			Destroy(ishiKemuri);
			CancelInvoke("InvRepIshiKemuri");
		}
	}
	void Update()
	{
		if (GlobalSetScript.EVcamfrag == 1000 || GlobalSetScript.EVcamfrag == 200)
		{
			audioS.Stop();
		}
	}
}
