/*
 * Relays trigger contacts to the root's mzFastControl: on each physics step of an overlap, a
 * collider whose SetPropaty category is "jingi" is passed to mzColData with a contact point.
 */
using UnityEngine;

public class mzFastCollide : MonoBehaviour {

	//【mz fastcontroのスクリプト格納用】
	private mzFastControl mzFastControlScript;
	//【属性情報のスクリプト格納用】
	private SetPropaty otherPropatyScript;

	// Use this for initialization
	void Start () {
		//「mz」オブジェクトを取得して、そのスクリプトファイルを参照
		GameObject mz = this.transform.root.gameObject;
		mzFastControlScript = mz.GetComponent<mzFastControl> ();
	}



	//mzfastcontrolへ、衝突地点のデータを送る
	void OnTriggerStay(Collider colData){
		//当たった場所の位置を取得
		Vector3 hitPoint = colData.ClosestPointOnBounds (this.transform.position);

		//もし当たったオブジェクトにSetPropatyスクリプトが入っていれば
		if (colData.transform.GetComponent<SetPropaty> () != null) {
			//=== 属性情報のスクリプトを参照 ===
			otherPropatyScript = colData.transform.GetComponent<SetPropaty> ();

			//衝突地点を送信
			if (otherPropatyScript.category == "jingi") {
				// The point sent is the spot on the other collider's bounds nearest this object's
				// position.
				mzFastControlScript.mzColData (colData.transform.gameObject, hitPoint);
			}
		}
	}
}
