/*
 * Turns this object with pointer movement while the Rewired action "FirstPersonViewing" is held.
 * During the hold it hides the PC's first seven child renderers and its atama_Col collider, and on
 * release it restores them. Start caches every needed object by name. Update then exits early
 * whenever GlobalSet state, PCmotion's ATfrag, a shown message, a panel texture or ladder climbing
 * blocks input. The pointer is the mouse, or the CursorUI transform when JimaeFrag is set. The
 * first held frame turns by the pointer's offset from a fixed screen point, and later frames turn
 * by per-frame movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class syukan : MonoBehaviour {

    private GlobalSet GlobalSetScript;
    private GameObject PC;
    private SphereCollider atama_Collider;
	private PCmotion PCmotionScript;

    private Text messageText;
    private RawImage otherPanel;

	public float mouseDistance;
	private Vector3 oldPos;
	private bool isDrag;

	private string sceneName;
	private float keisuu;

	private GameObject camShake_temp;
	private Animator shakeAnimator;

	private GameObject CursorUI;
	private Vector3 diff;

	private Player player0;	// Rewiredコンポーネント

	void Start () {
		this.player0 = ReInput.players.GetPlayer(0);

		this.GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
		
		this.PC = GameObject.Find("PC");
        // GameObject.Find returns null for a missing name, so Start throws on the following call
        // if PC, atama_Col, message, otherPanel, camShake_temp or Canvas1 is absent.
        GameObject atama_Col = this.PC.transform.Find("atama_Col").gameObject;
        this.atama_Collider = atama_Col.GetComponent<SphereCollider>();
		this.PCmotionScript = this.PC.GetComponent<PCmotion>();

        this.messageText = GameObject.Find("message").GetComponent<Text>();
        this.otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();

		this.sceneName = SceneManager.GetActiveScene().name;
		// keisuu scales vertical turning. Each press overwrites it by scene name, and scenes
		// outside both switch lists keep the last value.
		this.keisuu = -0.7f;	// （初期のscene_IN、hnrの値）
		this.camShake_temp = GameObject.Find("camShake_temp");
		this.shakeAnimator = this.camShake_temp.GetComponentInChildren<Animator>();

		GameObject Canvas1 = GameObject.Find("Canvas1");
		this.CursorUI = Canvas1.transform.Find("CursorUI").gameObject;
	}
		
	void Update () {
        // Every early return skips the whole frame, including the release branch. A release that
        // happens while blocked is therefore not seen, because GetButtonUp is true for only that
        // frame.
        if (this.GlobalSetScript.joutaiList.Contains("syukan_OK") == false){
            return;
        }
        
        if (this.PCmotionScript.ATfrag >= 1){
            return;
        }

        if (this.messageText.text != string.Empty){
            return;
        }

        // A panel showing the texture named "syucyusen" still allows turning. Any other texture
        // blocks it, and an empty panel does not.
        if (this.otherPanel.texture != null && this.otherPanel.texture.name != "syucyusen"){
            return;
        }

        if (this.GlobalSetScript.joutaiList.Contains("hashigo_Up")){
            return;
        }

		// マウスドラッグを離したら
		if (this.player0.GetButtonUp ("FirstPersonViewing") && this.GlobalSetScript.EVcamfrag < 2) {
			this.isDrag = false;
			Vector3 syukanRot = transform.localEulerAngles;
			syukanRot.x = 0;
			syukanRot.y = 0;
			syukanRot.z = 0;

			this.transform.localEulerAngles = syukanRot;

			// Child indices are fixed. With "kamen_ON", children 0 to 5 are shown and child 6 is
			// hidden. Otherwise child 0 is hidden and children 1 to 6 are shown. The PC must keep
			// at least seven children in this order.
			if ( this.GlobalSetScript.joutaiList.Contains( "kamen_ON" ) ) {
				for (int i = 0; i <= 5; i++) {
					GameObject head = this.PC.gameObject.transform.GetChild (i).gameObject;
					head.GetComponent<Renderer> ().enabled = true;
				}

				GameObject kamen = this.PC.gameObject.transform.GetChild (6).gameObject;
				kamen.GetComponent<Renderer> ().enabled = false;

			} else {
				GameObject head = this.PC.gameObject.transform.GetChild (0).gameObject;
				head.GetComponent<Renderer> ().enabled = false;

				for (int i = 1; i <= 6; i++) {
					GameObject kamen = this.PC.gameObject.transform.GetChild (i).gameObject;
					kamen.GetComponent<Renderer> ().enabled = true;
				}
			}

			this.atama_Collider.enabled = true;
		}

		// An EVcamfrag of 1 or more re-enables the collider and stops before press and hold
		// handling. A value of exactly 1 still let the release branch run above.
		if (this.GlobalSetScript.EVcamfrag >= 1){
			this.atama_Collider.enabled = true;

			return;
		}

		// On the press frame GetButton is also true, so the hold branch below repeats this hiding
		// and scaling in the same frame.
		if (this.player0.GetButtonDown ("FirstPersonViewing")) {
			for (int i = 0; i <= 6; i++) {
				GameObject PCparts = this.PC.gameObject.transform.GetChild (i).gameObject;
				PCparts.GetComponent<Renderer> ().enabled = false;
			}

			this.atama_Collider.enabled = false;

			// Example: in Scene_Mori keisuu is -0.4, so a 10-pixel vertical move with
			// mouseDistance 1 turns about x by -4 degrees. In Scene_IN the same move turns by -7
			// degrees.
			switch (this.sceneName) {
			case "Scene":
			case "Scene_Mori":
			case "Scene_Dou":
				this.keisuu = -0.4f;
				break;

			case "Scene_IN":
			case "Scene_Hnr":
				this.keisuu = -0.7f;
				break;
			}
		}

		if (this.player0.GetButton ("FirstPersonViewing")) {
			for (int i = 0; i <= 6; i++) {
				GameObject PCparts = this.PC.gameObject.transform.GetChild (i).gameObject;
				PCparts.GetComponent<Renderer> ().enabled = false;
			}

			this.atama_Collider.enabled = false;

			switch (this.sceneName) {
			case "Scene":
			case "Scene_Mori":
			case "Scene_Dou":
				this.keisuu = -0.4f;
				break;

			case "Scene_IN":
			case "Scene_Hnr":
				this.keisuu = -0.7f;
				break;
			}

			// isDrag is false on the first held frame after a release, so that frame takes the
			// else branch. It becomes true at the end of every held frame.
			if (this.isDrag == true) {
				// ドラッグ中マウスの移動量を毎フレーム記録していく
				if (this.GlobalSetScript.JimaeFrag == false) {
					// diff measures pointer movement since the previous held frame, against the
					// oldPos saved at the end of that frame.
					this.diff = Input.mousePosition - this.oldPos;
				} else {
					this.diff = this.CursorUI.transform.position - this.oldPos;
				}

				if (this.GlobalSetScript.JimaeFrag == false) {
					// カーソルが動ける範囲
					if (Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f) {
						this.diff.x = 0;
					} 

					if (Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f) {
						this.diff.y = 0;
					}
				} else {
					// カーソルが動ける範囲
					if (this.CursorUI.transform.position.x <= Screen.width * 0.071875f || this.CursorUI.transform.position.x >= Screen.width * 0.7296875f) {
						this.diff.x = 0;
					}

					if (this.CursorUI.transform.position.y <= Screen.height * 0.0972f || this.CursorUI.transform.position.y >= Screen.height * 0.9777f) {
						this.diff.y = 0;
					}
				}


				// 揺れの間は揺れの影響を受けないようにする
				if (this.shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571) {
					// 通常カメラの時
					this.gameObject.transform.Rotate (this.diff.y * this.mouseDistance * this.keisuu, 0, 0);
				} else {
					// 揺れイベント中
					float a = this.camShake_temp.transform.position.y * 5;
					// Outside that single animator state, camShake_temp's world height times 5 is
					// added to the pitch. For example, a height of 0.2 adds 1 degree per frame.
					this.gameObject.transform.Rotate (this.diff.y * this.mouseDistance * this.keisuu + a, 0, 0);
				}

				// Yaw turns about the world up axis while pitch uses the local axis, so sideways
				// turning stays level with the world.
				this.gameObject.transform.Rotate (0, this.diff.x * this.mouseDistance, 0, Space.World);

			} else {
				if (this.GlobalSetScript.JimaeFrag == false) {
					// On the first held frame, diff is the pointer's offset from a fixed point at
					// 0.39921874 of the width and 0.44444445 of the height. The view turns by that
					// whole offset at once.
					this.diff = Input.mousePosition - new Vector3 (Screen.width * 0.39921874f, Screen.height * 0.44444445f, 0);
				} else {
					this.diff = this.CursorUI.transform.position - new Vector3 (Screen.width * 0.39921874f, Screen.height * 0.44444445f, 0);
				}

				if (this.GlobalSetScript.JimaeFrag == false) {
					// カーソルが動ける範囲
					if (Input.mousePosition.x <= Screen.width * 0.071875f) {
						// Past a limit, the offset is clamped to the distance from that point to
						// the left limit, about 0.327 of the width. At a width of 1000 that is 327
						// pixels either way. The vertical clamps use the lower-limit distance in
						// both directions.
						this.diff.x = (Screen.width * 0.39921874f - Screen.width * 0.071875f) * -1;
					}

					if (Input.mousePosition.x >= Screen.width * 0.7296875f) {
						this.diff.x = Screen.width * 0.39921874f - Screen.width * 0.071875f;
					}

					if (Input.mousePosition.y <= Screen.height * 0.0972f) {
						this.diff.y = (Screen.height * 0.44444445f - Screen.height * 0.0972f) * -1;
					}

					if (Input.mousePosition.y >= Screen.height * 0.9777f) {
						this.diff.y = Screen.height * 0.44444445f - Screen.height * 0.0972f;
					}
				} else {
					// カーソルが動ける範囲
					if (this.CursorUI.transform.position.x <= Screen.width * 0.071875f) {
						this.diff.x = (Screen.width * 0.39921874f - Screen.width * 0.071875f) * -1;
					}

					if (this.CursorUI.transform.position.x >= Screen.width * 0.7296875f) {
						this.diff.x = Screen.width * 0.39921874f - Screen.width * 0.071875f;
					}

					if (this.CursorUI.transform.position.y <= Screen.height * 0.0972f) {
						this.diff.y = (Screen.height * 0.44444445f - Screen.height * 0.0972f) * -1;
					}

					if (this.CursorUI.transform.position.y >= Screen.height * 0.9777f) {
						this.diff.y = Screen.height * 0.44444445f - Screen.height * 0.0972f;
					}
				}

				// 揺れの間は揺れの影響を受けないようにする
				if (this.shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571) {
					// 通常カメラの時
					this.gameObject.transform.Rotate (this.diff.y * this.mouseDistance * this.keisuu, 0, 0);
				} else {
					// 揺れイベント中
					float a = this.camShake_temp.transform.position.y * 5;
					this.gameObject.transform.Rotate (this.diff.y * this.mouseDistance * this.keisuu + a, 0, 0);
				}

				this.gameObject.transform.Rotate (0, this.diff.x * this.mouseDistance, 0, Space.World);
			}

			// oldPos comes from the same source as diff, so the next held frame measures movement
			// consistently.
			if (this.GlobalSetScript.JimaeFrag == false) {
				this.oldPos = Input.mousePosition;
			} else {
				this.oldPos = this.CursorUI.transform.position;
			}

			this.isDrag = true;
		}
	}
}
