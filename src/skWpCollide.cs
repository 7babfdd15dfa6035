/*
 * Passes ongoing contacts with "jingi"-category objects to the skControl on this object's root,
 * along with the nearest point on the other collider's bounds.
 */
using UnityEngine;

public class skWpCollide : MonoBehaviour
{
    private skControl skControlScript;
    private SetPropaty otherPropatyScript;

    // Start is called before the first frame update
    void Start()
    {
        GameObject root = transform.root.gameObject;
        skControlScript = root.GetComponent<skControl>();

    }

    //当たり判定------------------------
    void OnTriggerStay(Collider colData)
    {
        // If this position is inside the other bounds, the point returned is this position itself.
        Vector3 hitPos = colData.ClosestPointOnBounds(transform.position);

        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
            if (otherPropatyScript.category == "jingi")
            {
                skControlScript.skHeadColData(colData.transform.gameObject, hitPos);
            }



        }

    }
}
