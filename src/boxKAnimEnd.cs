/*
 * Forwards boxKafter_Rev to the kusabiOpen component on camTempLegacy, which is cached at Start.
 */
using UnityEngine;

public class boxKAnimEnd : MonoBehaviour
{
	kusabiOpen kusabiOpenScript;

	void Start ()
	{
		GameObject Tempcam = GameObject.Find ("camTempLegacy");
		kusabiOpenScript = Tempcam.GetComponent<kusabiOpen> ();
	}

	public void boxKafter_Rev ()
	{
		//設置アニメ
		kusabiOpenScript.kusabi_modoru (); 
	}
}
