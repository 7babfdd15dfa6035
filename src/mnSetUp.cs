/*
 * Spawns the mn prefab at scene start unless the scene and joutaiList flags rule it out, tints its
 * shared materials and places it. Update then drives its mn_Now animator integer from Rewired
 * player 0's input. Update acts only once the dialogue is closed and, in Scene_Dou, only while no
 * ATfrag, EVcamfrag, hashigo_Up or fade state is active. Start must cache the UI, PC and player
 * references before manSetUp runs, because placement can parent mn to PC.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class mnSetUp : MonoBehaviour
{
	private string sceneName;
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;
	private Text messageText;
	private Image Btn_Close;
	private Image fadePanel;

	private GameObject PC;
	private PCmotion PCmotionScript;

	public GameObject mnprfb;
	private GameObject mn;
	private Animator animatorMN;
	private GameObject MNmodel;
	private Renderer MNrend;

	private Player player0;

	void Start ()
	{
		// Player 0 is the Rewired player whose buttons and axes Update maps onto mn_Now.
		player0 = ReInput.players.GetPlayer (0);

		sceneName = SceneManager.GetActiveScene ().name;
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		messageText = GameObject.Find ("message").GetComponent<Text> ();
		Btn_Close = GameObject.Find ("Btn_Close").GetComponent<Image> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		manSetUp ();
	}

	private void manSetUp ()
	{
		// Two cases leave mn unspawned; animatorMN then stays null and Update does nothing.
		if (sceneName == "Scene_Mori" && !GlobalSetScript.joutaiList.Contains ("Clear_Boss3")) {
			//村で出すクリア：ボス退治・前
		} else if (sceneName == "Scene_Dou" && GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
			//本殿で出す場合は、明日の検査
		} else {
			mn = Instantiate (mnprfb);
			mn.name = mnprfb.name;
			animatorMN = mn.GetComponent<Animator> ();
			manMatColorSet ();

			// Clear_Boss3 takes priority, leaving mn with the prefab pose and its default animator
			// state. A sane_Backed mn can only appear outside Scene_Dou, since that pairing was
			// excluded above, and other scenes with neither flag also keep the prefab pose.
			if (GlobalSetScript.joutaiList.Contains ("Clear_Boss3")) {
			} else if (GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
				animatorMN.SetInteger ("mn_Now", 0);
				mn.transform.position = new Vector3 (8.33f, -3.58f, -15.78f); 
				mn.transform.eulerAngles = new Vector3 (0, 0, 0); 
			} else if (sceneName == "Scene_Dou") {
				if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
					animatorMN.SetInteger ("mn_Now", 10);
					mn.transform.position = PC.transform.position;
					mn.transform.eulerAngles = PC.transform.eulerAngles;
					// Parenting keeps the world pose just copied, so mn stays aligned with PC as
					// PC moves.
					mn.transform.parent = PC.transform; 
				} else {
					animatorMN.SetTrigger ("go_mn_Idl_D");
					mn.transform.position = new Vector3 (43.19f, -19.62f, -11.69f); 
					mn.transform.eulerAngles = new Vector3 (0, 0, 0); 
				}
			}
		}
	}

	/// <summary>
	/// Tints the sharedMaterial of children 1 and 2, so the change reaches every renderer sharing
	/// those materials and outlives mn; mn_MatReset writes back the same Scene_Mori values.
	/// Scene_Mori and Scene_Dou use 0.59 (0.863/0.627/0.431 under soutaiIDOU), Scene_IN uses 0.51
	/// (0.746/0.542/0.373), and other scenes leave the materials as they were.
	/// </summary>
	private void manMatColorSet ()
	{
		switch (sceneName) {
			case"Scene_Mori":
			case"Scene_Dou":
				{
					for (int i = 1; i <= 2; i++) {
						MNmodel = mn.gameObject.transform.GetChild (i).gameObject;
						MNrend = MNmodel.GetComponent<Renderer> (); 
						MNrend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							MNrend.sharedMaterial.SetColor ("_BaseColor", new Color (0.863f, 0.863f, 0.863f, 1f));
							MNrend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.627f, 0.627f, 0.627f, 1f));
							MNrend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.431f, 0.431f, 0.431f, 1f));
						}
					}
				}
				break;
			case"Scene_IN":
				{
					for (int i = 1; i <= 2; i++) {
						MNmodel = mn.gameObject.transform.GetChild (i).gameObject;
						MNrend = MNmodel.GetComponent<Renderer> (); 
						MNrend.sharedMaterial.SetColor ("_Color", new Color (0.51f, 0.51f, 0.51f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							MNrend.sharedMaterial.SetColor ("_BaseColor", new Color (0.746f, 0.746f, 0.746f, 1f));
							MNrend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.542f, 0.542f, 0.542f, 1f));
							MNrend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.373f, 0.373f, 0.373f, 1f));
						}
					}
				}
				break;
		}
	}

	void Update ()
	{
		if (mn == null) return;
		// Once sane_Backed is set, Update no longer touches the animator and mn_Now keeps its last
		// value.
		if (!GlobalSetScript.joutaiList.Contains ("sane_Backed")) {//明日の検査
			if (messageText.text == string.Empty) {
				if (Btn_Close.rectTransform.localPosition.y <= -360) {//[Btn_Close.rectTransform.localPosition]の記述は談話終了「▽」の挙動に合わせての事
					// Speed is reset to 1 in every scene once the dialogue is closed, but only
					// Scene_Dou goes on to set mn_Now.
					animatorMN.speed = 1f; 

					if (sceneName == "Scene_Dou") {
						if (PCmotionScript.ATfrag < 1) {
							//祝詞暗記中はスルー
							if (GlobalSetScript.EVcamfrag < 1) {
								//立ち絵演出中はスルー
								if (!GlobalSetScript.joutaiList.Contains ("hashigo_Up")) {
									//梯子演出中はスルー
									if (fadePanel.color.a == 0) {
										// The fade test above is an exact compare, so even a tiny
										// leftover alpha skips all of this. Holding
										// FirstPersonViewing sets 10 only under jocyu_Katsugi and
										// otherwise changes nothing; either way the branches below
										// are skipped.
										if (player0.GetButton ("FirstPersonViewing")) {//間のボタンを押している最中は停止
											if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
												animatorMN.SetInteger ("mn_Now", 10);
											}
										} else if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {//運搬中は移動できなくなっている事
											// Without jocyu_Katsugi nothing here runs and mn_Now
											// keeps its last value. The checks run in order and
											// the first match wins: with soutaiIDOU, a stick that
											// is off zero but under 0.1 on both axes, e.g. (0.05,
											// 0), counts as stopped and gives 10, and ResetCam
											// held with Vertical at -1 gives 10, not 12.
											if (player0.GetButton ("CheckObject")) {
												animatorMN.SetInteger ("mn_Now", 10);
											} else if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") && player0.GetButton ("ResetCam")) {
												animatorMN.SetInteger ("mn_Now", 10);
											} else if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") && player0.GetAxis ("Vertical") < 0) {
												animatorMN.SetInteger ("mn_Now", 12);
											} else if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") && (player0.GetAxis ("Horizontal_stick") != 0 || player0.GetAxis ("Vertical_stick") != 0) && Mathf.Abs (player0.GetAxis ("Horizontal_stick")) < 0.1f && Mathf.Abs (player0.GetAxis ("Vertical_stick")) < 0.1f) {
												//停止中の巫女に欠伸はさせない(コントローラ）
												animatorMN.SetInteger ("mn_Now", 10);
											} else if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
												//ここからは運搬してない場合（巫女がPCを伴わずに歩いている場合）
												if (player0.GetAxis ("Vertical") == 0) {
													// Without soutaiIDOU, Vertical > 0 or Horizontal < 0
													// gives 11, Vertical < 0 or Horizontal > 0 gives 12,
													// and all zero gives 10. Vertical is tested first,
													// so Horizontal 1 with Vertical 1 gives 11.
													if (player0.GetAxis ("Horizontal") == 0) {
														//停止中の巫女に欠伸はさせない(コントローラ）				
														animatorMN.SetInteger ("mn_Now", 10);
													} else if (player0.GetAxis ("Horizontal") < 0) {
														animatorMN.SetInteger ("mn_Now", 11);
													} else if (player0.GetAxis ("Horizontal") > 0) {
														animatorMN.SetInteger ("mn_Now", 12);
													}
												} else if (player0.GetAxis ("Vertical") > 0) {
													animatorMN.SetInteger ("mn_Now", 11);
												} else if (player0.GetAxis ("Vertical") < 0) {
													animatorMN.SetInteger ("mn_Now", 12);
												}
											} else {
												//ここからは運搬時のアニメ
												if (player0.GetAxis ("Vertical_stick") == 0) {
													// With soutaiIDOU, a stick that reaches here is
													// either exactly zero, giving 10, or at least 0.1 on
													// one axis, where every direction gives 11; for
													// example (0.5, -0.8) gives 11.
													if (player0.GetAxis ("Horizontal_stick") == 0) {
														//停止中の巫女に欠伸はさせない(コントローラ）				
														animatorMN.SetInteger ("mn_Now", 10);
													} else if (player0.GetAxis ("Horizontal_stick") < 0) {
														animatorMN.SetInteger ("mn_Now", 11);
													} else if (player0.GetAxis ("Horizontal_stick") > 0) {
														animatorMN.SetInteger ("mn_Now", 11);
													}
												} else if (player0.GetAxis ("Vertical_stick") > 0) {
													animatorMN.SetInteger ("mn_Now", 11);
												} else if (player0.GetAxis ("Vertical_stick") < 0) {
													animatorMN.SetInteger ("mn_Now", 11);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
