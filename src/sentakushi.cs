/*
 * Drives keyboard and gamepad control of the on-screen choice buttons through Rewired player 0:
 * yes/no, use/unUse, page back/forward, close, hariB/hariF and the digits 0 to 9. Start looks up
 * each button by scene name, along with the shared Global_Null object and its GlobalSet and
 * CheckON components, so all of these must exist when the scene starts. Each LateUpdate first
 * handles a confirm press on whichever visible button carries the highlight colour. It then
 * handles left/right input, which hands the highlight to the neighbouring button. The inputFrag
 * field persists across frames so that a held direction moves only one step.
 */
using UnityEngine;
using UnityEngine.UI;

using Rewired;

/// <summary>
/// Holds no selection index of its own. The selected button is recognised each frame by its Button
/// normalColor, so this component works with whatever scripts set that colour in response to the
/// messages it sends.
/// </summary>
public class sentakushi : MonoBehaviour {

	/// <summary>
	/// Global_Null is both the source of GlobalSet and CheckON and the receiver of the SendMessage
	/// calls for use/unUse, page turns, jikanAwase and the numberCheck steps.
	/// </summary>
	GameObject Global_Null;
	/// <summary>
	/// GlobalSetScript supplies the gating flags, the joutaiList state list, the kinkoNumber list
	/// whose Count picks the digit step, and playSE_system for every sound played here.
	/// </summary>
	GlobalSet GlobalSetScript;
	CheckON CheckONScript;

	/// <summary>
	/// GameObjects are kept so the highlight messages modosuBtnColor and PreChangeBtnColor can be
	/// sent to each button by name.
	/// </summary>
	GameObject BtnYes, BtnNo, BtnUse, BtnunUse, BtnpageB, BtnpageF, BtnClose,
	BtnhariB, BtnhariF, Btn0, Btn1, Btn2, Btn3, Btn4, Btn5, Btn6, Btn7, Btn8, Btn9;

	/// <summary>
	/// The Image references serve two purposes. Their rectTransform local y decides whether a
	/// button group is considered at all, and their GameObject is where the Button component is
	/// fetched when its normalColor is read.
	/// </summary>
	Image Btn_Yes, Btn_No, Btn_Use, Btn_unUse, Btn_pageB, Btn_pageF, Btn_Close,
	Btn_hariB, Btn_hariF, Btn_0, Btn_1, Btn_2, Btn_3, Btn_4, Btn_5, Btn_6, Btn_7, Btn_8, Btn_9;

	/// <summary>
	/// Only SE_crick and SE_pageNext are played by this script: SE_pageNext for the forward page
	/// button, SE_crick for every other confirm and move.
	/// </summary>
	public AudioClip SE_crick, SE_Ppanel, SE_manual, SE_pageNext, SE_doorGata;

	/// <summary>
	/// Latch for horizontal input. It is set on the first frame an axis passes the dead zone and
	/// cleared once the axis falls below 0.1, so one push of the stick or key moves the highlight
	/// by exactly one button.
	/// </summary>
	bool inputFrag;

	/// <summary>
	/// Rewired player 0 is the only input source read here, for both the confirm buttons and the
	/// horizontal axes.
	/// </summary>
	Player player0;

