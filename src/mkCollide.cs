/*
 * Trigger volume on a child of the enemy: while a collider whose object has SetPropaty with
 * category "jingi" overlaps it, passes that object and its closest bounds point to the parent's
 * mkControl.
 */
using UnityEngine;

public class mkCollide : MonoBehaviour
{
	private mkControl mkControlScript;
	private SetPropaty otherPropatyScript;

	void Start()
	{
		GameObject ENParent = this.transform.parent.gameObject;
		mkControlScript = ENParent.GetComponent<mkControl>();
	}

	void OnTriggerStay(Collider colData)
	{
		Vector3 whereP = colData.ClosestPointOnBounds(transform.position);
		if (colData.transform.GetComponent<SetPropaty>() != null)
		{
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
			if (otherPropatyScript.category == "jingi")
			{
				mkControlScript.dmColData(colData.transform.gameObject, whereP);
			}
		}
	}
}
