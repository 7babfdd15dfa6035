/*
 * Spawns one nr, two kabedama and two boxA from prefabs and hides the nr and kabedama.
 * SetENposList refills a position list per collider name and tracks the last name seen; nrHaichi
 * moves the nr to a random entry and removes it, so each spot is used once per refill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class nrSet : MonoBehaviour {

	//内輪プレハブ
	public GameObject nr_prfb;
	//壁玉プレハブ
	public GameObject kabedama_prfb;
	//宝箱Aプレハブ
	public GameObject boxA_prfb;
	//グローバル設定スクリプト
	private GlobalSet GlobalSetScript;

	/// <summary>
	/// Last collider name given to SetENposList; "nashi" until the first call.
	/// </summary>
	private string nowColList;
	private List<List<float>> nrPosList;

	private List<GameObject> nrObjList;
	private GameObject nr1;
	private GameObject kabedama1;
	private GameObject kabedama2;
	private GameObject boxA1;
	private GameObject boxA2;

	//シーン名を格納
	private string sceneName;

	// Use this for initialization
	void Start () {
		//現在のシーン名を取得
		sceneName = SceneManager.GetActiveScene().name;
		//「Global_Null」オブジェクトを取得して、そのスクリプトファイルを参照
		GlobalSetScript = GameObject.Find ("Global_Null").GetComponent<GlobalSet> ();
		nowColList = "nashi";
		nrPosList = new List<List<float>>();
		nrObjList = new List<GameObject> ();
		nurikabeSetUp();
	}

	//=== 塗壁生成 ===
	public void nurikabeSetUp(){
		//=== ボス戦時は非生成 ===
		if( GlobalSetScript.joutaiList.Contains ("Battle_Boss0") ||
			GlobalSetScript.joutaiList.Contains ("Battle_Boss1") ||
			GlobalSetScript.joutaiList.Contains ("Battle_Boss1")) {
			return;
		}

		//=== 最後の勘吾は非生成 ===
		if (sceneName == "Scene_Dou" && GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi") == false) {
			// In Scene_Dou spawning happens only while joutaiList holds "jocyu_Katsugi".
			return;
		}

		nr1 = Instantiate(nr_prfb) as GameObject;
		nr1.name = nr_prfb.name + "1";
		nrObjList.Add (nr1);

		kabedama1 = Instantiate (kabedama_prfb) as GameObject;
		kabedama1.name = kabedama_prfb.name + "1";
		kabedama2 = Instantiate (kabedama_prfb) as GameObject;
		kabedama2.name = kabedama_prfb.name + "2";

		boxA1 = Instantiate (boxA_prfb as GameObject);
		boxA1.name = boxA_prfb.name + "1";
		boxA2 = Instantiate (boxA_prfb as GameObject);
		boxA2.name = boxA_prfb.name + "2";

		//--子オブジェクトを非表示--
		for( int i = 0; i <= 5; i++){
			// Hides children 0 to 5; GetChild throws if the nr prefab has fewer than six.
			nr1.gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}
		// Zero scale at y 100 to 102 keeps these copies out of sight until nrHaichi moves the nr.
		nrObjList [0].transform.localScale = new Vector3 (0f, 0f, 0f);
		nrObjList [0].transform.position = new Vector3 (0f, 100f, 0f);

		kabedama1.transform.localScale = new Vector3 (0f, 0f, 0f);
		kabedama1.transform.position = new Vector3 (0f, 101f, 0f);

		kabedama2.transform.localScale = new Vector3 (0f, 0f, 0f);
		kabedama2.transform.position = new Vector3 (0f, 102f, 0f);
	}

	//--配置位置を確保--
	void SetENposList(string thisCol){

		// Entries are x, y, z, then Y rotation: for "Mori_00" the nr lands at (54.07, -1.68, 35.9)
		// turned 25°.
		List<float> nrTemp_L = new List<float>();
		nrTemp_L.Add (54.07f);
		nrTemp_L.Add (-1.68f);
		nrTemp_L.Add (35.9f);
		nrTemp_L.Add (25f);

		List<float> nrTemp_R = new List<float>();
		nrTemp_R.Add (3.35f);
		nrTemp_R.Add (-7.59f);
		nrTemp_R.Add (-15.4f);
		nrTemp_R.Add (0f);

		nrPosList.Clear ();
		// Any other name leaves the list empty, so nrHaichi then returns without moving anything.
		switch (thisCol) {
		case "Mori_00":
				nrPosList = new List<List<float>>{nrTemp_L};
			break;
		case "INsaneKatsugi":
				nrPosList = new List<List<float>>{nrTemp_R};
			break;
		}
		//臨場性演出（最初のコライダだけorそこから離れて２体目を）
		if (nowColList == "nashi") {
			nowColList = thisCol;
		} else {
			// Once a name is recorded, these names never replace it, though the list above is
			// still refilled.
			if (thisCol == "INsaneKatsugi" || thisCol == "enSetCol_Boss1Rev" || thisCol == "enSetCol_Boss2Rev" || thisCol == "enSetCol_Boss3") {
				return;
			}
			if (nowColList != thisCol) {
				if (nowColList == "INsaneKatsugi" || nowColList == "enSetCol_Boss1Rev" || nowColList == "enSetCol_Boss2Rev" || nowColList == "enSetCol_Boss3") {
					nowColList = thisCol;
				}else{
					// Switching from one regular collider to another moves the object named after
					// the old one to the origin.
					GameObject.Find (nowColList).transform.position = new Vector3 (0f, 0f, 0f);
					nowColList = thisCol;
				}
			}
		}
	}

	//塗壁配置
	public void nrHaichi(int u){
		int i = nrPosList.Count;
		if (i == 0) {
			return;
		}
		// The int overload of Random.Range excludes the upper bound, so j is always a valid index.
		int j = Random.Range (0, i);
		// u is 1-based and nrObjList holds only nr1, so u must be 1.
		nrObjList [u - 1].transform.position = new Vector3 (nrPosList [j] [0], nrPosList [j] [1], nrPosList [j] [2]);
		nrObjList [u - 1].transform.eulerAngles = new Vector3 (0f, nrPosList [j] [3], 0f);
		nrPosList.RemoveAt (j);
	}
}
