/*
 * Forwards trigger contacts to the parent's uoControl through bodyColData, along with the nearest
 * point on the other collider's bounds. On entry it reports only objects whose SetPropaty bun1
 * starts with a fixed five-character prefix; during continued contact it reports "kabe_col" and
 * "jingi" objects.
 */
using UnityEngine;

public class uoBodyCollide : MonoBehaviour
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
        // The parent and its uoControl are looked up again on every callback instead of being
        // cached, so the result always matches the current parent.
        GameObject temp_uo = transform.parent.gameObject;
        uoControlScript = temp_uo.GetComponent<uoControl>();


        Vector3 hitPos = colData.ClosestPointOnBounds(transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            // The length check stops Substring(0, 5) from throwing on bun1 values shorter than
            // five characters.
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
                uoControlScript.bodyColData(colData.transform.gameObject, hitPos);

            }


        }
    }

}
