/*
 * Forwards attack contacts to the ktControl on its grandparent. Every physics step, for each
 * collider in the trigger whose SetPropaty category is "jingi", it sends dmColData the effect's
 * object and the closest point on its bounds.
 */
using UnityEngine;

public class ktCollide : MonoBehaviour {

	//親Obj保存用
	ktControl ktControlScript;
	SetPropaty otherPropatyScript;

	// Use this for initialization
	void Start () {
		//現在Objが所属している親Objを取得、”KagePos_KT”。
		GameObject tpObj = this.transform.parent.gameObject; //“KagePos_KT”
		GameObject tpgrObj = tpObj.transform.parent.gameObject;
		//親ObjにScript参照
		ktControlScript = tpgrObj.GetComponent<ktControl>();
	}

	void OnTriggerStay (Collider colData)
	{
		Vector3 blockPos = colData.ClosestPointOnBounds(transform.position);
		if (colData.transform.GetComponent<SetPropaty> () != null) {
			otherPropatyScript = colData.transform.GetComponent<SetPropaty> ();
			if (otherPropatyScript.category == "jingi") {
				ktControlScript.dmColData (colData.transform.gameObject, blockPos);//攻撃触れた物(Ef)とその場所
			}
		}

	}
}
