/*
 * Caches the mzFastControl of the scene object "mz" in Start; boxDafter_Rev then forwards to its
 * mzFastAttack1_End, so Start must run first.
 */
using UnityEngine;

public class boxDAnimEnd : MonoBehaviour {
	//mzfastcontrolスクリプト
	private mzFastControl mzFastControlScript;

	// Use this for initialization
	void Start () {
		//「mz」オブジェクトを取得して、そのスクリプトファイルを参照
		GameObject mz = GameObject.Find ("mz");
		mzFastControlScript = mz.GetComponent<mzFastControl> ();
	}

	//mzfastcontrolのメソッド「mzFastAttack1_End」を呼び出し
	public void boxDafter_Rev(){
		mzFastControlScript.mzFastAttack1_End ();
	}
}
