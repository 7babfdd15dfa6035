/*
 * Drives a camera rig that follows the uo object and aims at the PC on every physics step. The
 * rig's child uoCamNull_2 is pushed forward by the rig-to-PC distance. In "Scene" and "Scene_Dou",
 * BossCam01 is also raised and pulled back as that distance grows; other scenes leave BossCam01
 * where it is.
 */
using UnityEngine;
using Rewired;
using DG.Tweening;   //DoTween使用
using UnityEngine.SceneManagement;   //singleton Scene管理system使用

public class uoFCN : MonoBehaviour
{
	GameObject PC;    //宣言
	GameObject uo;
	GameObject Null2;
	GameObject BossCam01;
	string sceneName;
	Vector3 pos;    //ローカルポジション変更用
	
	void Start () {
		PC = GameObject.Find("PC");    //主人公
		uo =  GameObject.Find("uo");   //uo
		Null2 = transform.Find("uoCamNull_2").gameObject;
		BossCam01 = transform.Find("uoCamNull_2/BossCam01").gameObject;
		sceneName = SceneManager.GetActiveScene().name;   //Debug用scene名
	}

	//----------------------☆毎FixedUpdate☆------------------------
	void FixedUpdate () {
		transform.position = uo.transform.position;  //一応uoに追従。
		// The aim point is 1.55 above the PC, but distance is measured to the PC's position
		// itself.
		transform.LookAt(PC.transform.position + new Vector3(0, 1.55f, 0));
		Vector3 PCpos = PC.transform.position;
		Vector3 myPos = transform.position;
		float distance = Vector3.Distance(myPos, PCpos);   //ターゲットまでの距離を取得
		// With z equal to the distance, uoCamNull_2 sits level with the PC along the facing line,
		// shifted 0.5 to the side.
		Null2.transform.localPosition = new Vector3(-0.5f, 0f, distance);
		
		//シーンごとの数値調整-----------
		switch( sceneName ){
			case "Scene":			
				if(PC.transform.position.x < 0.0f){
					pos = BossCam01.transform.localPosition;
					// E.g. distance 20 gives y 0.4 and z 2.
					pos.y = distance * 0.1f - 1.6f;
					pos.z = 3f + distance * -0.05f;
					BossCam01.transform.localPosition = pos;
				}else{
					// A positive PC x adds half of x to y and subtracts half of it from z, e.g.
					// distance 20 and x 2 give y 1.4 and z 1. At x 0 both branches agree, so
					// crossing zero causes no jump.
					float biasX = PC.transform.position.x;
					pos = BossCam01.transform.localPosition;
					pos.y = distance * 0.1f - 1.6f + biasX * 0.5f;
					pos.z = 3f + distance * -0.05f + biasX * -0.5f;
					BossCam01.transform.localPosition = pos;
				}
				break;

			case "Scene_Dou":
				pos = BossCam01.transform.localPosition;
				pos.y = distance * 0.1f - 1.6f;
				pos.z = 3f + distance * -0.05f;
				BossCam01.transform.localPosition = pos;			
				break;
		}
	}
}
