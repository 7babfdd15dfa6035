using UnityEngine;
public class kagePos_kbdm : MonoBehaviour
{
	public GameObject kbdm;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// The shadow stays 1.5 units above kbdm every frame; kbdm must be assigned.
		transform.position = kbdm.transform.position + new Vector3(0, 1.5f, 0);
	}
}
