/*
 * Loads three cursor textures from Resources/2D in Start for CursorChange to read. CursorDocchi
 * sets the system cursor's visibility and lock state from JimaeFrag, and the textures are unloaded
 * when this object is destroyed.
 */
using UnityEngine;

public class CursorTexture : MonoBehaviour {

	//グローバル変数スクリプトオブジェクト
	GlobalSet GlobalSetScript;

	//２D配列画像
	public Texture2D cursor_Yubi;
	public Texture2D cursor_Hand;
	public Texture2D cursor_Manu;
		
	// Use this for initialization
	void Start () {
		//Global_Nullスクリプトまるごと参照
		GlobalSetScript = GetComponent<GlobalSet>();

		cursor_Yubi = Resources.Load("2D/cursor_Yubi") as Texture2D;
		cursor_Hand = Resources.Load("2D/cursor_Hand") as Texture2D;
		cursor_Manu = Resources.Load("2D/cursor_Manu") as Texture2D;
	}

	/// <summary>
	/// While JimaeFrag is true the system pointer is hidden and locked, leaving the CursorJimae
	/// image as the visible cursor.
	/// </summary>
	public void CursorDocchi() {
		if (GlobalSetScript.JimaeFrag) {
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
		}else{
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		}
	}

	void OnDestroy() {//オブジェクト破棄時、リソース破棄
		Resources.UnloadAsset(cursor_Yubi) ;
		Resources.UnloadAsset(cursor_Hand) ;
		Resources.UnloadAsset(cursor_Manu) ;
		Resources.UnloadUnusedAssets() ;
	}
}
