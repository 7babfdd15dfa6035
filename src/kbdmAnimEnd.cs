/*
 * Chooses by the parent object's name which of two reset methods to call on the nrControl of the
 * object named "nr1"; any other parent name does nothing.
 */
using UnityEngine;
public class kbdmAnimEnd : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		var nr1 = GameObject.Find("nr1");
        nrControlScript = nr1.GetComponent<nrControl>();
	}
	public void kbdmAfter_Rev()
	{
		switch (transform.parent.gameObject.name)
		{
			case "kabedama1":
				{
                    nrControlScript.kbdm1Modosu();
					break;
				}
			case "kabedama2":
				{
                    nrControlScript.kbdm2Modosu();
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
