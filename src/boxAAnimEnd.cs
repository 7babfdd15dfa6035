/*
 * Calls one of two attack-start methods on the nrControl of the object named "nr1", chosen by this
 * object's own name; any other name does nothing.
 */
using UnityEngine;
public class boxAAnimEnd : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		var nr1 = GameObject.Find("nr1");
		nrControlScript = nr1.GetComponent<nrControl>();
	}

	public void boxAafter_Rev()
	{
		switch (transform.name)
		{
			case "boxA1":
				{
					nrControlScript.ENattackStart_Sec();
					break;
				}
			case "boxA2":
				{
					nrControlScript.ENattackStart();
					break;
				}
			default:
				{
					break;
				}
		}
	}

	nrControl nrControlScript;
}
