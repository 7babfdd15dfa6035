/*
 * Spawns smoke clones through EFkemuri at three bones of a skinned mesh and forwards a finishing
 * call to iroiroMori. Start caches the scripts, bones, PC and camera shaker by name, so the public
 * methods work only after it has run. Each smoke method adds a fixed offset to its bone position
 * and passes a clone name and a scale, and hashiKemuri4 also shakes the camera.
 */
using UnityEngine;
using DG.Tweening;   //DoTween使用
using UnityEngine.SceneManagement;   //singleton Scene管理system使用


//ếr森 橋崩壊用スキンメッシュのスクリプト

public class hsYKskinEnd : MonoBehaviour
{
	iroiroMori iroiroMoriScript;   //宣言
	GameObject kemuriMaker;
	EFkemuri EFkemuriScript;
	GameObject bone3;
	GameObject bone4;
	GameObject bone5;
	GameObject PC;   //PC（KV用）
	camShake camShakeScript;   //camShakeScriptのComponent参照
	
	void Start () {
		GameObject Mori_World = GameObject.Find("Mori_World");    //iroiroMoriScriptのComponent参照																		
		iroiroMoriScript = Mori_World.GetComponent<iroiroMori>();    //Scriptの参照
		kemuriMaker = GameObject.Find("kemuriMaker");
		EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
		// bone3, bone4 and bone5 are the Bone002, Bone003 and Bone004 nodes, each nested inside
		// the previous one.
		bone3 = transform.Find("hashiYKskin/Bone001/Bone002").gameObject;
		bone4 = transform.Find("hashiYKskin/Bone001/Bone002/Bone003").gameObject;
		bone5 = transform.Find("hashiYKskin/Bone001/Bone002/Bone003/Bone004").gameObject;
		PC = GameObject.Find("PC");
		GameObject camObj = GameObject.Find("camShake_temp");    //camShakeScriptのComponent参照
		camShakeScript = camObj.GetComponent<camShake>();
	}
	
	//------☆hashiKemuri3☆--------------
	public void hashiKemuri3(){
		string cloneName = "hs_break_Kemuri3";
		// The offset is added in world axes, not the bone's, so it does not turn with the mesh.
		Vector3 argPos = bone3.transform.position + new Vector3(0f, 0f, -0.8f);
		float addScale = 15f;
		EFkemuriScript.cloneKemuri(cloneName, argPos, addScale);			
	}
	
	//------☆hashiKemuri4☆--------------
	public void hashiKemuri4(){
		string cloneName = "hs_break_Kemuri4";
		Vector3 argPos = bone4.transform.position + new Vector3(0.2f, -0.7f, 0f);
		float addScale = 35f;
		EFkemuriScript.cloneKemuri(cloneName, argPos, addScale);			
		// Passes the PC's current position and 1 to the shaker.
		camShakeScript.camShake_ON(PC.transform.position, 1);   //camShake
	}

	//------☆hashiKemuri5☆--------------
	public void hashiKemuri5(){
		string cloneName = "hs_break_Kemuri5";
		Vector3 argPos = bone5.transform.position + new Vector3(1.5f, -0.2f, 0.5f);
		float addScale = 15f;
		EFkemuriScript.cloneKemuri(cloneName, argPos, addScale);			
	}
	
	//------☆hashiOchi_after☆--------------
	public void hashiOchi_after_Rev(){
		// Only forwards to iroiroMori.hashiOchi_after, using the reference cached in Start.
		iroiroMoriScript.hashiOchi_after();				
	}
	
	
	
}
