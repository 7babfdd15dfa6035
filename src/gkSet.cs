/*
 * Spawns four hidden copies of one prefab and moves them onto randomly chosen spots for the
 * current area. Start caches GlobalSet and calls gakiSetUp, which clones and hides the copies
 * unless a Battle_Boss0/1/2 state is active. SetENposList(key) refills gkPosList with candidate
 * spots for an area key. Some entries are changed by GlobalSet.joutaiList flags, and the method
 * tracks which area object was last in use. Each gkHaichi(u) then moves copy u to one remaining
 * candidate and removes that candidate from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class gkSet : MonoBehaviour {

	public GameObject gk_prfb;
	private GlobalSet GlobalSetScript;
	/// <summary>
	/// Holds the last recorded area key; it is "nashi" until the first SetENposList call and is
	/// also used as a GameObject name to look up.
	/// </summary>
	private string nowColList;
	/// <summary>
	/// Candidate positions; gkHaichi removes each one it uses, so the list only refills on the next
	/// SetENposList call.
	/// </summary>
	private List<Vector3> gkPosList;
	/// <summary>
	/// Holds the copies in suffix order 1 to 4, so gkHaichi(u) reads index u - 1.
	/// </summary>
	private List<GameObject> gkObjList;

	private GameObject gk1;
	private GameObject gk2;
	private GameObject gk3;
	private GameObject gk4;

	static Dictionary<string, int> fm;

	void Start () {

		GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
		nowColList = "nashi";
		gkPosList = new List<Vector3>();
		gkObjList = new List<GameObject>();

		// Must follow the GlobalSetScript lookup, because gakiSetUp reads its joutaiList.
		gakiSetUp ();
	
	}

	void gakiSetUp (){

		// In a boss state no copies are made and gkObjList stays empty.
		if (GlobalSetScript.joutaiList.Contains("Battle_Boss0")){
			return;
		}

		if (GlobalSetScript.joutaiList.Contains("Battle_Boss1")){
			return;
		}

		if (GlobalSetScript.joutaiList.Contains("Battle_Boss2")){
			return;
		}

		gk1 = Instantiate(gk_prfb);
		gk1.name = gk_prfb.name + "1";
		gkObjList.Add(gk1);

		gk2 = Instantiate(gk_prfb);
		gk2.name = gk_prfb.name + "2";
		gkObjList.Add(gk2);

		gk3 = Instantiate(gk_prfb);
		gk3.name = gk_prfb.name + "3";
		gkObjList.Add(gk3);

		gk4 = Instantiate(gk_prfb);
		gk4.name = gk_prfb.name + "4";
		gkObjList.Add(gk4);

		// Turns off child indices 0 to 4, so the prefab needs at least five children or GetChild
		// throws.
		for (int i = 0; i <= 4; i++) {
			gk1.gameObject.transform.GetChild (i).gameObject.SetActive (false);
			gk2.gameObject.transform.GetChild (i).gameObject.SetActive (false);
			gk3.gameObject.transform.GetChild (i).gameObject.SetActive (false);
			gk4.gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}

		for (int i =0; i <= 3; i++){
			// Zero scale plus a height of 100 keep each copy out of sight; gkHaichi later changes
			// only position, not scale.
			gkObjList[i].transform.localScale = new Vector3 (0, 0, 0);
			gkObjList[i].transform.position = new Vector3 (0, 100, 0);
		}


	}

	void SetENposList (string thisCol){

		Vector3 MoriA = new Vector3 (-1.30f, -1.5f, 17.34f);
		Vector3 MoriB = new Vector3 (-0.348f, -1.5f, 25.02f);
		Vector3 MoriC = new Vector3 (-8.77f, -1.5f, 52.8f);
		Vector3 MoriD = new Vector3 (57.33f, 2f, 4.708f);

		// Random.Range rerolls on every call, so the same area key can give different spots each
		// time.
		Vector3 Out000 = new Vector3 (-2.82f, 0.1f, Random.Range(-2f, 6f));
		Vector3 Out001 = new Vector3 (Random.Range(1f, 8f), 0.1f, 11.57f);
		Vector3 Out002 = new Vector3 (11f, 0.1f, Random.Range(2f, 9.64f));
		Vector3 Out003 = new Vector3 (-1.58f, 0.1f, Random.Range(-16, -6f));
		Vector3 Out004 = new Vector3 (Random.Range(-4f, 1.57f), 0.283f, -18.3f);
		Vector3 Out005 = new Vector3 (Random.Range(0.58f, 5.4f), 0.5f, -23.1f);
		Vector3 Out006 = new Vector3 (-2f, 0.1f, Random.Range(-24.2f, -20.7f));
		Vector3 Out007 = new Vector3 (Random.Range(-0.6f, 8.78f), 0.1f, -2f);

		Vector3 OutOMT000 = new Vector3 (6.5f, 2.35f, -20.43f);
		Vector3 OutOMT001 = new Vector3 (8.2f, 4.46f, Random.Range(-6.28f, -4.28f));
		Vector3 OutOMT002 = new Vector3 (6.345f, 4.46f, Random.Range(-9.45f, -6.28f));
		Vector3 OutOMT003 = new Vector3 (8.212f, 4.46f, Random.Range(-18.35f, -14.45f));
		Vector3 OutOMT004 = new Vector3 (8.392f, 4.46f, Random.Range(-27.6f, -25.04f));
		Vector3 OutOMT005 = new Vector3 (16.32f, 4.46f, -25.75f);
		Vector3 OutOMT006 = new Vector3 (Random.Range(11f, 15f), 0.55f, -28.8f);
		Vector3 OutOMT007 = new Vector3 (Random.Range(15.3f, 19.96f), 2.05f, -26.72f);
		Vector3 OutOMT008 = new Vector3 (Random.Range(17.88f, 20.35f), 2.05f, -21.36f);
		Vector3 OutOMT009 = new Vector3 (21.92f, 2.05f, Random.Range(-24.26f, -20.16f));
		Vector3 OutOMT010 = new Vector3 (17.83f, 3.6f, -14.85f);
		Vector3 OutOMT011 = new Vector3 (17.83f, 4.46f, -4.285f);

		Vector3 OutURA000 = new Vector3 (36.25f,-19.62f, Random.Range(-29.61f, -26.56f));
		Vector3 OutURA001 = new Vector3 (34.7f,-19.47f, -19.43f);
		Vector3 OutURA002 = new Vector3 (37.294f,-19.63f, Random.Range(-10.23f, -7.2f));
		Vector3 OutURA003 = new Vector3 (36.94f,-19.62f, Random.Range(14.28f, 17.72f));
		Vector3 OutURA004 = new Vector3 (Random.Range(30.31f,32f),-19.59f, 23.54f);
		Vector3 OutURA005 = new Vector3 (30f,-19.58f, 28f);
		Vector3 OutURA006 = new Vector3 (49.26f,-19.51f, Random.Range(14.34f,17.3f));
		Vector3 OutURA007 = new Vector3 (43.23f,-19.56f, Random.Range(13.82f, 18.08f));
		Vector3 OutURA008 = new Vector3 (43.23f,-19.48f, Random.Range(-8.18f,-3.91f));
		Vector3 OutURA009 = new Vector3 (45.17f,-19.42f, Random.Range(-25.14f, -14.36f));
		Vector3 OutURA010 = new Vector3 (45.17f,-19.58f, -32.99f);


		gkPosList.Clear();

		// A key not listed here leaves gkPosList empty, and gkHaichi then returns without moving
		// anything.
		switch (thisCol) {
		case "Mori_00":
			gkPosList = new List<Vector3> (){ MoriA, MoriB, MoriC, MoriD};
			break;

		case "Out_00":
			gkPosList = new List<Vector3> (){ Out000, Out001, Out002, Out003
				, Out004, Out005, Out006, Out007};
			break;

		case "Out_omt":
			gkPosList = new List<Vector3> (){ OutOMT000, OutOMT001, OutOMT002, OutOMT003
				, OutOMT004, OutOMT005, Out004, OutOMT007};

			// The flag checks run in order, so if both 2Fb_Counting and hashigo_Katsugi are set,
			// the hashigo_Katsugi list is the one kept.
			if (GlobalSetScript.joutaiList.Contains("2Fb_Counting")){
				gkPosList.Clear();
				gkPosList = new List<Vector3> (){ OutOMT007, OutOMT009, OutOMT011, new Vector3(6.5f, 4.46f, -17.5f)};
			}

			if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
				gkPosList.Clear();
				gkPosList = new List<Vector3> (){ new Vector3(6.5f, 4.46f, -16.5f), new Vector3(8.2f, 4.46f, -4.28f)
					, OutOMT010, OutOMT011};
			}

			break;

		case "Out_ura":
			// With kisaka_Opened the list gains OutOMT010, giving eight candidates instead of
			// seven.
			if (GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
				gkPosList = new List<Vector3> (){ OutOMT006, OutOMT007, OutOMT008, OutOMT009
					, OutOMT010, OutOMT011, OutOMT001, OutOMT005};
			} else {
				gkPosList = new List<Vector3> (){ OutOMT006, OutOMT007, OutOMT008, OutOMT009
					, OutOMT011, OutOMT001, OutOMT005};
			}

			if (GlobalSetScript.joutaiList.Contains("2Fb_Counting")){
				gkPosList.Clear();
				gkPosList = new List<Vector3> (){ OutOMT007, OutOMT009, new Vector3(6.5f, 4.46f, -19.5f), OutOMT005};
			}

			if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
				gkPosList.Clear();
				gkPosList = new List<Vector3> (){ OutOMT010, new Vector3(6.5f, 4.46f, -20.8f), OutOMT004, OutOMT005};
			}

			break;

		case "INjigenEV":
			gkPosList = new List<Vector3> (){ OutOMT007, OutOMT009, new Vector3(6.5f, 4.46f, -19.5f), OutOMT005};
			break;

		case "Dou_01":
		case "Dou_02":
		case "Dou_05":
			gkPosList = new List<Vector3> (){ OutURA000, OutURA001, OutURA002, OutURA003
				, OutURA004, OutURA005};

			break;

		case "Dou_03":
		case "Dou_04":
		case "Dou_06":
		case "enSetCol_Boss3":
			// The sane_Backed flag swaps OutURA001 for OutURA010 in this list.
			if (GlobalSetScript.joutaiList.Contains("sane_Backed")){
				gkPosList = new List<Vector3> (){ OutURA000, OutURA006, OutURA007, OutURA008
					, OutURA009, OutURA010};
			} else {
				gkPosList = new List<Vector3> (){ OutURA000, OutURA001, OutURA006, OutURA007
					, OutURA008, OutURA009};
			}
			break;
			
		case "enSetCol_Boss1Rev":
		case "enSetCol_Boss2Rev":
			gkPosList = new List<Vector3> (){ OutURA000, OutURA001, OutURA009, OutURA010};
			break;

		case "INsaneKatsugi":
			gkPosList = new List<Vector3> (){ OutURA001, new Vector3 (45.17f, -19.42f, -25.14f)
				, new Vector3(30.5f, -19.59f, 26.54f), new Vector3(48f,-19.51f, 22.76f)};
			break;
		}

		// The first call only records the key and moves nothing.
		if (nowColList == "nashi"){
			nowColList = thisCol;

		} else if (thisCol == "INjigenEV" || thisCol == "enSetCol_Boss1Rev" || thisCol =="enSetCol_Boss2Rev" 
			|| thisCol =="enSetCol_Boss3" || thisCol=="INsaneKatsugi") {
			// Event keys refill the positions but leave nowColList unchanged, so the next normal
			// key is compared with the area used before the event.
			return;

		} else {

			if (nowColList != thisCol) {
				if (nowColList == "INjigenEV" || nowColList =="enSetCol_Boss1Rev" || nowColList == "enSetCol_Boss2Rev" 
					|| nowColList =="enSetCol_Boss3" || nowColList=="INsaneKatsugi") {
					// Leaving an event key only records the new key, because no object named after
					// the event key is moved.
					nowColList = thisCol;
					return;

				} else {
					// Resets the previous area's object to the world origin before switching; a
					// missing object of that name makes Find return null and this line throw.
					GameObject.Find(nowColList).transform.position = new Vector3(0,0,0);
					nowColList = thisCol;
				}
			}

		}

	}

	public void gkHaichi (int u){

		// Empty after an unknown key or after every candidate has been used.
		int a = gkPosList.Count;
		if (a == 0){
			return;
		}

		// The integer form of Random.Range excludes its maximum; with four candidates, randPos is
		// 0 to 3.
		int randPos = Random.Range (0, a);
		gkObjList[u - 1].transform.position = gkPosList[randPos];
		// Removing the used spot keeps two copies from sharing a position until the list is
		// refilled.
		gkPosList.RemoveAt(randPos);
	}

}
