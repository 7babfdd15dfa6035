/*
 * Spawns two copies of db_prfb at Start, hides their first three children, shrinks them to zero
 * scale and parks them high above the origin. SetENposList picks candidate positions from a
 * collision name, flags in GlobalSet, PCmove's bokoName and the stored mzHP, and tracks the
 * current name in nowColList. dbHaichi then moves one copy to a random remaining candidate and
 * removes that candidate, so two calls never reuse a spot. mzHPcheckDB updates the value that
 * steers the enSetCol_Boss3 choices.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;

public class dbSet : MonoBehaviour {

	public GameObject db_prfb;
	GlobalSet GlobalSetScript;

	GameObject PC;
	PCmove PCmoveScript;

	/// <summary>
	/// Stays 0 unless the active scene is Scene_Dou at Start; mzHPcheckDB overwrites it later.
	/// </summary>
	int mzHP;

	/// <summary>
	/// Holds the last accepted collision name, or "nashi" before the first call.
	/// </summary>
	string nowColList;
	List<Vector3> dbPosList;
	List<GameObject> dbObjList;
	GameObject db1;
	GameObject db2;

	static Dictionary<string, int> fl;

	// Use this for initialization
	void Start () {
		GlobalSetScript = GameObject.Find ("Global_Null").GetComponent<GlobalSet> ();

		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		Scene scene = SceneManager.GetActiveScene ();
		string sceneName = scene.name;

		if (sceneName == "Scene_Dou") {
			mzHP = 200;
		}

		nowColList = "nashi";
		dbPosList = new List<Vector3> ();
		// Both lists must exist before dorotabouSetUp, which adds the two copies to dbObjList.
		dbObjList = new List<GameObject> ();

		dorotabouSetUp ();
	}

	void dorotabouSetUp(){

		// In these states no copies are spawned and dbObjList stays empty.
		if ( GlobalSetScript.joutaiList.Contains("Battle_Boss0") ){ return; }
		if ( GlobalSetScript.joutaiList.Contains("Battle_Boss1") ){ return; }
		if ( GlobalSetScript.joutaiList.Contains("Battle_Boss1") ){ return; }
		
		db1 = Instantiate (db_prfb) as GameObject;
		db1.name = db_prfb.name + "1";
		dbObjList.Add (db1);

		db2 = Instantiate (db_prfb) as GameObject;
		db2.name = db_prfb.name + "2";
		dbObjList.Add (db2);

		// The prefab must have at least three children, or GetChild throws.
		for (int i = 0; i <= 2; i++) {
			db1.gameObject.transform.GetChild (i).gameObject.SetActive (false);
			db2.gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}

		for (int i=0; i<=1; i++){
			// Zero scale plus y = 100 keeps both copies out of sight.
			dbObjList [i].transform.localScale = new Vector3 (0f, 0f, 0f);
			dbObjList [i].transform.position = new Vector3 (0f, 100f, 0f);
		}
	}

	/// <summary>
	/// Rebuilds dbPosList from thisCol. A name with no case, or a bokoName with no match under the
	/// Boss2Rev and Boss3 cases, leaves the list empty, so dbHaichi then places nothing.
	/// </summary>
	void SetENposList(string thisCol){

		Vector3 Mori_00_01 = new Vector3 (-7.48f,-1.5f, 36.05f);
		Vector3 Mori_00_02 = new Vector3 (-8.83f,-1.5f,58.59f);

		Vector3 Out_00_01 = new Vector3 (2.817f,-0.588f,1.393f);
		Vector3 Out_00_02 = new Vector3 (-3.015f,-0.082f,-14.98f);
		Vector3 Out_00_03 = new Vector3 (.766f,.05f,-27.07f);

		Vector3 Out_omt_01 = new Vector3 (3.64f,-0.597f,1.146f);
		Vector3 Out_omt_02 = new Vector3 (-3.015f,-0.082f,-14.98f);

		Vector3 Out_ura_01 = new Vector3 (21.37f,2f,-16.1f);
		Vector3 Out_ura_02 = new Vector3 (-3.015f,-0.082f,-14.98f);

		Vector3 Out_douos_02 = new Vector3 (1.836f,-7.55f,-24.698f);
		Vector3 Out_douos_03 = new Vector3 (23.95f,-14.61f,-6.352f);
		Vector3 Out_douos_04 = new Vector3 (32.94f,-15.6f,-4.6f);

		Vector3 Dou_01_01 = new Vector3 (37.18f,-19.61f,-32.37f);
		Vector3 Dou_01_02 = new Vector3 (36.739f,-19.685f, -12.91f);
		Vector3 Dou_01_03 = new Vector3 (28f,-19.578f,18.95f);

		Vector3 Dou_02_01 = new Vector3 (44.7f,-19.59f,10.98f);
		Vector3 Dou_02_02 = new Vector3 (43.47f,-19.6f,-10.96f);
		Vector3 Dou_02_03 = new Vector3 (45.35f,-19.55f,-29.27f);

		Vector3 Dou_03_01 = new Vector3 (60f,-15.68f,-12f);
		Vector3 Dou_03_02 = new Vector3 (52.25f,-11.6f,9.57f);
		Vector3 Dou_03_03 = new Vector3 (28.28f,-11.6f,13.69f);

		Vector3 Dou_04_01 = new Vector3(52.25f,-11.6f,9.57f);
		Vector3 Dou_04_02 = new Vector3(30.21f,-19.6f, 28.34f);
		Vector3 Dou_04_03 = new Vector3(46.99f,-19.53f,25.62f);

		Vector3 Dou_05_01 = new Vector3(12f,-15.58f, 24f);
		Vector3 Dou_05_02 = new Vector3(1.5f,-15.56f,20.58f);
		Vector3 Dou_05_03 = new Vector3(1.5f,-15.6f, 27.42f);

		dbPosList.Clear ();
		switch (thisCol) {
		case "Mori_00":
			dbPosList = new List<Vector3> () { Mori_00_01, Mori_00_02 }; 
			break;

		case "Out_00":
			dbPosList = new List<Vector3> () { Out_00_01, Out_00_02, Out_00_03 }; 
			break;

		case "Out_omt":
			dbPosList = new List<Vector3> () { Out_omt_01, Out_omt_02, Out_00_03 }; 
			break;

		case "Out_ura":
			dbPosList = new List<Vector3> () { Out_ura_01, Out_ura_02 }; 
			break;

		case "INjigenEV":
			dbPosList = new List<Vector3> () { Out_ura_01, Out_ura_02 }; 
			break;

		case "Dou_01":
			dbPosList = new List<Vector3> () { Out_douos_02, Out_douos_03, Out_douos_04 }; 
			break;

		case "Dou_02":
		case "Dou_05":
			dbPosList = new List<Vector3> () { Dou_01_01, Dou_01_02, Dou_01_03 }; 
			break;

		case "Dou_03":
		case "Dou_06":

			// Only the sane_Backed plus nawa_Downed combination swaps Dou_02_01 for Dou_02_02;
			// every other combination uses Dou_02_01.
			if (GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
				if (!GlobalSetScript.joutaiList.Contains ("nawa_Downed")) {
					dbPosList = new List<Vector3> () { Dou_02_01, Dou_02_03 }; 
				} else {
					dbPosList = new List<Vector3> () { Dou_02_02, Dou_02_03 }; 
				}
			} else {
				dbPosList = new List<Vector3> () { Dou_02_01, Dou_02_03 }; 
			}
			break;

		case "Dou_04":
			// Once nawa_Downed is set, Dou_03_03 is added as a third candidate.
			if(!GlobalSetScript.joutaiList.Contains("nawa_Downed")){
				dbPosList = new List<Vector3> () { Dou_03_01, Dou_03_02 }; 
			} else {
				dbPosList = new List<Vector3> () { Dou_03_01, Dou_03_02, Dou_03_03 }; 
			}
			break;

		case "enSetCol_Boss1Rev":
			dbPosList = new List<Vector3> () { Dou_04_01, Out_douos_02}; 
			break;

		case "enSetCol_Boss2Rev":
			switch (PCmoveScript.bokoName) {
			case "Dou_yuka7":
				dbPosList = new List<Vector3> () { Dou_04_03, Out_douos_02, Out_douos_03}; 
				break;
			case "Dou_yuka9":
				dbPosList = new List<Vector3> () { Dou_04_02, Out_douos_02, Out_douos_03}; 
				break;
			}
			break;
			
		case "INsaneKatsugi":
			dbPosList = new List<Vector3> () { Dou_03_01, Dou_03_02}; 
			break;
			
		case "enSetCol_Boss3":


			// Example: with mzHP 100 on Dou_yuka16 and PC z at 20, the list is Dou_05_01,
			// Dou_05_03, Out_douos_02. At mzHP 40 the first entry drops and Out_douos_03 is
			// appended.
			if (mzHP > 180) {
				dbPosList = new List<Vector3> () { Out_douos_02, Out_douos_03, Out_douos_04 };
			}
			else {
				switch (PCmoveScript.bokoName) {
				case "Dou_yuka16":
					if (mzHP > 50) {
						if (PC.transform.position.z <= 24) {
							dbPosList = new List<Vector3> () { Dou_05_01, Dou_05_03, Out_douos_02};
						}
						else{
							dbPosList = new List<Vector3> () { Dou_05_01, Dou_05_02, Out_douos_02};	
						}
					} else {
						if (PC.transform.position.z <= 24) {
							dbPosList = new List<Vector3> () { Dou_05_03, Out_douos_02, Out_douos_03};
						}
						else{
							dbPosList = new List<Vector3> () { Dou_05_02, Out_douos_02, Out_douos_03};	
						}
					}
					break;
					
				case "Dou_yuka17":
					dbPosList = new List<Vector3> () { Dou_05_01, Dou_05_02, Dou_05_03};
					break;
				}
			}
			
			break;




		}

		// The first call only records the name. Later calls never let the event-style names below
		// replace nowColList, though the position list above is still rebuilt for them.
		if (nowColList == "nashi") {
			nowColList = thisCol;
		} else {

			if(thisCol == "INjigenEV" || thisCol == "enSetCol_Boss1Rev" || thisCol == "enSetCol_Boss2Rev" || thisCol == "enSetCol_Boss3" || thisCol == "INsaneKatsugi"){
				return;
			}

			if (nowColList != thisCol) {	// もしPCの場所が変わったら、移動後のPCの場所以外の足場で位置ゼロ。

				// Leaving one of those names only records the new name, without the Find-and-reset
				// below.
				if (nowColList == "INjigenEV" || nowColList == "enSetCol_Boss1Rev" || nowColList == "enSetCol_Boss2Rev" || nowColList == "enSetCol_Boss3" || nowColList == "INsaneKatsugi"){
					nowColList = thisCol;
					return;
				}
				
				// This needs an active object named by the previous entry, which is moved to the
				// world origin.
				GameObject.Find (nowColList).transform.position = new Vector3 (0f, 0f, 0f);
				nowColList = thisCol;
			}
		}

	}


	public void dbHaichi(int u){
		var numA = dbPosList.Count;
		if (numA == 0) {
			return;
		}
		// The int overload of Random.Range excludes its max, so numB is in 0..numA-1. For example,
		// with three candidates it is 0, 1 or 2, and two remain afterwards.
		int numB = Random.Range (0, numA);
		// u is one-based: 1 moves db1 and 2 moves db2.
		dbObjList[u-1].transform.position = dbPosList [numB];
		dbPosList.RemoveAt (numB);
	}


	public void mzHPcheckDB(int atai){
		// Only the enSetCol_Boss3 case reads this value, comparing it with 180 and 50.
		mzHP = atai;
	}




}
