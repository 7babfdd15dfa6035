/*
 * Moves a UI Image that stands in for the mouse cursor while GlobalSet.JimaeFrag is true, driven
 * by the jimaeMoveV and jimaeMoveH axes of Rewired player 0. CursorChange calls JimaeCursorChange
 * to swap the sprite, and CursorHHorSS shows or hides the image to match JimaeFrag. Update moves
 * the image each frame with a speed that depends on the screen height, the acceleration button and
 * the current sprite, then pulls it back inside a screen-relative margin.
 */
using UnityEngine;
using Rewired;

public class CursorJimae : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;

	UnityEngine.UI.Image CursorUIImage;
	float keisuuK;

	public string CursorSyurui;
	public Sprite CursorUI_Def;
	public Sprite CursorUI_Yubi;
	public Sprite CursorUI_Hand;
	public Sprite CursorUI_Manu;

	private Player player0;

	void Start () {
		//プレイヤーの参照開始
		player0 = ReInput.players.GetPlayer(0);
		//Global_Null オブジェクト検索
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		CursorUIImage = GetComponent<UnityEngine.UI.Image>();
		// This starting value is overwritten in every Update that gets past the JimaeFrag check.
		keisuuK = 500;//出力ベクトル定数

		CursorSyurui = "Def";
	}

	/// <summary>
	/// The image's visibility changes only when this is called; Update never touches it.
	/// </summary>
	public void CursorHHorSS() {
		if (GlobalSetScript.JimaeFrag) {
			CursorUIImage.enabled = true;
		} else {
			CursorUIImage.enabled = false;
		}
	}

	/// <summary>
	/// An unknown name is still stored in CursorSyurui, but the sprite stays as it was.
	/// </summary>
	public void JimaeCursorChange(string syurui) {
		CursorSyurui = syurui;
		switch (syurui) {
		case "Def":
			CursorUIImage.sprite = CursorUI_Def;
			break;
		case "Yubi":
			CursorUIImage.sprite = CursorUI_Yubi;
			break;
		case "Hand":
			CursorUIImage.sprite = CursorUI_Hand;
			break;
		case "Manu":
			CursorUIImage.sprite = CursorUI_Manu;
			break;
		}
	}

	void Update () {
		if (!GlobalSetScript.JimaeFrag) {return;}

		float moveV=player0.GetAxis("jimaeMoveV");
		float moveH=player0.GetAxis("jimaeMoveH");

		// Holding jimaeKasoku gives the lowest speed. With Screen.height 1080, that is 207.7 with
		// the button, 864 with the default sprite and 540 with any other sprite.
		if (player0.GetButton("jimaeKasoku")) {
			keisuuK = Screen.height / 5.2f;
		} else {
			if (CursorUIImage.sprite==CursorUI_Def) {
				keisuuK = Screen.height*0.8f;
			} else {
				keisuuK = Screen.height*0.5f;
			}
		}
		// Squaring the axis while keeping its sign gives fine control near the centre, with a dead
		// zone of ±0.1. For example, axis 0.5 with the default sprite at height 1080 moves 0.25 ×
		// 864 = 216 units per second.
		if (moveV > 0.1f) {
			this.transform.position=this.transform.position + new Vector3(0, moveV * Mathf.Abs(moveV) * keisuuK * Time.deltaTime, 0);
		} else if (moveV < -0.1f) {
			this.transform.position=this.transform.position + new Vector3(0, moveV * Mathf.Abs(moveV) * keisuuK * Time.deltaTime, 0);
		}
		if (moveH > 0.1f) {
			this.transform.position=this.transform.position + new Vector3(moveH * Mathf.Abs(moveH) * keisuuK * Time.deltaTime, 0, 0);
		} else if (moveH < -0.1f) {
			this.transform.position=this.transform.position + new Vector3(moveH * Mathf.Abs(moveH) * keisuuK * Time.deltaTime, 0, 0);
		}
		if ((moveV <= 0.1f && moveV >= -0.1f)
			&& (moveH <= 0.1f && moveH >= -0.1f)) {
			this.transform.position=this.transform.position;
		}

		// Positions are compared with screen pixel values, and a crossing is replaced by a point
		// just inside the threshold. At width 1280, x ≤ 92 becomes 92.8 and x ≥ 1168.8 becomes
		// 1168; at height 720, y ≤ 41.256 becomes 41.616 and y ≥ 703.944 becomes 703.656.
		Vector3 tmpCursorPos = this.transform.position;
		if (this.transform.position.x <= (Screen.width*0.071875f)) {
			tmpCursorPos.x = Screen.width*0.0725f;
		}
		if (this.transform.position.x >= (Screen.width*0.913125f)) {
			tmpCursorPos.x = Screen.width*0.9125f;
		}
		if (this.transform.position.y <= (Screen.height*0.0573f)) {
			tmpCursorPos.y = Screen.height*0.0578f;
		}
		if (this.transform.position.y >= (Screen.height*0.9777f)) {
			tmpCursorPos.y = Screen.height*0.9773f;
		}
		this.transform.position = tmpCursorPos;
	}
}
