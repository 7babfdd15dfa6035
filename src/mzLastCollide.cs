/*
 * On each physics step that a trigger overlap lasts, reports any collider whose SetPropaty
 * category is "jingi" to the mzLastControl on this object's root. The report includes the point on
 * that collider's bounds nearest this transform.
 */
using UnityEngine;

public class mzLastCollide : MonoBehaviour
{
    private mzLastControl mzLastControlScript;
    private SetPropaty otherPropatyScript;

    void Start()
    {
        GameObject mz = this.transform.root.gameObject;
        mzLastControlScript = mz.GetComponent<mzLastControl>();
    }

    void OnTriggerStay(Collider colData)
    {
        Vector3 hassya = colData.ClosestPointOnBounds(this.transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            if (otherPropatyScript.category == "jingi")
            {
                mzLastControlScript.mzColData(colData.transform.gameObject, hassya);
            }
        }
    }
}
