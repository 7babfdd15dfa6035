using UnityEngine;

public class ktAnimEnd : MonoBehaviour {

	//親Obj保存用
	ktControl ktControlScript;

	// Use this for initialization
	void Start () {
		//現在Objが所属している親Objを取得
		GameObject tpObj = this.transform.parent.gameObject; //“KagePos_KT”
		//親ObjにScript参照
		ktControlScript = tpObj.GetComponent<ktControl>();
	}
	
	/// <summary>
	/// Lets an animation event on the child reach the parent controller.
	/// </summary>
	public void deadAfter_Rev () {
		ktControlScript.ENdeadAfter();
	}
}
