/*
 * Spawns the boss uo and its companion objects when the GlobalSet joutaiList shows Battle_Boss1
 * and the scene's clear flag is absent. "Scene" and "Scene_Dou" each pick their own gate and
 * camera prefabs. The uo starts with its meshes hidden, scaled to zero and placed high up.
 * OnDestroy undoes the gate's transparency on its shared material.
 */
using UnityEngine;
using DG.Tweening;   //DoTween使用
using UnityEngine.SceneManagement;   //singleton Scene管理system使用

public class uoSet : MonoBehaviour
{
	public GameObject uo_prfb;    //宣言
	GameObject uo;  //uo生成用

	public GameObject VS_BossCol_01_prfb;   //BossGate用
	public GameObject VS_BossCol_01Rev_prfb;   //BossGate用Rev用
	GameObject VS_BossCol_01;
	Renderer VS_BossCol_01Rend;   //VS_BossCol_01Rend参照用

	public GameObject gengonUO_prfb;	  //gengonUO_prfb用
	GameObject gengonUO;  //gengonUO生成用
	public GameObject boxF_prfb;	  //boxF_prfb用
	GameObject boxF;	  //boxF生成用
	
	public GameObject uoCamNull_1_prfb;	  //uoCamNull用
	public GameObject uoCamNull_1Rev_prfb;	  //uoCamNull用（Scene_Dou用）
	GameObject uoCamNull_1;	  //uoCamNull生成用

	public GameObject uoDead_EVNull_prfb;	  //uoDead_EVNull用
	GameObject uoDead_EVNull;	  //uoDead_EVNull生成用

	GlobalSet GlobalSetScript;   //Script参照用
	string sceneName;   //Scene変数
	
	void Start () {
		GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();   //ScriptComponent参照
		sceneName = SceneManager.GetActiveScene().name;   //Debug用scene名
		uoSetUp();   //uoを生成。やられシーン準備																				
	}

	//----------------------☆uoSetUp☆------------------------
	public void uoSetUp(){
		
		//uo生成------
		if(GlobalSetScript.joutaiList.Contains("Battle_Boss1")){
			// Without Battle_Boss1 nothing spawns. With it, "Scene" stops at Clear_Boss1 and
			// "Scene_Dou" stops at Clear_Boss1Rev, while any other scene name has no clear check.
			switch( sceneName ){
				case "Scene":
					if(GlobalSetScript.joutaiList.Contains("Clear_Boss1")){ return; }					
					break;
				
				case "Scene_Dou":
					if(GlobalSetScript.joutaiList.Contains("Clear_Boss1Rev")){ return; }									
					break;
			}
			//uo生成----------------------
			uo = Instantiate(uo_prfb);
			uo.name = uo_prfb.name;
			// Children 0 to 4 are deactivated, so the prefab needs at least five children.
			for(int i=0; i<=4; i++){   //スキンメッシュは消しておく
				uo.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
			// Zero scale keeps the root invisible even though the root itself stays active.
			uo.transform.localScale = new Vector3(0f, 0f, 0f);   //最初はひっそり。
			uo.transform.position = new Vector3(0f, 110f, 0f);   //生成場所。シーンで座標ちがう場合は要調整。
			
			switch( sceneName ){
				case "Scene":				
					VS_BossCol_01 = Instantiate(VS_BossCol_01_prfb);    //VS_BossCol_01を生成
					// Both gate prefabs get this fixed name, so OnDestroy can find the gate with
					// GameObject.Find.
					VS_BossCol_01.name = "VS_BossCol_01";			
					break;

				case "Scene_Dou":
					VS_BossCol_01 = Instantiate(VS_BossCol_01Rev_prfb);    //VS_BossCol_01を生成（Rev用）
					VS_BossCol_01.name = "VS_BossCol_01";					
					break;
			}
			VS_BossCol_01Rend = VS_BossCol_01.GetComponent<Renderer>();   
			VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );   //（_Colorは複数マテリアルに対応できないので）ColorShader参照し見えるように
			// This second write overrides the first, leaving _Color at alpha 0 on the shared
			// material asset.
			VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,0) );   //始まるまであまり使わないので非表示
				
			gengonUO = Instantiate(gengonUO_prfb);   //gengonUO生成
			gengonUO.name = gengonUO_prfb.name;

			boxF = Instantiate(boxF_prfb);   //boxF生成
			boxF.name = boxF_prfb.name;

			switch( sceneName ){
				case "Scene":				
					uoCamNull_1 = Instantiate(uoCamNull_1_prfb);   //uoCamNull_1生成
					uoCamNull_1.name = uoCamNull_1_prfb.name;					
					break;

				case "Scene_Dou":
					uoCamNull_1 = Instantiate(uoCamNull_1Rev_prfb);   //uoCamNull_1生成（Rev用）
					// Both camera prefabs get the non-Rev name, so the instance is named the same
					// in either scene.
					uoCamNull_1.name = uoCamNull_1_prfb.name;					
					break;
			}

			uoDead_EVNull = Instantiate(uoDead_EVNull_prfb);    //uoDead_EVNull生成
			uoDead_EVNull.name = uoDead_EVNull_prfb.name;											
		}
	}
	
	//----------------------☆OnDestroy☆------------------------
	void OnDestroy(){
		// Because the material is shared, alpha 0 would otherwise persist. Alpha is set back to 1
		// only while an object named VS_BossCol_01 is still in the scene.
		if(GameObject.Find("VS_BossCol_01") != null){
			VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );   //（_Colorは複数マテリアルに対応できないので）
		}
	}
}
