/*
 * Scrolls this object's own material texture sideways on a fixed timer, pausing while the scene's
 * "message" Text is non-empty and snapping back to zero offset after one full width.
 */
using UnityEngine;
using UnityEngine.UI;

public class expAnim : MonoBehaviour {
	//Rendererステータス
	UnityEngine.Renderer expRend;
	//テキスト入力欄を代入する用の変数を用意
	private Text messageText;

	// Use this for initialization
	void Start () {
		//「message」オブジェクトから、Textスクリプトを参照
		messageText = GameObject.Find ("message").GetComponent<Text> ();

		// 自身のオブジェクトのマテリアル UVを0,0にセットする
		expRend = GetComponent<Renderer> ();
		expRend.material.mainTextureOffset = new Vector2 (0, 0);

		//実行順番を遅らせて処理実行
		InvokeRepeating ("InvRepExp",0.066f,0.066f);
	}

	//UnityEngineのinvokeを処理する時に使用(メッセージ表示中はUVスクロールを止める)
	void InvRepExp(){
		// Each 0.066 s tick adds 0.1 to X, so a cycle from 0 takes about ten ticks; once X reaches
		// 1 it resets even while a message shows.
		float speed = 0.1f;

		// もし、エクスプロのマテリアルのUVのXが1未満であれば
		if (expRend.material.mainTextureOffset.x < 1) {
			//そして、メッセージ表示がない時
			if (messageText.text == string.Empty) {
				// Uvスクロールをスタートさせる
				expRend.material.mainTextureOffset += new Vector2 (speed, 0);

			}
			//そうでない場合
		} else {
			// Uvを0,0に戻す
			expRend.material.mainTextureOffset = new Vector2 (0, 0);
		}
	}

	//解放される時
	void OnDestroy(){
		//invokeをキャンセル
		CancelInvoke ("InvRepExp");
		//Renderer
		expRend.material.mainTextureOffset = new Vector2 (0, 0);
	}
}
