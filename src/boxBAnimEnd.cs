/*
 * Caches the mzFastControl of the scene object "mz" in Start; boxBafter_Rev then forwards to its
 * mzFastAttack2_End, so Start must run first.
 */
using UnityEngine;

public class boxBAnimEnd : MonoBehaviour {
	//mzfastcontrolスクリプト
	private mzFastControl mzFastControlScript;

	// Use this for initialization
	void Start () {
		//「mz」オブジェクトを取得して、そのスクリプトファイルを参照
		GameObject mz = GameObject.Find ("mz");
		mzFastControlScript = mz.GetComponent<mzFastControl> ();
	}

	//mzfastcontrolのメソッド「mzFastAttack2_End」を呼び出し
	public void boxBafter_Rev(){
		mzFastControlScript.mzFastAttack2_End ();
	}
}
