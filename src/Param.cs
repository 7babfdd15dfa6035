using UnityEngine;
using System.Collections;

/// <summary>
/// パラメータ (0:赤バー 体力、1:緑バー) を増減し、バーの長さに反映する。Global_Nullに付ける。
/// </summary>
public class Param : MonoBehaviour {

	GlobalSet GlobalSetScript;

	// 他のスクリプトのStartから呼ばれても良いようにAwakeで取得
	void Awake () {
		GlobalSetScript = GetComponent<GlobalSet>();
	}

	// paramList[index]をamountだけ増減 (0～100)、barNameのバーのX scaleを値*0.01にする
	public void paraMove(int index, int amount, string barName){
		int atai = Mathf.Clamp(GlobalSetScript.paramList[index] + amount, 0, 100);
		GlobalSetScript.paramList[index] = atai;

		// Y・Zはそのまま (点滅中のZ 1.2を残す)
		GameObject bar = GameObject.Find(barName);
		if (bar != null) {
			Vector3 scl = bar.transform.localScale;
			bar.transform.localScale = new Vector3(atai * 0.01f, scl.y, scl.z);
		}
	}
}
