/*
 * Switches which of three icons sits at the x = 7.82 slot, driven by the mouse scroll wheel.
 * Update starts wheelKenchiCor every frame. Each run exits early during events (EVcamfrag ≥ 1
 * unless ATfrag is 7), while ATfrag is 5, when an object named mato_1 exists, or while an earlier
 * run is still active. Scroll input is summed into scrollchi, and a rotation only happens once the
 * sum has passed 0.1 in one direction. scrollchiReset, invoked with a delay, drops an unfinished
 * sum if the wheel has gone idle.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public class wheelChange : MonoBehaviour {
	private GameObject Global_Null;//サウンド用のNull

	GlobalSet GlobalSetScript;
	PCmotion PCmotionScript;

	GameObject bk_icon_NG;
	GameObject bk_icon_MT;
	GameObject bk_icon_KG;

	//効果音.
	public AudioClip SE_bukichen;

	//コルーチン用.
	bool wheelKenchiRunning;
	/// <summary>
	/// Running scroll sum in one direction, shared by the coroutine and scrollchiReset; its sign
	/// gives the current direction.
	/// </summary>
	float scrollchi;

	// Use this for initialization.
	void Start() {
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		PCmotionScript = GetComponent<PCmotion>();

		bk_icon_NG = GameObject.Find("bk_icon_NG");
		bk_icon_MT = GameObject.Find("bk_icon_MT");
		bk_icon_KG = GameObject.Find("bk_icon_KG");

		//コルーチン用.
		wheelKenchiRunning = false;
		scrollchi = 0;
	}

	// Update is called once per frame.
	void Update() {
		//コルーチン用.
		StartCoroutine("wheelKenchiCor");
	}


	IEnumerator wheelKenchiCor() {
		//進行中はコルーチンを止める.
		if (GlobalSetScript.EVcamfrag >= 1 && PCmotionScript.ATfrag != 7) {
			// Mode 7 is let through here, so rotation still works during events in that mode.
			yield break;
		}

		//照準中はコルーチンを止める.
		if (PCmotionScript.ATfrag == 5) {
			yield break;
		}

		//射的艦仕様の時はコルーチンを止める.
		if (GameObject.Find("mato_1") != null) {
			yield break;
		}

		//最初にラン中のフラグを立てる.
		if (wheelKenchiRunning == true) {
			yield break;
		}
		wheelKenchiRunning = true;


		//ここから通常処理------------
		//いずれもPCmotionScript.ATfrag = 7はロックオン射撃の.
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		if (scroll != 0) {
			//上.
			if (scroll > 0) {
				// The rotation uses the sum from earlier ticks, not this tick. With ticks of 0.1
				// the sum goes 0.1, then 0.2, and the third tick rotates.
				if (scrollchi >= 0) {
					if (scrollchi > 0.1f) {
						//通常.
						if (bk_icon_NG.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(11.33f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(11.69f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							//優先近接.
						} else if (bk_icon_MT.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(11.69f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(12.05f, -0.375f, 0);
							//優先距離.
						} else if (bk_icon_KG.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(11.33f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(12.05f, -0.375f, 0);
						}

						//効果音鳴らす.
						GlobalSetScript.playSE_system(SE_bukichen, 0.6f);

						//scrollchiをリセットしてFixedUpdateごとにループ.
						scrollchi = 0;
						// After a rotation the sum restarts at zero, so each further switch needs
						// another run of ticks.
						yield return new WaitForFixedUpdate();
					} else {
						//scrollchiを足す.
						scrollchi = scrollchi + scroll;
						//0.75秒たったらリセットする関数.
						Invoke("scrollchiReset", 0.75f);
					}
				} else {
					//逆にしたら、手打ちでスクロールしなおし.
					scrollchi = 0;
				}
			}
			//下
			if (scroll < 0) {
				// Going down, the order is reversed: NG to MT, MT to KG, and KG to NG.
				if (scrollchi <= 0) {
					if (scrollchi < -0.1f) {
						//通常.
						if (bk_icon_NG.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(11.33f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(12.05f, -0.375f, 0);
							//優先近接.
						} else if (bk_icon_MT.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(11.33f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(11.69f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							//優先距離.
						} else if (bk_icon_KG.transform.localPosition.x == 7.82f) {
							bk_icon_NG.transform.localPosition = new Vector3(7.82f, -0.375f, 0);
							bk_icon_MT.transform.localPosition = new Vector3(11.69f, -0.375f, 0);
							bk_icon_KG.transform.localPosition = new Vector3(12.05f, -0.375f, 0);
						}

						//効果音鳴らす.
						GlobalSetScript.playSE_system(SE_bukichen, 0.6f);

						//scrollchiをリセットしてFixedUpdateごとにループ.
						scrollchi = 0;
						yield return new WaitForFixedUpdate();
					} else {
						//scrollchiを足す.
						scrollchi = scrollchi + scroll;
						//0.75秒たったらリセットする関数.
						Invoke("scrollchiReset", 0.75f);
					}
				} else {
					//逆にしたら、手打ちでスクロールしなおし.
					scrollchi = 0;
				}
			}
		}
		//ここまで通常処理------


		//実行中のフラグをおわる.
		yield return new WaitForFixedUpdate();
		wheelKenchiRunning = false;
	}

	//0.75秒たったときの、scrollchiのリセット.
	void scrollchiReset() {
		// The sum is cleared only if the wheel is idle when this runs. Several of these calls can
		// be pending at once.
		float scrollNow = Input.GetAxis("Mouse ScrollWheel");
		if (scrollNow == 0) {
			scrollchi = 0;
		}
	}
}
