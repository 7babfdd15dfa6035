/*
 * Relays animation calls to the skControl on the parent object. Each public method forwards to
 * exactly one skControl method and passes no data.
 */
using UnityEngine;

public class sk_AnimEnd : MonoBehaviour
{

    private skControl skControlScript;

    void Start()
    {
        // The parent is used here rather than the root, so this component must sit directly under
        // the object that holds skControl.
        GameObject skControl_prfabOji = this.transform.parent.gameObject;    //親のオブジェクトを指定
        skControlScript = skControl_prfabOji.GetComponent<skControl>();     //skControlスクリプトへのアクセス
    }

    public void sk_wake_Rev1()
    {
        skControlScript.skWakeShibuki();    //サルが起きる時の吹き出し
    }

    public void sk_wake_Rev2()
    {
        skControlScript.skActionFragRev();      //サルの行動フラグリセット
    }

    public void sk_AttackD_Rev1()
    {
        skControlScript.skShot1();    //サルカメラの影を撃つショット
    }

    public void sk_AttackD_Rev2()
    {
        skControlScript.skShotEnd();       //サルのショット終わり
    }

    public void sk_AttackU_Rev1()
    {
        skControlScript.skSlashDasu();    //サルのスラッシュ 斬りだし
    }

    public void sk_AttackU_Rev2()
    {
        skControlScript.skSlashKesu();      //サルスラッシュの地面抉り終わり
    }

    public void sk_Modori_Rev()
    {
        skControlScript.skModoriShibuki();     //サル戻り開始の吹き出し
    }

    public void sk_Dead_Rev1()
    {
        skControlScript.skDeadShake();    //サルやられ時に手を前に向ける動作
    }

    public void sk_Dead_Rev2()
    {
        skControlScript.skDeadAfter();      //サルやられ中の瞬間移動
    }




}
