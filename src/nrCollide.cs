/*
 * On every physics step that a collider whose SetPropaty category is "jingi" stays in this
 * trigger, passes that object and its bounds point closest to this object to the parent's
 * nrControl.dmColData.
 */
using UnityEngine;
public class nrCollide : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var nr1 = transform.parent.gameObject;
        nrControlScript = nr1.GetComponent<nrControl>();
    }
    void OnTriggerStay(Collider colData)
    {
        Vector3 cp = colData.ClosestPointOnBounds(transform.position);
        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            if (otherPropatyScript.category == "jingi")
            {
                nrControlScript.dmColData(colData.transform.gameObject, cp);
            }
        }
    }
    nrControl nrControlScript;
    SetPropaty otherPropatyScript;
}
