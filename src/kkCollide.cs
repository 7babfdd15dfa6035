/*
 * Relays trigger contacts to the root object's kkControl: each physics step a collider stays
 * inside, a SetPropaty category of "jingi" sends that object and a contact point to dmColData.
 */
using UnityEngine;

public class kkCollide : MonoBehaviour
{
    private kkControl kkControlScript;
    private SetPropaty otherPropatyScript;

    void Start()
    {
        GameObject root = transform.root.gameObject;
        kkControlScript = root.GetComponent<kkControl>();
    }

    private void OnTriggerStay(Collider colData)
    {
        // Nearest point on the other collider's bounds to this object, used by kkControl as the
        // hit effect position.
        Vector3 AA = colData.ClosestPointOnBounds(transform.position);
        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();

            switch (otherPropatyScript.category)
            {
                case "jingi":
                    kkControlScript.dmColData(colData.transform.gameObject, AA);
                    break;
            }
        }
    }
}
