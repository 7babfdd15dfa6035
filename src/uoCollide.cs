/*
 * Routes trigger contacts to the parent's uoControl the same way uoBodyCollide does, except that
 * continued contact with a "jingi" object goes through dmColData. Entry with the bun1 prefix and
 * continued contact with "kabe_col" still use bodyColData.
 */
using UnityEngine;

public class uoCollide : MonoBehaviour
{
    private uoControl uoControlScript;
    private SetPropaty otherPropatyScript;

    // Start is called before the first frame update
    void Start()
    {

    }

    //接触
    void OnTriggerEnter(Collider colData)
    {
        GameObject temp_uo = transform.parent.gameObject;
        uoControlScript = temp_uo.GetComponent<uoControl>();


        // hitPos is the point on the other collider's bounding box nearest this object's pivot,
        // not the exact contact point.
        Vector3 hitPos = colData.ClosestPointOnBounds(transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            // Objects whose bun1 is shorter than five characters fail the length test and are
            // skipped before Substring can throw.
            if (otherPropatyScript.bun1.Length >= 5 && otherPropatyScript.bun1.Substring(0, 5) == "四方堂 遙")
            {
                uoControlScript.bodyColData(colData.transform.gameObject, hitPos);

            }


        }
    }


    //接触継続
    void OnTriggerStay(Collider colData)
    {
        GameObject temp_uo = transform.parent.gameObject;
        uoControlScript = temp_uo.GetComponent<uoControl>();


        Vector3 hitPos = colData.ClosestPointOnBounds(transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            if (otherPropatyScript.category == "kabe_col")
            {
                uoControlScript.bodyColData(colData.transform.gameObject, hitPos);

            }
            else if (otherPropatyScript.category == "jingi")
            {
                uoControlScript.dmColData(colData.transform.gameObject, hitPos);

            }


        }
    }


}
