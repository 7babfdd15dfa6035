/*
 * Pulses the red channel of the shared material's emission color up and down each frame at a
 * random speed, and restores the starting color on destroy.
 */
using UnityEngine;
using DG.Tweening;   //DoTween使用
using UnityEngine.SceneManagement;   //singleton Scene管理system使用

public class handon_Flash : MonoBehaviour
{
	Renderer handonRend;	   //宣言
	float henkachi;
	bool toutatsuFrag;
	int kakeruAtai;
	
	
	void Start () {
		handonRend = GetComponent<Renderer>();   //Renderer取得
		handonRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.2f,0.1f,0) );   //マテリアルの色を変更
		henkachi = 0.3f;
		toutatsuFrag = false;
		// Random.Range with int arguments excludes the upper bound, so the speed factor is 1 to 5.
		kakeruAtai = Random.Range(1,6);
		}
	
	void Update () {
		// henkachi starts at 0.3, so the first frames fall. Rising steps are 0.002 times the
		// factor and falling steps 0.003 times it, e.g. factor 5 climbs from 0 to 0.2 in about 20
		// frames; steps are per frame, not per second.
		if(henkachi < 0.2f && toutatsuFrag == false){
			henkachi = henkachi + 0.002f * kakeruAtai;
		}else{
			toutatsuFrag = true;
			henkachi = henkachi - 0.003f * kakeruAtai;
			if( henkachi < 0f ){ 
				henkachi = 0;
				toutatsuFrag = false;
				kakeruAtai = Random.Range(1,6);
			}
		}
		handonRend.sharedMaterial.SetColor("_EmissionColor", new Color(henkachi,0.1f,0) );   //マテリアルの色を変更	
	}

	void OnDestroy(){   //Sceneから消えるとき
		handonRend = GetComponent<Renderer>();   //Renderer取得
		handonRend.sharedMaterial.SetColor("_EmissionColor", new Color(0.2f,0.1f,0) );   //マテリアルの色を変更
	}


}
