using UnityEngine;
using UnityEngine.UI;

public class mzBombUV : MonoBehaviour {
	//テキスト入力欄を代入する用の変数を用意
	private Text messageText;
	/// <summary>
	/// A local y above -360 on this image is treated as a cutscene on screen.
	/// </summary>
	private Image Btn_Close;
	//モーションのUV操作用
	private GameObject mz_bomb_uvMot;
	//mzのアニメーター格納用
	private Animator mz_BombAnimator;
	//Rendererステータス
	UnityEngine.Renderer mzbombRend;

	// Use this for initialization
	void Start () {
		//「message」オブジェクトから、Textスクリプトを参照
		messageText = GameObject.Find ("message").GetComponent<Text> ();
		//「Btn_Close」オブジェクトから、Imageスクリプトを参照
		Btn_Close = GameObject.Find ("Btn_Close").GetComponent<Image> ();
		//モーションのUV操作用
		mz_bomb_uvMot = GameObject.Find ("mz_bomb_uvMot");

		//「mz」オブジェクトのアニメーターを参照
		GameObject mz = this.transform.root.gameObject;
		// The root object's animator is frozen at speed 0 while a message or cutscene shows.
		mz_BombAnimator = mz.GetComponent<Animator> ();

		// 自身のオブジェクトのマテリアル UVを0,0にセットする
		mzbombRend = GetComponent<Renderer> ();
		mzbombRend.material.mainTextureOffset = new Vector2 (0, 0);
	}

	// Update is called once per frame
	void Update () {
		//もし、メッセージ or カットシーンが表示されていれば
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360) {
			//モーションのスピードを0に
			mz_BombAnimator.speed = 0f;
		} else {
			//モーションのスピードを1に戻す
			mz_BombAnimator.speed = 1f;
			// mz_bomb_uvMot の X位置 × 1000 × Time.deltaTime を代入
			float UVx = mz_bomb_uvMot.transform.position.x * 1000 * Time.deltaTime;
			// The offset follows the helper object's x; for example, x 0.002 at deltaTime 0.016
			// gives 0.032.
			mzbombRend.material.mainTextureOffset = new Vector2 (UVx, 0);
		}
	}

	//解放される時
	void OnDestroy(){
		//Renderer
		mzbombRend.material.mainTextureOffset = new Vector2 (0, 0);
	}
}
