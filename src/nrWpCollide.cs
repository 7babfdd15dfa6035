/*
 * Relays trigger contacts to the nrControl on the hierarchy root: on each physics step of an
 * overlap, an object whose SetPropaty category is "jingi" is passed to dmColWPdata with the
 * nearest point on its bounds.
 */
using UnityEngine;

public class nrWpCollide : MonoBehaviour {

	//【内輪のスクリプト格納用】
	private nrControl nrControlScript;
	//【属性情報のスクリプト格納用】
	private SetPropaty otherPropatyScript;

	// Use this for initialization
	void Start () {
		//「内輪」オブジェクトを取得して、そのスクリプトファイルを参照
		GameObject nr = this.transform.root.gameObject;
		nrControlScript = nr.GetComponent<nrControl> ();
	}
		
	void OnTriggerStay(Collider colData){
		//当たった場所の位置を取得
		Vector3 hitPoint = colData.ClosestPointOnBounds (this.transform.position);
		//もし当たったオブジェクトにSetPropatyスクリプトが入っていれば
		if (colData.transform.GetComponent<SetPropaty> () != null) {
			//=== 属性情報のスクリプトを参照 ===
			otherPropatyScript = colData.transform.GetComponent<SetPropaty> ();
			if (otherPropatyScript.category == "jingi") {
				nrControlScript.dmColWPdata (colData.transform.gameObject, hitPoint);
			}
		}
	}
}
