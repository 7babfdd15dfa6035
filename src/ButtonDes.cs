using UnityEngine;

public class ButtonDes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Removes this button's own GameObject at the end of the frame.
	/// </summary>
	public void Shiiteki_Destroy() {
		Destroy (gameObject);
	}
}
