/*
 * Passes each trigger contact to the skControl on the root object, but only when the other
 * collider has a SetPropaty whose category is "jingi". The point passed along is the nearest point
 * on the other collider's bounds.
 */
using UnityEngine;

public class skCollide : MonoBehaviour
{
    private skControl skControlScript;

    private SetPropaty otherPropatyScript;

    void Start()
    {
        GameObject skControl_prfabOji = this.transform.root.gameObject;     //ルートのオブジェクトを指定
        skControlScript = skControl_prfabOji.GetComponent<skControl>();     //skControlスクリプトへのアクセス
    }

    void OnTriggerStay(Collider colData)
    {
        Vector3 closestPoint = colData.ClosestPointOnBounds(this.transform.position);  //接点ベクトルを出す デカイ玉で返ってくる・・・・
        // Colliders without a SetPropaty are skipped, so no category check runs on null.
        if (colData.transform.GetComponent<SetPropaty>() != null)
        {
            otherPropatyScript = colData.transform.GetComponent<SetPropaty>();             //相手判定のセットプロパティスクリプトを取得
            if (otherPropatyScript.category == "jingi")
            {
                skControlScript.skBodyColData(colData.transform.gameObject, closestPoint);

            }
        }


    }

}
