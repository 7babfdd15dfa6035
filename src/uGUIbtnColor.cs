/*
 * Keeps one button in each of several groups of named uGUI buttons grey while the pointer is
 * elsewhere, and moves that grey look to the button under the pointer. On entering, a button puts
 * its own colors back to dark and sends modosuBtnColor to any partner that is grey. On leaving, it
 * sends PreChangeBtnColor to the group's default button (Btn_Yes, Btn_Use, Btn_pageF, Btn_hariF or
 * Btn_0) if that button is not already grey. Each partner's Button.colors.normalColor is the only
 * record of which button is lit. Start must run before any pointer event, and the pointer handlers
 * also set or clear GlobalSet.PointerOverFrag.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

/// <summary>
/// Attach to a GameObject that has a Button. The switches choose the group by this object's own
/// transform.name, so a button with a name not listed in a case only gets its colors reset and the
/// flag updated.
/// </summary>
public class uGUIbtnColor : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler,IPointerDownHandler{
	/// <summary>
	/// Found once in Start. Its PointerOverFrag flag is the only state outside the buttons that
	/// this component writes.
	/// </summary>
	GlobalSet GlobalSetScript;
	/// <summary>
	/// Partner objects for the Yes/No and Use/unUse pairs. GameObject.Find returns only active
	/// objects, so these are null if the partner was inactive when Start ran. The case that reads a
	/// null partner would then throw.
	/// </summary>
	GameObject BtnYes, BtnNo, BtnUse, BtnunUse;
	/// <summary>
	/// Partners for the page and hari pairs and the ten digit buttons. A digit case reads all nine
	/// other digits on enter, so every one of them must have been found.
	/// </summary>
	GameObject BtnpageB,BtnpageF, BtnhariB, BtnhariF, Btn0,Btn1,Btn2,Btn3,Btn4,Btn5,Btn6,Btn7,Btn8,Btn9;

	Button thisBtn;
	/// <summary>
	/// ColorBlock is a struct, so this is a copy taken in Start. Every later color change edits
	/// this copy and assigns it back to thisBtn.colors. Any other field set on the button after
	/// Start, such as its pressed color, is overwritten with the value cached here.
	/// </summary>
	ColorBlock thisBtnC ;
	// Use this for initialization
	void Start () {
		// Needs an active object named Global_Null that has a GlobalSet. Otherwise the later flag
		// writes throw.
		GameObject Rg = GameObject.Find("Global_Null");
		GlobalSetScript = Rg.GetComponent<GlobalSet>();
		// Lookups by exact name. Renaming a button in the scene breaks both these lookups and the
		// case labels in the switches below.
		BtnYes = GameObject.Find("Btn_Yes");
		BtnNo = GameObject.Find("Btn_No");
		BtnUse = GameObject.Find("Btn_Use");
		BtnunUse = GameObject.Find("Btn_unUse");
		BtnpageB = GameObject.Find("Btn_pageB");
		BtnpageF = GameObject.Find("Btn_pageF");
		BtnhariB = GameObject.Find("Btn_hariB");
		BtnhariF = GameObject.Find("Btn_hariF");

		// Digit buttons Btn_0 to Btn_9 form one group. Btn_0 is the button that gets re-lit when
		// the pointer leaves any digit.
		Btn0= GameObject.Find("Btn_0");
		Btn1= GameObject.Find("Btn_1");
		Btn2= GameObject.Find("Btn_2");
		Btn3= GameObject.Find("Btn_3");
		Btn4= GameObject.Find("Btn_4");
		Btn5= GameObject.Find("Btn_5");
		Btn6= GameObject.Find("Btn_6");
		Btn7= GameObject.Find("Btn_7");
		Btn8= GameObject.Find("Btn_8");
		Btn9= GameObject.Find("Btn_9");
		// thisBtn is used by every method below, so they all assume Start has already run.
		thisBtn = GetComponent<Button>();
		thisBtnC = thisBtn.colors ;
		// Dark normal (0.044, 0.032, 0.022) with a grey hover (0.353) is the unlit look. A normal
		// color of exactly 0.353 grey is the lit look that the switches test for.
		thisBtnC.normalColor = new Color(0.044f, 0.032f, 0.022f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		// Writing the struct back is what makes the new colors take effect. Editing thisBtnC alone
		// changes nothing on screen.
		thisBtn.colors = thisBtnC;
	}

	/// <summary>
	/// Gives the hover to this button. It resets this button to dark, so the grey highlight shows
	/// while hovering. It then turns off the grey lit state of whichever partner currently holds
	/// it.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		// Stays true until OnPointerExit on some button clears it. Moving straight from one button
		// to another fires the old exit and the new enter.
		GlobalSetScript.PointerOverFrag = true;
		// This reset runs before the switch. As a result, Btn_Close still ends up grey on enter,
		// because its case re-lights itself afterwards.
		thisBtnC.normalColor = new Color(0.044f, 0.032f, 0.022f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtn.colors = thisBtnC;
		// Each case compares a partner's normal color with the lit grey. It sends modosuBtnColor
		// only when they match, so a partner that is already dark gets no message.
		switch (transform.name){
		case "Btn_Yes":
			// Example: Btn_Yes is lit grey and the pointer enters Btn_No. Btn_No resets itself,
			// sees Btn_Yes grey, and Btn_Yes goes dark. Entering Btn_Yes instead only affects
			// Btn_No if it happens to be grey.
			if(BtnNo.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnNo.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_No":
			if(BtnYes.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnYes.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_Use":
			if(BtnunUse.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnunUse.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_unUse":
			if(BtnUse.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnUse.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_pageF":
			if(BtnpageB.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnpageB.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_pageB":
			if(BtnpageF.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnpageF.SendMessage("modosuBtnColor");
			}
			break;
		// Btn_Close has no partner. It lights itself on enter as well as on exit, so its normal
		// color is grey after either event.
		case "Btn_Close":
			SendMessage("PreChangeBtnColor");
			break;
		case "Btn_hariF":
			if(BtnhariB.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnhariB.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_hariB":
			if(BtnhariF.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnhariF.SendMessage("modosuBtnColor");
			}
			break;

		// Clears every other digit that is grey. Any number of digits could be grey, not just the
		// default Btn_0, so all nine are checked.
		case "Btn_0":
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		// Same pattern as Btn_0: all nine other digits are checked and reset to dark if grey. Here
		// that includes Btn_0, the digit group's default.
		case "Btn_1":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_2":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_3":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_4":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_5":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_6":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_7":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		case "Btn_8":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn9.SendMessage("modosuBtnColor");
			}
			break;
		// The last digit case, checking 0 to 8. Adding a digit button means adding a field, a Find
		// in Start, and a check in every one of these cases.
		case "Btn_9":
			if(Btn0.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("modosuBtnColor");
			}
			if(Btn1.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn1.SendMessage("modosuBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn2.SendMessage("modosuBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn3.SendMessage("modosuBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn4.SendMessage("modosuBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn5.SendMessage("modosuBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn6.SendMessage("modosuBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn7.SendMessage("modosuBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor==new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn8.SendMessage("modosuBtnColor");
			}
			break;
		}
	}

 	/// <summary>
 	/// Moves the lit state back to the group default when the pointer leaves. The default button
 	/// lights itself. Its partner (Btn_No, Btn_unUse, Btn_pageB, Btn_hariB, or any digit 1 to 9)
 	/// instead sends the message to the default button.
 	/// </summary>
 	public void OnPointerExit(PointerEventData eventData)
    {
 		// Cleared by whichever button is left, even if another button's enter sets it again right
 		// after.
 		GlobalSetScript.PointerOverFrag = false;
		// This reset runs first, so a default button that lights itself below goes from dark to
		// grey within the same call.
		thisBtnC.normalColor = new Color(0.044f, 0.032f, 0.022f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtn.colors = thisBtnC;
		switch (transform.name){
		// Btn_Yes lights itself when Btn_No is not grey. Btn_No is only lit on an exit from some
		// other code, so in this component's own flow Btn_Yes always ends up grey after an exit.
		case "Btn_Yes":
			if(BtnNo.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			break;
		// Example: leaving Btn_No after it turned Btn_Yes dark on enter. Btn_Yes's normal color is
		// then dark, not 0.353, so Btn_Yes is re-lit and the pair looks as it did before the
		// hover.
		case "Btn_No":
			if(BtnYes.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnYes.SendMessage("PreChangeBtnColor");
			}
			break;
		case "Btn_Use":
			if(BtnunUse.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			break;
		case "Btn_unUse":
			if(BtnUse.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnUse.SendMessage("PreChangeBtnColor");
			}
			break;
		case "Btn_pageF":
			if(BtnpageB.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			break;
		case "Btn_pageB":
			if(BtnpageF.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnpageF.SendMessage("PreChangeBtnColor");
			}
			break;
		// Unconditional, matching the enter case. Btn_Close stays grey after the pointer leaves.
		case "Btn_Close":
			SendMessage("PreChangeBtnColor");
			break;
		case "Btn_hariF":
			if(BtnhariB.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			break;
		case "Btn_hariB":
			if(BtnhariF.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				BtnhariF.SendMessage("PreChangeBtnColor");
			}
			break;

		// Each of the nine checks may send PreChangeBtnColor to Btn_0 itself. Up to nine sends
		// give the same grey as one, because the method only sets fixed values.
		case "Btn_0":
			if(Btn1.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn2.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn3.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn4.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn5.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn6.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn7.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn8.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			if(Btn9.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				SendMessage("PreChangeBtnColor");
			}
			break;
		// Leaving any of digits 1 to 9 re-lights Btn_0 if it is dark. The digit just left is never
		// lit by this path.
		case "Btn_1":
		case "Btn_2":
		case "Btn_3":
		case "Btn_4":
		case "Btn_5":
		case "Btn_6":
		case "Btn_7":
		case "Btn_8":
		case "Btn_9":
			// Btn_0 can only be dark here if an enter on this digit reset it, or it was never lit.
			// Either way it gets the grey.
			if(Btn0.GetComponent<Button>().colors.normalColor!=new Color(0.353f, 0.353f, 0.353f, 1.000f)){
				Btn0.SendMessage("PreChangeBtnColor");
			}
			break;
		}
    }
	/// <summary>
	/// Pressing resets only this button to dark and marks the pointer as over. Partners are not
	/// touched, so their colors stay as the enter handler left them.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		GlobalSetScript.PointerOverFrag = true;
		thisBtnC.normalColor = new Color(0.044f, 0.032f, 0.022f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtn.colors = thisBtnC;
	}
	/// <summary>
	/// Called by name through SendMessage, including from other buttons. Both normal and highlight
	/// become grey, which is the lit look the switches test for.
	/// </summary>
	public void PreChangeBtnColor(){
		thisBtnC.normalColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtn.colors = thisBtnC;
	}
	/// <summary>
	/// Called by name from a partner's enter handler to put this button back to its dark normal
	/// color. The values match the ones set in Start, so the switches no longer treat this button
	/// as lit.
	/// </summary>
	public void modosuBtnColor(){
		thisBtnC.normalColor = new Color(0.044f, 0.032f, 0.022f, 1.000f);
		thisBtnC.highlightedColor = new Color(0.353f, 0.353f, 0.353f, 1.000f);
		thisBtn.colors = thisBtnC;
	}
}