	// Use this for initialization
	void Start () {

		// レワイヤ
		player0 = ReInput.players.GetPlayer(0) as Player;

		// GameObject.Find returns null for a missing object, and the GetComponent calls on the
		// next lines would then throw, so Global_Null must be active in the scene when Start runs.
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		CheckONScript = Global_Null.GetComponent<CheckON>();

		// Every button is looked up once at start. A button that is inactive at that moment is not
		// found by GameObject.Find, and its later GetComponent call would fail.
		BtnYes = GameObject.Find("Btn_Yes");
		BtnNo = GameObject.Find("Btn_No");
		BtnUse = GameObject.Find("Btn_Use");
		BtnunUse = GameObject.Find("Btn_unUse");
		BtnpageB = GameObject.Find("Btn_pageB");
		BtnpageF = GameObject.Find("Btn_pageF");
		BtnClose = GameObject.Find("Btn_Close");
		BtnhariB = GameObject.Find("Btn_hariB");
		BtnhariF = GameObject.Find("Btn_hariF");
		Btn0 = GameObject.Find("Btn_0");
		Btn1 = GameObject.Find("Btn_1");
		Btn2 = GameObject.Find("Btn_2");
		Btn3 = GameObject.Find("Btn_3");
		Btn4 = GameObject.Find("Btn_4");
		Btn5 = GameObject.Find("Btn_5");
		Btn6 = GameObject.Find("Btn_6");
		Btn7 = GameObject.Find("Btn_7");
		Btn8 = GameObject.Find("Btn_8");
		Btn9 = GameObject.Find("Btn_9");

		// Cached Images are read each frame; the Button component is still fetched with
		// GetComponent at each check in LateUpdate.
		Btn_Yes = BtnYes.GetComponent<Image>();
		Btn_No = BtnNo.GetComponent<Image>();
		Btn_Use = BtnUse.GetComponent<Image>();
		Btn_unUse = BtnunUse.GetComponent<Image>();
		Btn_pageB = BtnpageB.GetComponent<Image>();
		Btn_pageF = BtnpageF.GetComponent<Image>();
		Btn_Close = BtnClose.GetComponent<Image>();
		Btn_hariB = BtnhariB.GetComponent<Image>();
		Btn_hariF = BtnhariF.GetComponent<Image>();
		Btn_0 = Btn0.GetComponent<Image>();
		Btn_1 = Btn1.GetComponent<Image>();
		Btn_2 = Btn2.GetComponent<Image>();
		Btn_3 = Btn3.GetComponent<Image>();
		Btn_4 = Btn4.GetComponent<Image>();
		Btn_5 = Btn5.GetComponent<Image>();
		Btn_6 = Btn6.GetComponent<Image>();
		Btn_7 = Btn7.GetComponent<Image>();
		Btn_8 = Btn8.GetComponent<Image>();
		Btn_9 = Btn9.GetComponent<Image>();

		// Start with the latch open so the first horizontal push after loading is accepted.
		inputFrag = false;
	}
	
