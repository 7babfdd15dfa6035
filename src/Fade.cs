//フェードイン・アウトのスクリプト
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives two independent full-screen overlays, fadePanel and fadePanel_L, each with its own
/// coroutine. gamenFade first waits for the AudioSource on fadePanel to stop playing, while
/// gamenFade_L starts fading at once.
/// </summary>
public class Fade : MonoBehaviour {

	UnityEngine.UI.Image fadePanel;
	UnityEngine.UI.Image fadePanel_L;

	//画面のフェード処理のインスタンス生成
	private IEnumerator coroutine;
	/// <summary>
	/// Only the most recently started coroutine of each kind is kept, so gamenFadeStop cannot stop
	/// an earlier one that is still running.
	/// </summary>
	private IEnumerator coroutine_L;
	
	//BGM停止の為のSEオーディオソースを参照
	AudioSource audioS;

	// Use this for initialization
	void Start () {
		// Both panels start fully transparent, and the objects must exist under these names when
		// Start runs.
		fadePanel = GameObject.Find("fadePanel").GetComponent<UnityEngine.UI.Image>();
		fadePanel.color = new Color(0, 0, 0, 0); // 黒画透明にしておく

		fadePanel_L = GameObject.Find("fadePanel_L").GetComponent<UnityEngine.UI.Image>();
		fadePanel_L.color = new Color(0, 0, 0, 0); // 黒画透明にしておく

		//オーディオソースを定義 ※ファイル「fadePanel」のオーディオソースを取得
		audioS = GameObject.Find("fadePanel").GetComponent<AudioSource>();
	}

	//通常のフェードイン/アウト
	public void gamenFadeStart(string INOUT, string BlackWhite) {
		// Arguments other than IN/OUT and Black/White make the coroutine end without changing the
		// panel, after the audio wait.
		coroutine = gamenFade(INOUT, BlackWhite);
		StartCoroutine(coroutine);
    }

