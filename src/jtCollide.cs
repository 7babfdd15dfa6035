/*
 * While another collider keeps overlapping this trigger, placed objects whose SetPropaty category
 * is "jingi" are passed, with a contact point, to the jtControl on this object's root.
 */
using UnityEngine;

public class jtCollide : MonoBehaviour
{
    jtControl jtControlScript;

    // 衝突判定
    SetPropaty otherPropatyScript;

    void Start()
    {
        //jtControlスクリプトを持ってくる
        GameObject jt = transform.root.gameObject;
        // The root object must carry jtControl for the calls in OnTriggerStay.
        jtControlScript = jt.GetComponent<jtControl>();
    }

    void OnTriggerStay(Collider colData)
    {
        // The point on the other collider's bounds nearest this object's position becomes the
        // contact position.
        Vector3 nn = colData.ClosestPointOnBounds(transform.position);

        //設置物判定
        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();

            //静寂の花火
            if (otherPropatyScript.category == "jingi")
            {
                jtControlScript.dmColData(colData.gameObject, nn);
            }
        }//設置物判定
    }
}
