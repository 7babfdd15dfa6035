/*
 * Spawns a character model from glprfb in three scenes when story flags in the shared GlobalSet
 * joutaiList allow it, tints its shared materials per scene, places it, and moves a light effect
 * onto its charm bone. Start caches the GlobalSet, the PC and the scene name, then runs the setup
 * once. In "Scene" only, Update keeps the spawned model turned toward the PC while the spawn flags
 * still hold and no event camera is active.
 */
using UnityEngine;
using DG.Tweening;   //DoTween使用
using UnityEngine.SceneManagement;   //singleton Scene管理system使用

public class glSetUp : MonoBehaviour
{
	string sceneName;
	GameObject Global_Null;
	GlobalSet GlobalSetScript;   //Script使用
	GameObject PC;
	public GameObject glprfb;    //宣言
	GameObject gl;    //生成用
	Animator animatorGL;

	GameObject GLmodel;   //色調変更用GO
	Renderer GLrend;
	GameObject hair;   //髪を変えるためだけに、
	Renderer hairRend;    //Glmodelとしたくないので。
	
	void Start () {
		sceneName = SceneManager.GetActiveScene().name;   //Debug用scene名
		Global_Null = GameObject.Find("Global_Null");   //Component参照先
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();   //Scriptの参照
		PC = GameObject.Find("PC");
		yayoi_SetUp();   //弥生の初期設定
	}

	//------------☆yayoi_SetUp☆-------------
	void yayoi_SetUp(){
		//弥生の生成条件をクリアしてなかったら、
		if(sceneName == "Scene_Mori"){
			// In Scene_Mori the model appears only after Clear_Boss3. Because the later
			// Clear_Boss3 check then also holds, the model is tinted here but neither animated nor
			// placed.
			if(!GlobalSetScript.joutaiList.Contains("Clear_Boss3")){ return; }
		}
		
		if(sceneName == "Scene"){
			// In "Scene" the model appears only after fusuma3F_Opened and before yayoi_Looked,
			// while Scene_IN needs yayoi_Looked, so the two scenes take turns. Any other scene
			// name passes every gate and spawns the model.
			if(!GlobalSetScript.joutaiList.Contains("fusuma3F_Opened")){ return; }
			if(GlobalSetScript.joutaiList.Contains("yayoi_Looked")){ return; }
		}
		
		if(sceneName == "Scene_IN"){		
			if(!GlobalSetScript.joutaiList.Contains("yayoi_Looked")){ return; }
		}
		//弥生生成------		
		gl = Instantiate(glprfb);    //生成
		// Instantiate appends "(Clone)" to the name, so copying the prefab name gives the instance
		// its exact name.
		gl.name = glprfb.name;

		//色調設定
		girlMatColorSet();
		
		// Once Clear_Boss3 is set, the model keeps the prefab's transform, and no animator
		// parameter or effect attachment is applied.
		if(GlobalSetScript.joutaiList.Contains("Clear_Boss3")){ return; }

		animatorGL=gl.GetComponent<Animator>();   //Animatorをget。制御用
		animatorGL.SetInteger("gl_Now", 0); 

		switch( sceneName ){
			case "Scene":				
				gl.transform.position = new Vector3(14.89f, 11.75f, -19.26f);   //座標（初期位置）
				gl.transform.eulerAngles = new Vector3(0f, -135f, 0f);   //初期向き
				break;
		
			case "Scene_IN":				
				gl.transform.position = new Vector3(9.26f, -3.585f, -14.58f);   //座標（初期位置）
				// In Scene_IN only the facing depends on sane_Backed; the position is the same
				// either way.
				if(!GlobalSetScript.joutaiList.Contains("sane_Backed")){
					gl.transform.eulerAngles = new Vector3(0f, -75f, 0f);   //初期向き
				}else{
					gl.transform.eulerAngles = new Vector3(0f, -145f, 0f);   //初期向き
				}
				break;		
		}

		//お守り光にくっつける--
		if(GameObject.Find("ef_hikari6") != null){
			GameObject ef_Obj = GameObject.Find("ef_hikari6");
			GameObject argParent = gl.transform.Find("girl/koshi/mune/omamori").gameObject;   //オブジェクトを選択
			
			// The effect is moved only if it is active. Parenting after the move keeps its world
			// position, so it then rides the charm bone as the model animates. Translate with
			// Space.Self nudges it along the effect's own axes, not the bone's.
			if(ef_Obj.activeSelf == true){   //activeなら
				ef_Obj.transform.position = argParent.transform.position;   //そのオブジェクトの座標にする。
				ef_Obj.transform.Translate(-0.01f, -0.025f, -0.017f, Space.Self);   //          微調整
				ef_Obj.transform.parent = argParent.transform;   //parentをくっつける
			}					
		}	
	}