	private IEnumerator gamenFade(string INOUT, string BlackWhite){

		//audioS.isPlaying は常に追ってBGMが流れているかチェック。
		while (audioS.isPlaying) {
			//audioS に何かしらの音楽データが入っている間は、この無限ループを繰りかえす
			yield return null; //Update関数を使わず、再生が終わる度に有るか無いかをチェック。

		} //→ ページ送りをした最後の音楽が再生が終わったら、直下に戻る。

		//再生終了後、フェードイン・フェードアウトの処理へ
		switch (INOUT) {
		//フェードイン黒または白
		case "IN":
			switch (BlackWhite) {
			//フェードイン黒
			case "Black":

		//黒フェードイン
				fadePanel.color = new Color(0, 0, 0, 1);

				//徐々に黒い画面を透明にするフェードイン
				while (fadePanel.color.a > 0) {//=== 無限ループ ()内がtrueなら実行
					// Steps of 0.03 take 34 fixed updates to go from 1 to at or below 0, which is
					// about 0.68 s at a 0.02 s fixed timestep.
					fadePanel.color -= new Color(0, 0, 0, 0.03f); //アルファ値を下げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}

				// The last step can overshoot below zero, so alpha is set to exactly 0 here.
				fadePanel.color = new Color(0, 0, 0, 0);//透明に完全に切り替える処理

				break;

			 //フェードイン白
			  case "White":

		//白フェードイン
				fadePanel.color = new Color(1, 1, 1, 1);

				//徐々に白い画面を透明にするフェードイン
				while (fadePanel.color.a > 0) {//=== 無限ループ ()内がtrueなら実行
					// The white fade-in uses the larger step of 0.05, so it finishes in about 20
					// fixed updates.
					fadePanel.color -= new Color(0, 0, 0, 0.05f); //アルファ値を下げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}

				fadePanel.color = new Color(1, 1, 1, 0);//透明に完全に切り替える処理
				break;

			}
			break;

		//フェードアウト黒または白
		case "OUT":
			switch (BlackWhite) {
			//フェードアウト黒
			case "Black":

				// The fade-out always starts from alpha 0, whatever the panel showed before.
				fadePanel.color = new Color(0, 0, 0, 0);

				//徐々に画面を黒くするフェードアウト
				while (fadePanel.color.a < 1) {//=== 無限ループ ()内がtrueなら実行
					fadePanel.color += new Color(0, 0, 0, 0.03f); //アルファ値を上げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}

				fadePanel.color = new Color(0, 0, 0, 1); //黒く完全に切り替える処理

				break;

			//フェードアウト白
			case "White":

				fadePanel.color = new Color(1, 1, 1, 0);

				//徐々に画面を白くするフェードアウト
				while (fadePanel.color.a < 1) {//=== 無限ループ ()内がtrueなら実行
					// The white fade-out here also steps by 0.05, while gamenFade_L uses 0.03 for
					// every fade.
					fadePanel.color += new Color(0, 0, 0, 0.05f); //アルファ値を上げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}

				fadePanel.color = new Color(1, 1, 1, 1); //白く完全に切り替える処理
				break;

			}
			break;
		}
	}

	//フェード音比較用フェード
	public void gamenFadeStart_L(string INOUT, string BlackWhite) {
		coroutine_L = gamenFade_L(INOUT, BlackWhite);
		StartCoroutine(coroutine_L);
	}
	
	/// <summary>
	/// Same four fades as gamenFade but on fadePanel_L, with no wait for audio.
	/// </summary>
	private IEnumerator gamenFade_L(string INOUT, string BlackWhite){
		//フェードイン・フェードアウトの処理へ
		switch (INOUT) {
		//フェードイン黒または白
		case "IN":
			switch (BlackWhite) {
				//フェードイン黒
			case "Black":
				
				//黒フェードイン
				fadePanel_L.color = new Color(0, 0, 0, 1);
				
				//徐々に黒い画面を透明にするフェードイン
				while (fadePanel_L.color.a > 0) {//=== 無限ループ ()内がtrueなら実行
					fadePanel_L.color -= new Color(0, 0, 0, 0.03f); //アルファ値を下げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}
				
				fadePanel_L.color = new Color(0, 0, 0, 0);//透明に完全に切り替える処理
				
				break;
				
				//フェードイン白
			case "White":
				
				//白フェードイン
				fadePanel_L.color = new Color(1, 1, 1, 1);
				
				//徐々に白い画面を透明にするフェードイン
				while (fadePanel_L.color.a > 0) {//=== 無限ループ ()内がtrueなら実行
					fadePanel_L.color -= new Color(0, 0, 0, 0.03f); //アルファ値を下げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}
				
				fadePanel_L.color = new Color(1, 1, 1, 0);//透明に完全に切り替える処理
				break;
				
			}
			break;
			
			//フェードアウト黒または白
		case "OUT":
			switch (BlackWhite) {
				//フェードアウト黒
			case "Black":
				
				fadePanel_L.color = new Color(0, 0, 0, 0);
				
				//徐々に画面を黒くするフェードアウト
				while (fadePanel_L.color.a < 1) {//=== 無限ループ ()内がtrueなら実行
					fadePanel_L.color += new Color(0, 0, 0, 0.03f); //アルファ値を上げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}
				
				fadePanel_L.color = new Color(0, 0, 0, 1); //黒く完全に切り替える処理
				
				break;
				
				//フェードアウト白
			case "White":
				
				fadePanel_L.color = new Color(1, 1, 1, 0);
				
				//徐々に画面を白くするフェードアウト
				while (fadePanel_L.color.a < 1) {//=== 無限ループ ()内がtrueなら実行
					fadePanel_L.color += new Color(0, 0, 0, 0.03f); //アルファ値を上げる
					yield return new WaitForFixedUpdate();//次の一定時間処理に移る
				}
				
				fadePanel_L.color = new Color(1, 1, 1, 1); //白く完全に切り替える処理
				break;
				
			}
			break;
		}
	}


	/// <summary>
	/// Both coroutines are stopped, and each panel keeps whatever alpha it had reached.
	/// </summary>
	public void gamenFadeStop() {
	    StopCoroutine(coroutine);
	    StopCoroutine(coroutine_L);
    }
}