	// Update is called once per frame
	void LateUpdate () {

		// selctCL is the colour the code treats as "this button is selected". A button counts as
		// selected only when its Button normalColor equals this value.
		Color selctCL = new Color(0.353f, 0.353f, 0.353f, 1f);

		// While the pointer is over UI, keyboard and gamepad handling is skipped entirely,
		// including resetting inputFrag, so the latch keeps whatever value it had.
		if(GlobalSetScript.PointerOverFrag == true){
			return;
		}

		// An EVcamfrag value of 200 also suspends all handling for that frame.
		if(GlobalSetScript.EVcamfrag == 200){
			return;
		}
		
		// チェック場
		if(player0.GetButtonDown("CheckObject") == true || player0.GetButtonDown("Attack") == true || player0.GetButtonDown("Run/Turn") == true){
			// Confirm is checked group by group in a fixed order: yes/no, use/unUse, page, close,
			// hari, digits. A group is considered only while its first button's local y is above
			// -360. Within a group, the first selected button acts and returns, so at most one
			// action happens per press. If no visible button is selected, control falls through to
			// the horizontal handling in the same frame.
			if(Btn_Yes.rectTransform.localPosition.y > -360){
				if(Btn_Yes.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					// The confirmed button gets modosuBtnColor before the action is dispatched.
					// CheckON.YesNo then receives 1 for yes and 2 for no.
					BtnYes.SendMessage("modosuBtnColor");
					CheckONScript.YesNo(1);
					return;
				}else if(Btn_No.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnNo.SendMessage("modosuBtnColor");
					CheckONScript.YesNo(2);
					return;
				}
			}
			
			// The use/unUse pair sends useUnuse to Global_Null with 1 for Use and 2 for unUse.
			// Visibility is tested on Btn_Use alone for both.
			if(Btn_Use.rectTransform.localPosition.y > -360){
				if(Btn_Use.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnUse.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("useUnuse", 1);
					return;
				}else if(Btn_unUse.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnunUse.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("useUnuse", 2);					
					return;
				}
			}
			
			// The page pair sends pageMekuru with 1 for back and 2 for forward. Only forward plays
			// SE_pageNext; back plays SE_crick.
			if(Btn_pageB.rectTransform.localPosition.y > -360){
				if(Btn_pageB.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnpageB.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("pageMekuru", 1);
					return;					
				}else if(Btn_pageF.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_pageNext);
					BtnpageF.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("pageMekuru", 2);
					return;					
				}
			}
			
			// The close button is not sent modosuBtnColor before CheckON.ManualClose runs, unlike
			// every other confirmed button.
			if(Btn_Close.rectTransform.localPosition.y > -360){
				if(Btn_Close.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					CheckONScript.ManualClose();
					return;					
				}
			}
			
			// The hari pair sends jikanAwase to Global_Null with 1 for hariB and 2 for hariF.
			if(Btn_hariB.rectTransform.localPosition.y > -360){
				if(Btn_hariB.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnhariB.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("jikanAwase", 1);
					return;
				}else if(Btn_hariF.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					BtnhariF.SendMessage("modosuBtnColor");
					Global_Null.SendMessage("jikanAwase", 2);
					return;
				}
			}
			
			// Visibility of Btn_0 gates all ten digit buttons. If Btn_0 is at y -360 or lower, no
			// digit can be confirmed, even one that is shown.
			if(Btn_0.rectTransform.localPosition.y > -360){
				if(Btn_0.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn0.SendMessage("modosuBtnColor");
					int cb = 0;
					// The digit is routed to a step chosen by the number already held in
					// kinkoNumber. Count 0 sends numberCheck1, Count 2 sends numberCheck3, and so
					// on. For example, pressing 7 with two entries stored sends numberCheck3 with
					// 7. With a Count of 4 or more, no case matches: the click plays and the
					// colour is reset, but no digit is sent.
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", cb);break;
						case 1: Global_Null.SendMessage("numberCheck2", cb); break;
						case 2: Global_Null.SendMessage("numberCheck3", cb); break;
						case 3: Global_Null.SendMessage("numberCheck4", cb); break;
					}				
					// The return still happens when no numberCheck message was sent, so the
					// horizontal handling does not run on this frame.
					return;
				}else if(Btn_1.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn1.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 1);break;
						case 1: Global_Null.SendMessage("numberCheck2", 1); break;
						case 2: Global_Null.SendMessage("numberCheck3", 1); break;
						case 3: Global_Null.SendMessage("numberCheck4", 1); break;
					}					
					return;
				}else if(Btn_2.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn2.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 2);break;
						case 1: Global_Null.SendMessage("numberCheck2", 2); break;
						case 2: Global_Null.SendMessage("numberCheck3", 2); break;
						case 3: Global_Null.SendMessage("numberCheck4", 2); break;
					}					
					return;
				}else if(Btn_3.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn3.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 3);break;
						case 1: Global_Null.SendMessage("numberCheck2", 3); break;
						case 2: Global_Null.SendMessage("numberCheck3", 3); break;
						case 3: Global_Null.SendMessage("numberCheck4", 3); break;
					}					
					return;
				}else if(Btn_4.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn4.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 4);break;
						case 1: Global_Null.SendMessage("numberCheck2", 4); break;
						case 2: Global_Null.SendMessage("numberCheck3", 4); break;
						case 3: Global_Null.SendMessage("numberCheck4", 4); break;
					}					
					return;
				}else if(Btn_5.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn5.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 5);break;
						case 1: Global_Null.SendMessage("numberCheck2", 5); break;
						case 2: Global_Null.SendMessage("numberCheck3", 5); break;
						case 3: Global_Null.SendMessage("numberCheck4", 5); break;
					}					
					return;
				}else if(Btn_6.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn6.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 6);break;
						case 1: Global_Null.SendMessage("numberCheck2", 6); break;
						case 2: Global_Null.SendMessage("numberCheck3", 6); break;
						case 3: Global_Null.SendMessage("numberCheck4", 6); break;
					}					
					return;
				}else if(Btn_7.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn7.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 7);break;
						case 1: Global_Null.SendMessage("numberCheck2", 7); break;
						case 2: Global_Null.SendMessage("numberCheck3", 7); break;
						case 3: Global_Null.SendMessage("numberCheck4", 7); break;
					}					
					return;
				}else if(Btn_8.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn8.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 8);break;
						case 1: Global_Null.SendMessage("numberCheck2", 8); break;
						case 2: Global_Null.SendMessage("numberCheck3", 8); break;
						case 3: Global_Null.SendMessage("numberCheck4", 8); break;
					}					
					return;
				}else if(Btn_9.GetComponent<Button>().colors.normalColor == selctCL){
					GlobalSetScript.playSE_system(SE_crick);
					Btn9.SendMessage("modosuBtnColor");
					switch(GlobalSetScript.kinkoNumber.Count){
						case 0: Global_Null.SendMessage("numberCheck1", 9);break;
						case 1: Global_Null.SendMessage("numberCheck2", 9); break;
						case 2: Global_Null.SendMessage("numberCheck3", 9); break;
						case 3: Global_Null.SendMessage("numberCheck4", 9); break;
					}					
					return;
				}
			}
		}

		// 前後に行く
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false){
			if(Mathf.Abs(player0.GetAxis("Horizontal")) < 0.1f){
				inputFrag = false;
				return;
			}
		}else{
			if(Mathf.Abs(player0.GetAxis("Horizontal_stick")) < 0.1f && Mathf.Abs(player0.GetAxis("Horizontal")) < 0.1f){
				inputFrag = false;
				return;
			}
		}


		// The same soutaiIDOU test selects which axes can trigger a move. This branch uses
		// Horizontal only and mirrors the two-axis branch further down.
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false){
			if(player0.GetAxis("Horizontal") != 0){

				// Edge trigger. For example, holding Horizontal at 0.8 moves on the first frame
				// and sets the latch. Later frames at 0.8 return here until the axis drops under
				// 0.1 and the dead zone clears inputFrag.
				if(inputFrag == true){
					return;
				}
				inputFrag = true;

				// A positive axis moves the highlight rightwards within the visible group: Yes to
				// No, Use to unUse, pageB to pageF, hariB to hariF, or digit n to n+1. The
				// neighbour is sent PreChangeBtnColor and the current button modosuBtnColor. The
				// first selected button found in this order wins.
				if(player0.GetAxis("Horizontal") > 0){
					// Each check needs the left-hand button to be both visible and selected. A
					// right push while No is already selected matches nothing here and does
					// nothing.
					if(Btn_Yes.rectTransform.localPosition.y > -360){
						if(Btn_Yes.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnNo.SendMessage("PreChangeBtnColor");
							BtnYes.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_Use.rectTransform.localPosition.y > -360){
						if(Btn_Use.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnunUse.SendMessage("PreChangeBtnColor");
							BtnUse.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_pageB.rectTransform.localPosition.y > -360){
						if(Btn_pageB.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnpageF.SendMessage("PreChangeBtnColor");
							BtnpageB.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_hariB.rectTransform.localPosition.y > -360){
						if(Btn_hariB.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnhariF.SendMessage("PreChangeBtnColor");
							BtnhariB.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// Digits step one by one in a chain from 0 to 8. Unlike confirm, each digit
					// checks its own position. The latch is already set, so a right push on a
					// digit that cannot move still consumes the push.
					if(Btn_0.rectTransform.localPosition.y > -360){
						if(Btn_0.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn1.SendMessage("PreChangeBtnColor");
							Btn0.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_1.rectTransform.localPosition.y > -360){
						if(Btn_1.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn2.SendMessage("PreChangeBtnColor");
							Btn1.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_2.rectTransform.localPosition.y > -360){
						if(Btn_2.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn3.SendMessage("PreChangeBtnColor");
							Btn2.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_3.rectTransform.localPosition.y > -360){
						if(Btn_3.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn4.SendMessage("PreChangeBtnColor");
							Btn3.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_4.rectTransform.localPosition.y > -360){
						if(Btn_4.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn5.SendMessage("PreChangeBtnColor");
							Btn4.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_5.rectTransform.localPosition.y > -360){
						if(Btn_5.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn6.SendMessage("PreChangeBtnColor");
							Btn5.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_6.rectTransform.localPosition.y > -360){
						if(Btn_6.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn7.SendMessage("PreChangeBtnColor");
							Btn6.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_7.rectTransform.localPosition.y > -360){
						if(Btn_7.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn8.SendMessage("PreChangeBtnColor");
							Btn7.SendMessage("modosuBtnColor");
							return;
						}
					}
					// No check exists for Btn_9 in this direction, so a right push with 9 selected
					// plays no sound and leaves the highlight where it is.
					if(Btn_8.rectTransform.localPosition.y > -360){
						if(Btn_8.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn9.SendMessage("PreChangeBtnColor");
							Btn8.SendMessage("modosuBtnColor");
							return;
						}
					}
				}else{
					// A negative axis moves leftwards: No to Yes, unUse to Use, pageF to pageB,
					// hariF to hariB, or digit n to n-1. Digit 0 has no entry, so a left push
					// there does nothing.
					if(Btn_No.rectTransform.localPosition.y > -360){
						if(Btn_No.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnYes.SendMessage("PreChangeBtnColor");
							BtnNo.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// Visibility here is read from Btn_Use while the selection is read from
					// Btn_unUse, so the pair is gated by the Use button's position in both
					// directions.
					if(Btn_Use.rectTransform.localPosition.y > -360){
						if(Btn_unUse.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnUse.SendMessage("PreChangeBtnColor");
							BtnunUse.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_pageF.rectTransform.localPosition.y > -360){
						if(Btn_pageF.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnpageB.SendMessage("PreChangeBtnColor");
							BtnpageF.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_hariF.rectTransform.localPosition.y > -360){
						if(Btn_hariF.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnhariB.SendMessage("PreChangeBtnColor");
							BtnhariF.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// The left-moving digit chain starts at 1, because 1 is the lowest digit that
					// has a left neighbour. It runs up to 9, in the same first-match-wins order as
					// the rightward chain.
					if(Btn_1.rectTransform.localPosition.y > -360){
						if(Btn_1.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn0.SendMessage("PreChangeBtnColor");
							Btn1.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_2.rectTransform.localPosition.y > -360){
						if(Btn_2.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn1.SendMessage("PreChangeBtnColor");
							Btn2.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_3.rectTransform.localPosition.y > -360){
						if(Btn_3.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn2.SendMessage("PreChangeBtnColor");
							Btn3.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_4.rectTransform.localPosition.y > -360){
						if(Btn_4.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn3.SendMessage("PreChangeBtnColor");
							Btn4.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_5.rectTransform.localPosition.y > -360){
						if(Btn_5.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn4.SendMessage("PreChangeBtnColor");
							Btn5.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_6.rectTransform.localPosition.y > -360){
						if(Btn_6.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn5.SendMessage("PreChangeBtnColor");
							Btn6.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_7.rectTransform.localPosition.y > -360){
						if(Btn_7.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn6.SendMessage("PreChangeBtnColor");
							Btn7.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_8.rectTransform.localPosition.y > -360){
						if(Btn_8.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn7.SendMessage("PreChangeBtnColor");
							Btn8.SendMessage("modosuBtnColor");
							return;
						}
					}
					// With 9 selected, a left push hands the highlight to 8. This is the only
					// direction that leaves 9.
					if(Btn_9.rectTransform.localPosition.y > -360){
						if(Btn_9.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn8.SendMessage("PreChangeBtnColor");
							Btn9.SendMessage("modosuBtnColor");
							return;
						}
					}
				}
			}else{
				inputFrag = false;
			}
			
			
		}else{

			// With soutaiIDOU active, either axis can trigger a move. Both share the single
			// inputFrag latch, so pushing the stick while the key is held does not add a second
			// step.
			if(player0.GetAxis("Horizontal_stick") != 0 || player0.GetAxis("Horizontal") != 0){
			
				if(inputFrag == true){
					return;
				}
				inputFrag = true;

				// Direction is decided by an OR of the two axes. If either is positive, the
				// rightward chain runs, even when the other axis points left. For example,
				// Horizontal_stick 0.5 with Horizontal -1 moves right.
				if(player0.GetAxis("Horizontal_stick") > 0  || player0.GetAxis("Horizontal") > 0){
					if(Btn_Yes.rectTransform.localPosition.y > -360){
						if(Btn_Yes.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnNo.SendMessage("PreChangeBtnColor");
							BtnYes.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_Use.rectTransform.localPosition.y > -360){
						if(Btn_Use.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnunUse.SendMessage("PreChangeBtnColor");
							BtnUse.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_pageB.rectTransform.localPosition.y > -360){
						if(Btn_pageB.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnpageF.SendMessage("PreChangeBtnColor");
							BtnpageB.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_hariB.rectTransform.localPosition.y > -360){
						if(Btn_hariB.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnhariF.SendMessage("PreChangeBtnColor");
							BtnhariB.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// This digit chain matches the single-axis rightward chain: 0 to 8 step to the
					// next digit, and 9 has no entry.
					if(Btn_0.rectTransform.localPosition.y > -360){
						if(Btn_0.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn1.SendMessage("PreChangeBtnColor");
							Btn0.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_1.rectTransform.localPosition.y > -360){
						if(Btn_1.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn2.SendMessage("PreChangeBtnColor");
							Btn1.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_2.rectTransform.localPosition.y > -360){
						if(Btn_2.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn3.SendMessage("PreChangeBtnColor");
							Btn2.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_3.rectTransform.localPosition.y > -360){
						if(Btn_3.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn4.SendMessage("PreChangeBtnColor");
							Btn3.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_4.rectTransform.localPosition.y > -360){
						if(Btn_4.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn5.SendMessage("PreChangeBtnColor");
							Btn4.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_5.rectTransform.localPosition.y > -360){
						if(Btn_5.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn6.SendMessage("PreChangeBtnColor");
							Btn5.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_6.rectTransform.localPosition.y > -360){
						if(Btn_6.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn7.SendMessage("PreChangeBtnColor");
							Btn6.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_7.rectTransform.localPosition.y > -360){
						if(Btn_7.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn8.SendMessage("PreChangeBtnColor");
							Btn7.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_8.rectTransform.localPosition.y > -360){
						if(Btn_8.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn9.SendMessage("PreChangeBtnColor");
							Btn8.SendMessage("modosuBtnColor");
							return;
						}
					}
				}else{
					// The leftward branch is reached only when neither axis is positive, meaning
					// at least one of them is negative. The button pairs here mirror the
					// single-axis leftward branch exactly.
					if(Btn_No.rectTransform.localPosition.y > -360){
						if(Btn_No.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnYes.SendMessage("PreChangeBtnColor");
							BtnNo.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// As in the single-axis branch, the Use position gates the check while the
					// unUse colour decides whether the move to Use happens.
					if(Btn_Use.rectTransform.localPosition.y > -360){
						if(Btn_unUse.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnUse.SendMessage("PreChangeBtnColor");
							BtnunUse.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_pageF.rectTransform.localPosition.y > -360){
						if(Btn_pageF.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnpageB.SendMessage("PreChangeBtnColor");
							BtnpageF.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					if(Btn_hariF.rectTransform.localPosition.y > -360){
						if(Btn_hariF.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							BtnhariB.SendMessage("PreChangeBtnColor");
							BtnhariF.SendMessage("modosuBtnColor");
							return;
						}
					}
					
					// Digits 1 to 9 step to the previous digit. With 0 selected, nothing matches,
					// so no sound plays and the highlight stays.
					if(Btn_1.rectTransform.localPosition.y > -360){
						if(Btn_1.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn0.SendMessage("PreChangeBtnColor");
							Btn1.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_2.rectTransform.localPosition.y > -360){
						if(Btn_2.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn1.SendMessage("PreChangeBtnColor");
							Btn2.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_3.rectTransform.localPosition.y > -360){
						if(Btn_3.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn2.SendMessage("PreChangeBtnColor");
							Btn3.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_4.rectTransform.localPosition.y > -360){
						if(Btn_4.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn3.SendMessage("PreChangeBtnColor");
							Btn4.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_5.rectTransform.localPosition.y > -360){
						if(Btn_5.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn4.SendMessage("PreChangeBtnColor");
							Btn5.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_6.rectTransform.localPosition.y > -360){
						if(Btn_6.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn5.SendMessage("PreChangeBtnColor");
							Btn6.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_7.rectTransform.localPosition.y > -360){
						if(Btn_7.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn6.SendMessage("PreChangeBtnColor");
							Btn7.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_8.rectTransform.localPosition.y > -360){
						if(Btn_8.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn7.SendMessage("PreChangeBtnColor");
							Btn8.SendMessage("modosuBtnColor");
							return;
						}
					}
					if(Btn_9.rectTransform.localPosition.y > -360){
						if(Btn_9.GetComponent<Button>().colors.normalColor == selctCL){
							GlobalSetScript.playSE_system(SE_crick);
							Btn8.SendMessage("PreChangeBtnColor");
							Btn9.SendMessage("modosuBtnColor");
							return;
						}
					}
				}
			}else{
				inputFrag = false;
			}

		}
	}
}
