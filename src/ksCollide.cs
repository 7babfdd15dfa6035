/*
 * For each physics step that another collider stays in this trigger, the code looks for a
 * SetPropaty with category "jingi" on it. If it finds one, it passes that object and the point on
 * its bounds nearest this transform to ksColData on the root's ksControl.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ksCollide : MonoBehaviour
{
    ksControl ksControlScript;
    SetPropaty otherPropatyScript;

    void Start()
    {
        GameObject ksRoot = this.transform.root.gameObject;
        ksControlScript = ksRoot.GetComponent<ksControl>();
    }

    void OnTriggerStay(Collider colData)
    {
        Vector3 ClosestPoint = colData.ClosestPointOnBounds(this.transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            if (otherPropatyScript.category == "jingi")
            {
                ksControlScript.ksColData(colData.transform.gameObject, ClosestPoint);
            }
        }
    }
}
