/*
 * When the model it sits on is destroyed, writes fixed colors back into the shared materials of
 * children 1 to 4 and of the hair renderer, matching the values glSetUp uses for Scene_Mori. Start
 * must have run first so that the GlobalSet lookup is ready for the soutaiIDOU check.
 */
using UnityEngine;


public class gl_MatReset : MonoBehaviour
{
	GameObject Global_Null;
	GlobalSet GlobalSetScript;   //Script参照

	void Start () {
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();   //Script参照
	}

	/// <summary>
	/// The tints live on shared material assets and outlast this instance, so restoring them here
	/// stops one scene's tint from carrying over into the next spawn.
	/// </summary>
	void OnDestroy(){
		for(int i=1; i<=4; i++){
			GameObject glmodel = this.gameObject.transform.GetChild(i).gameObject;
			Renderer glrend = glmodel.GetComponent<Renderer>();
		
			glrend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );

			if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
				glrend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f,0.863f,0.863f,1) );
				glrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f,0.627f,0.627f,1) );
				glrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f,0.431f,0.431f,1) );
			}
		}

		//髪の色についての処理
		GameObject Glhair = transform.Find("girl/koshi/mune/atama/Girl_kimono_hair").gameObject;    //取得するオブジェクトを選択
		Renderer Glhairrend = Glhair.GetComponent<Renderer>();									   //Renderer参照
		Glhairrend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );

		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
			Glhairrend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f,0.863f,0.863f,1) );
			Glhairrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f,0.627f,0.627f,1) );
			Glhairrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f,0.431f,0.431f,1) );
		}
	}

}
