/*
 * When boxB's motion ends, resets the action flag of the skControl on the object named "sk".
 */
using UnityEngine;

public class sk_boxB_End : MonoBehaviour
{

    private skControl skControlScript;

    void Start()
    {
        GameObject skControl_prfabOji = GameObject.Find("sk");
        skControlScript = skControl_prfabOji.GetComponent<skControl>();     //skControlスクリプトへのアクセス
    }

    public void skBoxB_AfterRev()
    {           //ボックスBのモーション終わり
        skControlScript.skActionFragRev();      //サルの行動フラグリセット
    }

}
