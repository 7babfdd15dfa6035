/*
 * Drives the emission of the "mz_body" child's shared material: grey 0.4 in Awake and OnDestroy,
 * black when mzED_EyeDead is called. _Emissive_Color is written only when GlobalSet's joutaiList
 * holds "soutaiIDOU" at the moment of each call, so that check is repeated every time.
 */
using UnityEngine;

public class mzEDrend : MonoBehaviour {

	//「Global_Null」オブジェクト用
	private GameObject Global_Null;
	//【グローバル設定スクリプト格納用】
	private GlobalSet GlobalSetScript;
	//mzFastcontrollerモデル格納用
	private GameObject mzEDmodel;

	//Renderer取得用
	private SkinnedMeshRenderer mzEDrender;

	void Awake(){
		//「Global_Null」オブジェクトを取得して、そのスクリプトファイルを参照
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();

		// transform.Find returns null when there is no child "mz_body", and the .gameObject access
		// then throws.
		mzEDmodel = this.transform.Find ("mz_body").gameObject;
		mzEDrender = mzEDmodel.GetComponent<SkinnedMeshRenderer> ();

		//画面上のエミッションカラーを変更
		mzEDrender.sharedMaterial.SetColor("_EmissionColor", new Color(0.4f, 0.4f, 0.4f)); //lit_smooth_diff_norm_emiss_spmap
		//画面上のEmissionカラーを変更
		if( GlobalSetScript.joutaiList.Contains ("soutaiIDOU")){
			mzEDrender.sharedMaterial.SetColor("_Emissive_Color", new Color(0.4f, 0.4f, 0.4f)); //lit_complex_diff_norm_spmap_x7_Tex_UV1_TilingOffset_Vertex_Color
		}
	}

	//mzEDrendメソッド
	public void mzED_EyeDead(){
		//画面上のエミッションカラーを変更
		mzEDrender.sharedMaterial.SetColor("_EmissionColor", new Color(0f, 0f, 0f)); //lit_smooth_diff_norm_emiss_spmap
		//画面上のEmissionカラーを変更
		if( GlobalSetScript.joutaiList.Contains ("soutaiIDOU")){
			mzEDrender.sharedMaterial.SetColor("_Emissive_Color", new Color(0f, 0f, 0f)); //lit_complex_diff_norm_spmap_x7_Tex_UV1_TilingOffset_Vertex_Color
		}
	}

	//解放される時
	void OnDestroy(){
		//画面上のエミッションカラーを変更
		mzEDrender.sharedMaterial.SetColor("_EmissionColor", new Color(0.4f, 0.4f, 0.4f)); //lit_smooth_diff_norm_emiss_spmap
		//画面上のEmissionカラーを変更
		if( GlobalSetScript.joutaiList.Contains ("soutaiIDOU")){
			// Changes to sharedMaterial reach every renderer using that material, so restoring
			// grey here keeps the black from mzED_EyeDead from outliving this object.
			mzEDrender.sharedMaterial.SetColor("_Emissive_Color", new Color(0.4f, 0.4f, 0.4f)); //lit_complex_diff_norm_spmap_x7_Tex_UV1_TilingOffset_Vertex_Color
		}
	}
}
