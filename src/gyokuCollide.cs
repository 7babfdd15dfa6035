/*
 * Handles trigger contacts with objects that carry SetPropaty. When the other object's category is
 * "jingi", the pair is passed to the iroiroDou script on Dou_World. In every such contact the
 * object's own MeshCollider is then switched off, so later contacts raise no further trigger
 * events.
 */
using UnityEngine;


//道教World【玉】磁力コントロール用Script

public class gyokuCollide : MonoBehaviour
{
	iroiroDou iroiroDouScript;    //宣言
	SetPropaty otherPropatyScript;
	
	void Start () {
		GameObject Dou_World = GameObject.Find("Dou_World");    //iroiroDouScriptのComponent参照														
		iroiroDouScript = Dou_World.GetComponent<iroiroDou>();    //iroiroDouScriptのComponent参照			
	}

	//--☆衝突判定☆--
	void OnTriggerEnter( Collider colData ){	
		if( colData.transform.GetComponent<SetPropaty>() != null ){   //相手が持ち物を持つか
			otherPropatyScript = colData.transform.GetComponent<SetPropaty>();  //相手のPropatyScript参照
			if( otherPropatyScript.category == "jingi" ){   //相手がjingiのとき
				iroiroDouScript.gyokuColData(this.gameObject, colData.transform.gameObject);   //コライダーを有効
			}
			GetComponent<MeshCollider>().enabled = false;   //コライダーを外しておく
		}
	}
}
