/*
 * Spawns the shadow enemies from prefabs once at start, using joutaiList entries. ko2 appears
 * after "kisaka_Opened" unless "jikuura_Opened" is set, in which case kakejiku_D is hidden
 * instead. ko appears under the same condition koControl.Update checks. Copying the prefab names
 * keeps Unity's "(Clone)" suffix off.
 */
using UnityEngine;

public class koSet : MonoBehaviour {

	public GameObject ko2_prfb;
	GameObject ko2;
	public GameObject ko_prfb;
	GameObject ko;
	GlobalSet GlobalSetScript;

	void Start () {
		GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
		kageOnna2SetUp();
		kageOnnaSetUp();
	}

	//状態
	void kageOnna2SetUp () {
		if (GlobalSetScript.joutaiList.Contains("kisaka_Opened") == false) return;
		if (GlobalSetScript.joutaiList.Contains("jikuura_Opened") == true) {
			GameObject kakejiku = GameObject.Find("kakejiku_D");
			kakejiku.SetActive(false); return;
		}
			ko2 = Instantiate(ko2_prfb);
			ko2.name = ko2_prfb.name;	
	}
	void kageOnnaSetUp () {
			if (GlobalSetScript.joutaiList.Contains("kaidan2_Down") == false) return;
			if (GlobalSetScript.joutaiList.Contains("fusuma3F_Opened") == true) return;
			ko = Instantiate(ko_prfb);
			ko.name = ko_prfb.name;
	}



}
