/*
 * On wake, replaces this object's renderer materials with toonMat when GlobalSet's joutaiList
 * holds "soutaiIDOU". Objects named suimen, mizusoko or tubokawa1 switch only if "Battle_Boss2" is
 * also listed.
 */
using UnityEngine;

public class Toon_Change : MonoBehaviour {

	//全シーン共通
	private GlobalSet GlobalSetScript;
	public Material[] toonMat;

	void Awake () {
		GameObject Global_Null = GameObject.Find("Global_Null");
		this.GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		if(this.GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			string objName = this.transform.name;

			switch(objName){
			case "suimen":
			case "mizusoko":
			case "tubokawa1":
				if(this.GlobalSetScript.joutaiList.Contains("Battle_Boss2")){
					this.GetComponent<Renderer>().materials = this.toonMat;
				}
				break;

			default:
				this.GetComponent<Renderer>().materials = this.toonMat;
				break;
			}
		}
	}
}