	//------------☆girlMatColorSet☆-------------
	void girlMatColorSet(){
		// Only children 1 to 4 are tinted, skipping child 0, plus the hair renderer found by its
		// path. sharedMaterial edits the material asset shared by every renderer that uses it, and
		// gl_MatReset writes the Scene_Mori values back when the model is destroyed.
		switch( sceneName ){
			case "Scene_Mori":				
				for(int i=1; i<=4; i++){
					GLmodel = gl.gameObject.transform.GetChild(i).gameObject;
					GLrend = GLmodel.GetComponent<Renderer>();
					GLrend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );

					// soutaiIDOU additionally sets the base color and both shade colors; without
					// that flag only _Color changes.
					if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
						GLrend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f,0.863f,0.863f,1) );
						GLrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f,0.627f,0.627f,1) );
						GLrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f,0.431f,0.431f,1) );
					}
				}
				//髪の色についての処理
				hair = gl.transform.Find("girl/koshi/mune/atama/Girl_kimono_hair").gameObject;    //取得するオブジェクトを選択
				hairRend = hair.GetComponent<Renderer>();									   //Renderer参照
				hairRend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );

				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
					hairRend.sharedMaterial.SetColor("_BaseColor", new Color(0.863f,0.863f,0.863f,1) );
					hairRend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.627f,0.627f,0.627f,1) );
					hairRend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.431f,0.431f,0.431f,1) );
				}
				break;

			// "Scene" and "Scene_IN" use identical values, which differ from those of Scene_Mori.
			case "Scene":				
				for(int i=1; i<=4; i++){
					GLmodel = gl.gameObject.transform.GetChild(i).gameObject;
					GLrend = GLmodel.GetComponent<Renderer>();
					GLrend.sharedMaterial.SetColor("_Color", new Color(0.51f,0.51f,0.51f,1) );

					if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
						GLrend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f,0.746f,0.746f,1) );
						GLrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f,0.542f,0.542f,1) );
						GLrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f,0.373f,0.373f,1) );
					}
				}
				//髪の色についての処理
				hair = gl.transform.Find("girl/koshi/mune/atama/Girl_kimono_hair").gameObject;    //取得するオブジェクトを選択
				hairRend = hair.GetComponent<Renderer>();									   //Renderer参照
				hairRend.sharedMaterial.SetColor("_Color", new Color(0.51f,0.51f,0.51f,1) );

				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
					hairRend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f,0.746f,0.746f,1) );
					hairRend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f,0.542f,0.542f,1) );
					hairRend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f,0.373f,0.373f,1) );
				}
				break;
		
			case "Scene_IN":				
				for(int i=1; i<=4; i++){
					GLmodel = gl.gameObject.transform.GetChild(i).gameObject;
					GLrend = GLmodel.GetComponent<Renderer>();
					GLrend.sharedMaterial.SetColor("_Color", new Color(0.51f,0.51f,0.51f,1) );

					if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
						GLrend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f,0.746f,0.746f,1) );
						GLrend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f,0.542f,0.542f,1) );
						GLrend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f,0.373f,0.373f,1) );
					}
				}
				//髪の色についての処理
				hair = gl.transform.Find("girl/koshi/mune/atama/Girl_kimono_hair").gameObject;    //取得するオブジェクトを選択
				hairRend = hair.GetComponent<Renderer>();									   //Renderer参照
				hairRend.sharedMaterial.SetColor("_Color", new Color(0.51f,0.51f,0.51f,1) );

				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){   //之日フラグをチェック
					hairRend.sharedMaterial.SetColor("_BaseColor", new Color(0.746f,0.746f,0.746f,1) );
					hairRend.sharedMaterial.SetColor("_1st_ShadeColor", new Color(0.542f,0.542f,0.542f,1) );
					hairRend.sharedMaterial.SetColor("_2nd_ShadeColor", new Color(0.373f,0.373f,0.373f,1) );
				}
				break;		
		}
	}
	//---☆ update ☆--
	void Update () {
		//主人公を見る--------
		if(sceneName != "Scene"){ return; }   //Sceneじゃなかったら

		if(!GlobalSetScript.joutaiList.Contains("fusuma3F_Opened")){ return; }   //まだ襖を開けてない
		if(GlobalSetScript.joutaiList.Contains("yayoi_Looked")){ return; }	//yayoi_Lookedが立っていたら	
		// While EVcamfrag is 1 or more, turning pauses and the model keeps its last facing.
		if(GlobalSetScript.EVcamfrag >= 1){ return; }

		Vector3 lookPos = PC.transform.position;    //lookTransを取得
		// Looking at a point at the model's own height makes LookAt turn it only about the
		// vertical axis, so it never tilts toward a PC standing higher or lower.
		lookPos.y = gl.transform.position.y;   //PCのY → glのYに上書き。
		gl.transform.LookAt(lookPos);   //そっち向く
	}
}
