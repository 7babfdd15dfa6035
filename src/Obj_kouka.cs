/*
 * Runs the interactive events of one game area. objKouka maps an inspected object's key to a
 * prompt or a follow-up step, and the public handlers that take csr carry out the choice: csr 1
 * runs the action and csr 2 backs out. Most actions follow one pattern: raise
 * GlobalSetScript.EVcamfrag, fade to black through Fade, schedule the next step with Invoke or a
 * coroutine, then edit GlobalSetScript.joutaiList flags and scene objects. They finish by setting
 * EVcamfrag back to 0 and fading in, or by loading Scene_Non with an EVcamfrag value chosen per
 * case. Coroutines poll MessageScript.scenarios and continue only once it is empty. Shared UI
 * button groups are parked below y = -360 and raised to -337 when needed, and buttonModoshi parks
 * them all again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start fetches GlobalSet, Fade, CheckON and Param with GetComponent, so they must sit on the same
/// GameObject as this component. nawabashigoUsed also sends nawabashigo_idou to that same
/// GameObject.
/// </summary>
public class Obj_kouka : MonoBehaviour {

	GlobalSet GlobalSetScript;
	Fade FadeScript;
	CheckON CheckONScript;
	
	/// <summary>
	/// Lines are queued by sending mssr to message. MessageScript.scenarios is the collection the
	/// coroutines below poll: they continue only when its Count is 0. The dial handlers Clear it to
	/// drop pending lines.
	/// </summary>
	GameObject message; Message MessageScript;
	/// <summary>
	/// Set straight to opaque black right after a fade-out wait, so the screen is fully black while
	/// objects are moved, parented or swapped behind it.
	/// </summary>
	Image fadePanel;
	Camera EVcam01;
	
	/// <summary>
	/// animCam and camClip1 are shared by every event here that plays a Resources-loaded clip on
	/// camTempLegacy: Look_jcOsoware, Look_jcTaore, yuka1B_Open and yuka2F_Open. Each adds its clip
	/// by name, and its finishing step removes the clip by that same name, so two such events must
	/// not run at once.
	/// </summary>
	Animation animCam;
	AnimationClip camClip1;
	
	GameObject PC;
	Animator animator;
	CharacterController controller;
	PCmove PCmoveScript;
	
	/// <summary>
	/// A button group counts as shown when its local y is above -360 and hidden at -360 or below.
	/// The code here raises groups to -337, and buttonModoshi parks them at -410 (Yes/No), -510
	/// (page), -610 (digits) and -660 (hari).
	/// </summary>
	Image Btn_Yes;Image Btn_No;
	Button Button_Yes;Button Button_No;
	Image Btn_pageB; Image Btn_pageF;
	Button Button_pageB; Button Button_pageF;
	Image Btn_0;Image Btn_1;Image Btn_2;Image Btn_3;Image Btn_4;Image Btn_5;
	Image Btn_6;Image Btn_7;Image Btn_8;Image Btn_9;
	Button Button_0;Button Button_1;Button Button_2;Button Button_3;Button Button_4;Button Button_5;
	Button Button_6;Button Button_7;Button Button_8;Button Button_9;
	Image Btn_hariB; Image Btn_hariF;
	Button Button_hariB; Button Button_hariF;
	/// <summary>
	/// ichi and size are written by hon_Open and reused by pageMekuru for every later page. A
	/// document must therefore be opened through hon_Open before pages are turned; until then both
	/// are zero vectors.
	/// </summary>
	Vector3 ichi; Vector3 size;
	
	GameObject BGM_Introer;
	BGMplay BGMplayScript;
	GameObject BGM_Looper;
	BGMloop BGMloopScript;
	GameObject Event_SE1;
	eventSE eventSE1Script;
	GameObject Event_SE2;
	eventSE eventSE2Script;
	
	GameObject bar_red; Renderer barREDrend;
	Vector3 Redscl;
	Param ParamScript;
	
	GameObject hari_S ; GameObject hari_L;
	GameObject camTempLegacy;
	
	/// <summary>
	/// Guards Look_jcOsoware so its camera shot plays once. Start resets it, and no other method in
	/// this class sets it back to false.
	/// </summary>
	public bool jcOsowareFrag = false;
	/// <summary>
	/// Holds the name passed to rift_norikomu until rift_norikomued runs one second later. Invoke
	/// calls a method by name and cannot pass arguments.
	/// </summary>
	string thisGondora ;
	
	public AudioClip SE_HPup;
	public AudioClip SE_doorGata;
	
	public GameObject db_door_1F_prfb; public GameObject db_bed1_prfb; public GameObject db_bed2_prfb;
	public GameObject futon_prfb;
	
	/// <summary>
	/// Rewired player 0. buttonModoshi reads its FirstPersonViewing button to skip restoring the PC
	/// child renderers while that button is held.
	/// </summary>
	Rewired.Player player0;					//get
	
	static Dictionary <string ,int> hg;
	static Dictionary <string ,int> hh;
	static Dictionary <string ,int> hi;
	static Dictionary <string ,int> hj;
	static Dictionary <string ,int> hk;
	
	
	/// <summary>
	/// Caches scene objects by name. GameObject.Find only sees active objects, so each named object
	/// must be active when Start runs, or the chained GetComponent throws NullReferenceException.
	/// </summary>
	void Start () {
		player0 = ReInput.players.GetPlayer(0);//get
	
		GlobalSetScript = GetComponent<GlobalSet>();
		FadeScript = GetComponent<Fade>();
		CheckONScript = GetComponent<CheckON>();
		
		message = GameObject.Find("message"); MessageScript = message.GetComponent<Message>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		
		PC = GameObject.Find("PC"); animator = PC.GetComponent<Animator>(); controller = PC.GetComponent<CharacterController>();
		PCmoveScript = PC.GetComponent<PCmove>();
		
		Btn_Yes = GameObject.Find("Btn_Yes").GetComponent<Image>(); Btn_No = GameObject.Find("Btn_No").GetComponent<Image>();
		Button_Yes = GameObject.Find("Btn_Yes").GetComponent<Button>(); Button_No = GameObject.Find("Btn_No").GetComponent<Button>();
		// These Button components are turned off by hon_Button_Reset, Clock_Button_Reset and
		// suuji_Button_Reset, and turned on again by buttonModoshi.
		Button_Yes.enabled = true; Button_No.enabled = true;
		
		Btn_pageB = GameObject.Find("Btn_pageB").GetComponent<Image>(); Btn_pageF = GameObject.Find("Btn_pageF").GetComponent<Image>();
		Button_pageB = GameObject.Find("Btn_pageB").GetComponent<Button>(); Button_pageF = GameObject.Find("Btn_pageF").GetComponent<Button>();
		Button_pageB.enabled = true; Button_pageF.enabled = true;
		
		Btn_0 = GameObject.Find("Btn_0").GetComponent<Image>(); Btn_1 = GameObject.Find("Btn_1").GetComponent<Image>();
		Btn_2 = GameObject.Find("Btn_2").GetComponent<Image>(); Btn_3 = GameObject.Find("Btn_3").GetComponent<Image>();
		Btn_4 = GameObject.Find("Btn_4").GetComponent<Image>(); Btn_5 = GameObject.Find("Btn_5").GetComponent<Image>();
		Btn_6 = GameObject.Find("Btn_6").GetComponent<Image>(); Btn_7 = GameObject.Find("Btn_7").GetComponent<Image>();
		Btn_8 = GameObject.Find("Btn_8").GetComponent<Image>(); Btn_9 = GameObject.Find("Btn_9").GetComponent<Image>();
		Button_0 = GameObject.Find("Btn_0").GetComponent<Button>(); Button_1 = GameObject.Find("Btn_1").GetComponent<Button>();
		Button_2 = GameObject.Find("Btn_2").GetComponent<Button>(); Button_3 = GameObject.Find("Btn_3").GetComponent<Button>();
		Button_4 = GameObject.Find("Btn_4").GetComponent<Button>(); Button_5 = GameObject.Find("Btn_5").GetComponent<Button>();
		Button_6 = GameObject.Find("Btn_6").GetComponent<Button>(); Button_7 = GameObject.Find("Btn_7").GetComponent<Button>();
		Button_8 = GameObject.Find("Btn_8").GetComponent<Button>(); Button_9 = GameObject.Find("Btn_9").GetComponent<Button>();
		Button_0.enabled = true; Button_1.enabled = true; Button_2.enabled = true; Button_3.enabled = true; Button_4.enabled = true;
		Button_5.enabled = true; Button_6.enabled = true; Button_7.enabled = true; Button_8.enabled = true; Button_9.enabled = true;
		
		Btn_hariB = GameObject.Find("Btn_hariB").GetComponent<Image>(); Btn_hariF = GameObject.Find("Btn_hariF").GetComponent<Image>();
		Button_hariB = GameObject.Find("Btn_hariB").GetComponent<Button>(); Button_hariF = GameObject.Find("Btn_hariF").GetComponent<Button>();
		Button_hariB.enabled = true; Button_hariF.enabled = true;
		
		BGM_Introer = GameObject.Find("BGM_Introer"); BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		BGM_Looper = GameObject.Find("BGM_Looper"); BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
		Event_SE1 = GameObject.Find("Event_SE1"); eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2"); eventSE2Script = Event_SE2.GetComponent<eventSE>();
		
		bar_red = GameObject.Find("bar_red");barREDrend = bar_red.GetComponent<Renderer>();
		ParamScript = GetComponent<Param>();
		hari_S = GameObject.Find("hari_S"); hari_L = GameObject.Find("hari_L");
		camTempLegacy = GameObject.Find("camTempLegacy"); EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		jcOsowareFrag = false;
		
	}
	
	/// <summary>
	/// Dispatches on an interaction key; a key not listed falls through with no effect. Most cases
	/// only queue a prompt whose four language versions are separated by '/', and the matching csr
	/// handler below performs the action. Branches read joutaiList flags, so the line shown depends
	/// on progress. For example, kaeru_React switches to its second line once jocyu_Kaihou is
	/// present.
	/// </summary>
	public void objKouka (string kouka){
		switch(kouka){
			case "shisyou_React":
				// siRT is found by name on every call, so it must be active in the loaded scene
				// when this key arrives; the same holds for ke, jc, gl, ro and mn below.
				Animator animatorSiRT = GameObject.Find("siRT").GetComponent<Animator>();
				animatorSiRT.SetTrigger("go_siTalkOneShot");
				if (!GlobalSetScript.joutaiList.Contains("Tutorial_Fix")){
					message.SendMessage ("mssr","[志楼]仏像の足元に在る｢木簡｣を入手して、ここへ持って来るように。/[Shiro]: Take the wooden memo at the foot of stone Buddha and bring it here./[志樓]: 從佛像腳邊拾取「木簡」後，回到我這裡。/[志楼]: 从佛像脚边拾取「木简」后，回到我这里。");
				}else{
					message.SendMessage ("mssr","[志楼]では奥(反対側)の鳥居から先へ進み、吾妻の邸を目指し給え。/[Shiro]: Azuma manor lies beyond the gate behind us. Head there./[志樓]: 穿越對面的鳥居前往吾妻邸吧。/[志楼]: 穿越对面的鸟居前往吾妻邸吧。");
				}
				break;
			
			case "kaeru_React":
				Animator animatorKE = GameObject.Find("ke").GetComponent<Animator>();
				animatorKE.SetTrigger("go_keTalkOneShot");
				if (!GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
					message.SendMessage ("mssr","[志楼]桶の類に水を汲んできてくれ。 あと、手拭いも頼む。/[Shiro]: Find a wooden pail and fill it with water. I also need a hand towel./[志樓]: 去找個桶子和手巾，然後用桶子裝水來。/[志楼]: 去找个桶子和手巾，然后用桶子装水来。");
				}else{
					message.SendMessage ("mssr","[志楼]宜しく頼むよ。私は暫くここに居て、護衛をしていよう。/[Shiro]: The rest is up to you. I will remain here to stand guard./[志樓]: 麻煩妳了，我暫時就待在這裡作為護衛人員。/[志楼]: 麻烦你了，我暂时就待在这里作为护卫人员。");
				}
				break;
			
			case "young_React":
				message.SendMessage ("mssr","[平助]うぅ…どうか御邸の皆様をお助け下せえ。/[Heisuke]: I beseech you. Save the residents of the manor./[平助]: 嗚嗚…請兩位大人救救宅邸中的其他人。/[平助]: 呜呜…请两位大人救救宅邸中的其他人。");
				break;
			
			case "doorGata":
				GlobalSetScript.playSE_system(SE_doorGata,0.6f);
				break;
			
			
			case "denwa_zoom":
				break;
			
			case "temoHan_crick":
				// The jocyu_Himei line is a separate if, so it is queued first and the
				// Taore/Katsugi branch below can add to it in the same call.
				if (GlobalSetScript.joutaiList.Contains("jocyu_Himei")){
					message.SendMessage ("mssr","助けなければ！/They need help!/得快點救她！/得快点救她！");
				}
				if (GlobalSetScript.joutaiList.Contains("jocyu_Taore")){
					// EVcamfrag is raised to 1 before Look_jcTaore, which raises it again to 1000
					// for its camera clip.
					GlobalSetScript.EVcamfrag = 1;
					Look_jcTaore();
				}else if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
					message.SendMessage ("mssr","手に何かを持っている/There's something in her hand./手上好像拿著什麼東西。/手上好像拿着什麽东西。");
					// temoHanMiseru_Cor waits until this line has left the queue before showing
					// the item and asking whether to use it.
					StartCoroutine("temoHanMiseru_Cor");
				}
				break;
			
			case "handle_crick":
				if (GlobalSetScript.joutaiList.Contains("handle_Set")){
					message.SendMessage ("mssr","側面にクランクハンドルが付いている/There's a crank handle on the side./側面裝著手搖握把。/侧面装着手摇握把。");
					message.SendMessage ("mssr","ハンドルを回しますか？/Turn the crank?/要轉動把手嗎？/要转动把手吗？");
				}else{
					message.SendMessage ("mssr","本来はこの位置にハンドルが付いているはずだが…?/Seems like there was a handle here originally.../本來這裡應該要有握把才對…。/本来这里应该要有握把才对…。");
				}
				break;
			
			case "jocyu_React":
				if (GlobalSetScript.joutaiList.Contains("jocyu_Himei")){
					message.SendMessage ("mssr","助けなければ！/They need help!/得快點救她！/得快点救她！");
				}
				// This else-if chain is tested in the order jocyu_Taore, jocyu_Katsugi,
				// jocyu_Nekase, yayoi_Looked, jocyu_Kaihou. Only the first flag found produces
				// output, so when several are present the earliest in this order wins.
				if (GlobalSetScript.joutaiList.Contains("jocyu_Taore")){
					GlobalSetScript.EVcamfrag = 1;
					Look_jcTaore();
				}else if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
					message.SendMessage ("mssr","怪我をしているようだ/She appears to be hurt./她受傷了。/她受伤了。");
					message.SendMessage ("mssr","どこか、彼女を寝かせてやれそうな所を探そう/Let's find a safe place to put her./找個地方讓她躺著休息吧。/找个地方让她躺着休息吧。");
				}else if (GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
					message.SendMessage ("mssr","傷口を拭いてやらねば…/This wound needs cleaning./得幫她處理傷口…。/得帮她处理伤口…。");
				}
				else if (GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
					Animator animatorJC = GameObject.Find("jc").GetComponent<Animator>();
					animatorJC.SetTrigger("go_jc_talk_OneShot");
					if (!GlobalSetScript.joutaiList.Contains("sane_Backed")){
						message.SendMessage ("mssr","[葵]主人を、どうか宜しくお願い致します…。/[Aoi]: Please... Rescue my husband./[葵]: 夫君就麻煩兩位大人了…。/[葵]: 夫君就麻烦两位大人了…。");
					}else{
						message.SendMessage ("mssr","[葵]ああ、主人も生きて…本当に、何と御礼を申し上げれば良いのか。/[Aoi]: My husband lives... I must thank you./[葵]: 啊啊，夫君也還活著…真不知道該如何向兩位道謝。/[葵]: 啊啊，夫君也还活着…真不知道该如何向两位道谢。");
					}
				}else if (GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
					message.SendMessage ("mssr","眠っている/She's asleep./她睡著了。/她睡着了。");
					message.SendMessage ("mssr","しばらく安静にしておくべきだろう/Better let her rest for now./讓她好好靜養吧。/让她好好静养吧。");
				}
				break;
			
			case "bed_nekasu":
				// jocyuNekasu waits for queued lines, then moves jc off the PC and onto a fixed
				// spot.
				StartCoroutine("jocyuNekasu");
				break;
			
			case "kama_use":
				message.SendMessage ("mssr","食べますか？/Eat it?/要食用嗎？/要食用吗？");
				break;
			
			case "leverhnrS_sousa":
				if (GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
					message.SendMessage ("mssr","もう動かす必要はないだろう/No need to move it any longer./沒必要再使用。/没必要再使用。");
				}else{
					message.SendMessage ("mssr","動かしますか？/Use it ?/要拉下拉桿嗎？/要拉下拉杆吗？");
				}
				break;
			
			case "ocha_use":
				message.SendMessage ("mssr","飲みますか？/Drink it?/要飲用嗎？/要饮用吗？");
				break;
			
			case "lever2F_sousa":
				message.SendMessage ("mssr","動かしますか？/Use it ?/要拉下拉桿嗎？/要拉下拉杆吗？");
				break;
			
			case "book_open":
				StartCoroutine("hon_Open_Cor");
				break;
			
			case "pomp_sousa":
				// Without pomp_Turned this key shows nothing at all.
				if (GlobalSetScript.joutaiList.Contains("pomp_Turned")){
					message.SendMessage ("mssr","取っ手を操作しますか？/Turn the handle?/要操作井水泵嗎？/要操作井水泵吗？");
				}
				break;
			
			case "hashigo_set":
				if (GlobalSetScript.joutaiList.Contains("hashigo_Up")){
					message.SendMessage ("mssr","降りますか？/Climb down?/要下去嗎？/要下去吗？");
				}else{
					message.SendMessage ("mssr","登りますか？/Climb up ?/要上去嗎 ？/要上去吗 ？");
				}
				break;
			
			case "rope_sousa":
				if (GlobalSetScript.joutaiList.Contains("hashigo_Up")){
					message.SendMessage ("mssr","ここからでは届かない/I can't reach it from here./這裡碰不到。/这里碰不到。");
				}else{
					message.SendMessage ("mssr","動かしますか？/Use it ?/要使用嗎？/要使用吗？");
				}
				break;
			
			case "girl_React":
				if (GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
					Animator animatorGL = GameObject.Find("gl").GetComponent<Animator>();
					animatorGL.SetTrigger("go_glTalkOneShot");
					if (!GlobalSetScript.joutaiList.Contains("sane_Backed")){
						message.SendMessage ("mssr","[弥生]お父様…。大丈夫かしら。/[Yayoi]: I fear for Father's safety./[彌生]: 希望父親沒事…。/[弥生]: 希望父亲没事…。");
					}else{
						message.SendMessage ("mssr","[弥生]お二人共、どうか御無事で…。/[Yayoi]: May you both remain safe./[彌生]: 兩位請務必小心…。/[弥生]: 两位请务必小心…。");
					}
				}else{
					message.SendMessage ("mssr","少女が居る。彼女はもしや…/A girl. I have a feeling I know who this is.../有一名少女，她該不會是…。/有一名少女，她该不会是…。");
				}
				break;
			
			case "ro_React":
				if (GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
					Animator animatorRO = GameObject.Find("ro").GetComponent<Animator>();
					animatorRO.SetTrigger("go_roTalkOneShot");
					if (!GlobalSetScript.joutaiList.Contains("sane_Backed")){
						message.SendMessage ("mssr","[茂三]旦那様は、きっと御無事で居られますだ！/[Shigezo]: I am certain Sanetaka is safe!/[茂三]: 老爺一定不會有事的！/[茂三]: 老爷一定不会有事的！");
					}else{
						message.SendMessage ("mssr","[茂三]旦那様が居られりゃあ、ワシらは大丈夫ですじゃ！/[Shigezo]: With Sanetaka's help, we have nothing to fear!/[茂三]: 只要有老爺在，我們就不會有事的！/[茂三]: 只要有老爷在，我们就不会有事的！");
					}
				}else{
					message.SendMessage ("mssr","老人が居る。彼はもしや…/An elderly man. Is he who I think he is?/有一名老人，他該不會是…。/有一名老人，他该不会是…。");
				}
				break;
					
			
			case "clock_sousa":
				StartCoroutine("goToClock_Cor");
				break;
			
			case "suidou_open":
				CheckONScript.kk_PreJudge();
				break;
			
			case "kinko_akeru":
				if (GlobalSetScript.joutaiList.Contains("kinko_Opened")){
					// Once kinko_Opened is present the dial is skipped. After pending lines clear,
					// the contents offer from kamonYesNo is repeated.
					StartCoroutine("kamonYesNoCor");
				}else{
					message.SendMessage ("mssr","ダイヤルを回しますか？/Turn the dial?/要輸入號碼嗎？/要输入号码吗？");
				}
				break;
			
			case "omamori_open":
				// camTempLegacy is looked up again rather than read from the cached field, then
				// receives one of two RTEV_ messages chosen by omamori_Opened.
				camTempLegacy = GameObject.Find("camTempLegacy");
				if (GlobalSetScript.joutaiList.Contains("omamori_Opened")){
					camTempLegacy.SendMessage("RTEV_keyGet_itemHyouji");
				}else{
					camTempLegacy.SendMessage("RTEV_keyGet1");
				}
				break;
			
			
			case "man_React":
				// The same key behaves differently per scene. In Scene_Dou the line depends on
				// jocyu_Katsugi, and one branch starts goSaneLook_Cor. In any other scene mn plays
				// a talk trigger with one fixed line.
				string nowSceneName = SceneManager.GetActiveScene().name;
				if (nowSceneName == "Scene_Dou"){
					if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
						message.SendMessage ("mssr","初老の男性が倒れている/An elderly man is collapsed on the ground./有位年老的男性倒在地上。/有位年老的男性倒在地上。");
						StartCoroutine("goSaneLook_Cor");
					}else{
						message.SendMessage ("mssr","足に怪我を負っている/His leg is injured./他的腳受傷了。/他的脚受伤了。");
						message.SendMessage ("mssr","一旦、邸に連れて戻った方が良いだろう/Better bring him back to the manor for now./先帶他回宅邸吧。/先带他回宅邸吧。");
					}
				}else{
					Animator animatorMN = GameObject.Find("mn").GetComponent<Animator>();
					animatorMN.SetTrigger("go_mn_talk_S_OneShot");
					message.SendMessage ("mssr","[実嵩]磨崖仏が持つ宝玉すべてに陣気を満たせば、石門は開きまする。/[Sanetaka]: Fill the gems on cliff Buddhas with aura, and the gate will open./[實嵩]: 將磨崖佛手上的所有寶玉充滿陣氣，即可開啟石門。/[实嵩]: 将磨崖佛手上的所有宝玉充满阵气，即可开启石门。");
				}
				break;
			
			
			case "sabuta_sousa":
				GameObject Rift_temp1 = GameObject.Find("Scene_Dou/Rift_temp1");
				Animator animatorRiftT1 = Rift_temp1.GetComponent<Animator>();
				// Reads the full-path hash of Rift_temp1's current state on layer 0 and compares
				// it with a fixed hash. Only while that state is current is the open/close prompt
				// offered; in any other state a no-longer-needed line appears instead.
				int KHash = animatorRiftT1.GetCurrentAnimatorStateInfo(0).fullPathHash;
				if (KHash == 65659950){ //Rift_temp1@defo_b
					if (GlobalSetScript.joutaiList.Contains("sabuta_Opened")){
						message.SendMessage ("mssr","閉じますか？/Close it?/要關上嗎？/要关上吗？");
					}else{
						message.SendMessage ("mssr","開きますか？/Open it?/要打開嗎？/要打开吗？");
					}
				}
				else{
					message.SendMessage ("mssr","もう動かす必要はないだろう/No need to move it any longer./沒必要再使用。/没必要再使用。");
				}
				break;
			
			case "leverDou_sousa":
				message.SendMessage ("mssr","動かしますか？/Use it ?/要拉下拉桿嗎？/要拉下拉杆吗？");
				break;
			
			case "ttmbsg_orosu":
				message.SendMessage ("mssr","下に降ろしますか？/Lower it?/要下去嗎 ？/要下去吗 ？");
				break;
			
			case "nwbsg_use":
				PC = GameObject.Find("PC"); PCmoveScript = PC.GetComponent<PCmove>();
				// The prompt is chosen from PCmove.bokoName; any value other than these two cases
				// queues nothing.
				switch(PCmoveScript.bokoName){
					case "Dou_yuka7":
						message.SendMessage ("mssr","上りますか？/Go up?/ 要上去嗎？/ 要上去吗？");
						break;
					case "Dou_yuka14":
						message.SendMessage ("mssr","下りますか？/Go down?/ 要下去嗎？/ 要下去吗？");
						break;
				}
				break;
			
			case "rift_noru":
				PC = GameObject.Find("PC"); PCmoveScript = PC.GetComponent<PCmove>();
				// Only bokoName Dou_yuka15 offers the ride prompt; elsewhere nothing is queued.
				if (PCmoveScript.bokoName == "Dou_yuka15"){
					message.SendMessage ("mssr","乗りますか？/Ride it?/要乘坐嗎？/要乘坐吗？");
				}
				break;
			
			case "rift_oriru":
				message.SendMessage ("mssr","降りますか？/Get off?/要下去嗎？/要下去吗？");
				break;
			
		}
	}//objKouka___
	
	/// <summary>
	/// Restores the UI after a prompt. It resets the PC child renderers, parks every button group
	/// that is up and re-enables every Button. The renderer step is skipped while NowPlayRT is 11
	/// or FirstPersonViewing is held.
	/// </summary>
	public void buttonModoshi (){
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		
		if ( GlobalSetScript.NowPlayRT != 11 && !player0.GetButton("FirstPersonViewing") ){
			// With kamen_ON, children 0 to 5 are shown and child 6 hidden. Without it, child 0 is
			// hidden and children 1 to 6 shown. PC therefore needs at least seven children, each
			// with a Renderer.
			if (GlobalSetScript.joutaiList.Contains("kamen_ON")){
				for ( int i=0; i<=5; i++){
					GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
					childen.GetComponent<Renderer>().enabled = true;
				}
				GameObject children6 = PC.gameObject.transform.GetChild(6).gameObject;
				children6.GetComponent<Renderer>().enabled = false;
			}else{
				GameObject children0 = PC.gameObject.transform.GetChild(0).gameObject;
				children0.GetComponent<Renderer>().enabled = false;
				for ( int i=1; i<=6; i++){
					GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
					childen.GetComponent<Renderer>().enabled = true;
				}
			}
		}//if___
		
		
		// Example: a Yes button at -337 passes the test, moves to -410 and has modosuBtnColor
		// sent. A Yes already at -410 is skipped, so modosuBtnColor is not sent twice.
		if ( Btn_Yes.rectTransform.localPosition.y > -360f){
			Vector3 Btn_YesPos = Btn_Yes.rectTransform.localPosition;
			Btn_Yes.rectTransform.localPosition = new Vector3(Btn_YesPos.x,-410f,Btn_YesPos.z);
			Vector3 Btn_NoPos =Btn_No.rectTransform.localPosition;
			Btn_No.rectTransform.localPosition = new Vector3(Btn_NoPos.x,-410f,Btn_NoPos.z);
			Btn_Yes.SendMessage("modosuBtnColor");
			Btn_No.SendMessage("modosuBtnColor");
		}//if___
		// Only pageF's position is tested; pageB moves along with it.
		if ( Btn_pageF.rectTransform.localPosition.y > -360f){
			Vector3 Btn_pageBPos = Btn_pageB.rectTransform.localPosition;
			Btn_pageB.rectTransform.localPosition = new Vector3(Btn_pageBPos.x,-510f,Btn_pageBPos.z);
			Vector3 Btn_pageFPos =Btn_pageF.rectTransform.localPosition;
			Btn_pageF.rectTransform.localPosition = new Vector3(Btn_pageFPos.x,-510f,Btn_pageFPos.z);
			Btn_pageB.SendMessage("modosuBtnColor");
			Btn_pageF.SendMessage("modosuBtnColor");
		}//if___
		// Btn_0's position decides for all ten digit buttons, which are moved and recoloured
		// together.
		if ( Btn_0.rectTransform.localPosition.y > -360f){
			Vector3 Btn_0Pos = Btn_0.rectTransform.localPosition;
			Btn_0.rectTransform.localPosition = new Vector3(Btn_0Pos.x,-610f,Btn_0Pos.z);
			Vector3 Btn_1Pos = Btn_1.rectTransform.localPosition;
			Btn_1.rectTransform.localPosition = new Vector3(Btn_1Pos.x,-610f,Btn_1Pos.z);
			Vector3 Btn_2Pos = Btn_2.rectTransform.localPosition;
			Btn_2.rectTransform.localPosition = new Vector3(Btn_2Pos.x,-610f,Btn_2Pos.z);
			Vector3 Btn_3Pos = Btn_3.rectTransform.localPosition;
			Btn_3.rectTransform.localPosition = new Vector3(Btn_3Pos.x,-610f,Btn_3Pos.z);
			Vector3 Btn_4Pos = Btn_4.rectTransform.localPosition;
			Btn_4.rectTransform.localPosition = new Vector3(Btn_4Pos.x,-610f,Btn_4Pos.z);
			Vector3 Btn_5Pos = Btn_5.rectTransform.localPosition;
			Btn_5.rectTransform.localPosition = new Vector3(Btn_5Pos.x,-610f,Btn_5Pos.z);
			Vector3 Btn_6Pos = Btn_6.rectTransform.localPosition;
			Btn_6.rectTransform.localPosition = new Vector3(Btn_6Pos.x,-610f,Btn_6Pos.z);
			Vector3 Btn_7Pos = Btn_7.rectTransform.localPosition;
			Btn_7.rectTransform.localPosition = new Vector3(Btn_7Pos.x,-610f,Btn_7Pos.z);
			Vector3 Btn_8Pos = Btn_8.rectTransform.localPosition;
			Btn_8.rectTransform.localPosition = new Vector3(Btn_8Pos.x,-610f,Btn_8Pos.z);
			Vector3 Btn_9Pos = Btn_9.rectTransform.localPosition;
			Btn_9.rectTransform.localPosition = new Vector3(Btn_9Pos.x,-610f,Btn_9Pos.z);
			Btn_0.SendMessage("modosuBtnColor");
			Btn_1.SendMessage("modosuBtnColor");
			Btn_2.SendMessage("modosuBtnColor");
			Btn_3.SendMessage("modosuBtnColor");
			Btn_4.SendMessage("modosuBtnColor");
			Btn_5.SendMessage("modosuBtnColor");
			Btn_6.SendMessage("modosuBtnColor");
			Btn_7.SendMessage("modosuBtnColor");
			Btn_8.SendMessage("modosuBtnColor");
			Btn_9.SendMessage("modosuBtnColor");
		}//if___
		// Btn_hariF's position decides for both hari buttons.
		if ( Btn_hariF.rectTransform.localPosition.y > -360f){
			Vector3 Btn_hariBPos = Btn_hariB.rectTransform.localPosition;
			Btn_hariB.rectTransform.localPosition = new Vector3(Btn_hariBPos.x,-660f,Btn_hariBPos.z);
			Vector3 Btn_hariFPos =Btn_hariF.rectTransform.localPosition;
			Btn_hariF.rectTransform.localPosition = new Vector3(Btn_hariFPos.x,-660f,Btn_hariFPos.z);
			Btn_hariB.SendMessage("modosuBtnColor");
			Btn_hariF.SendMessage("modosuBtnColor");
		}//if___
		
		
		// Re-enabling every Button here also undoes the enabled = false set by hon_Button_Reset,
		// Clock_Button_Reset and suuji_Button_Reset, each of which calls this method right after.
		Button_Yes.enabled = true; Button_No.enabled = true;
		Button_pageB.enabled = true; Button_pageF.enabled = true;
		Button_0.enabled = true; Button_1.enabled = true; Button_2.enabled = true; Button_3.enabled = true; Button_4.enabled = true;
		Button_5.enabled = true; Button_6.enabled = true; Button_7.enabled = true; Button_8.enabled = true; Button_9.enabled = true;
		Button_hariB.enabled = true; Button_hariF.enabled = true;
		
	}//buttonModoshi()___
	
	
	
	/// <summary>
	/// csr 1 fades out and runs mon_Open after 1 s. csr 2 clears the prompt, parks the buttons and
	/// sets EVcamfrag back to 0. Other csr values fall through the switch.
	/// </summary>
	public void mon_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("mon_Open",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//mon_move___
	
	/// <summary>
	/// Runs behind the black screen. It moves and turns PC, sets cam_yukaST's CamSwapOut offset and
	/// fades in. It then plays mon_temp's default Animation clip with its sound, and 4.234 s later
	/// MonClose_yobu takes over.
	/// </summary>
	void mon_Open(){
		PC.transform.position = new Vector3(-15f,2.07f,-8f);
		PC.transform.eulerAngles = new Vector3(0f,90f,0f);
		
		CamSwapOut CamSwapOutScript = GameObject.Find("cam_yukaST").GetComponent<CamSwapOut>();
		CamSwapOutScript.offset = new Vector3(0f,0.1f,0f);
		
		FadeScript.gamenFadeStart("IN", "Black");
		
		Animation animationMonTemp = GameObject.Find("mon_temp").GetComponent<Animation>();
		animationMonTemp.Play();
		eventSE1Script.playSE_EV("OFF","SE_mon",0.59f);
		
		Invoke("MonClose_yobu",4.234f);
		
	}//mon_Open___
	
	/// <summary>
	/// Hands the sequence to camTempLegacy's RTEV_MonClose1 and stops the looping BGM.
	/// </summary>
	void MonClose_yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_MonClose1");
		BGMloopScript.BGMstop();
	}//MonClose_yobu___()
	
	
	
	/// <summary>
	/// Waits for queued lines, raises EVcamfrag, shows the held item through CheckON.itemhyouji,
	/// then queues a description and a use prompt.
	/// </summary>
	IEnumerator temoHanMiseru_Cor(){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		CheckONScript.itemhyouji();
		message.SendMessage ("mssr","クランク状の小さなハンドルのようだ/Looks like a tiny crank handle./看起來像是手搖式的握把。/看起来像是手摇式的握把。");
		message.SendMessage ("mssr","使いますか？/Use it?/要使用嗎？/要使用吗？");
	}//temoHanMiseru___()
	
	/// <summary>
	/// Works only within 1.2 units of the object named denwa, measured between the two transform
	/// positions. At a distance of 1.0 the PC turns toward denwa_handle and temoHan_Setting runs;
	/// at 1.5 only a refusal line is queued. The lookups run for both csr values, so denwa and
	/// denwa_handle must exist even when backing out.
	/// </summary>
	public void temoHanUse (int csr){
		PC = GameObject.Find("PC");
		GameObject videoPhone = GameObject.Find("denwa");
		
		float dis =Vector3.Distance(PC.transform.position,videoPhone.transform.position);
		
		GameObject denwa_handle = GameObject.Find("denwa_handle");
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (dis <= 1.2f){
					PC.SendMessage("turnPC", denwa_handle);
					message.SendMessage ("mssr","これは、電話機の一部品のようだ/Looks like part of a telephone./這應該是電話的配件之一。/这应该是电话的配件之一。");
					StartCoroutine("temoHan_Setting");
				}else{
					message.SendMessage ("mssr","ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//temoHanUse___
	
	/// <summary>
	/// Fades out, waits 1 s, forces full black, plays the click sound and waits another 1 s before
	/// swapping objects. ef_hikari7 and temochi_handle are found before being deactivated because
	/// GameObject.Find cannot locate inactive objects; a second run in the same scene would not
	/// find them.
	/// </summary>
	IEnumerator temoHan_Setting(){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		FadeScript.gamenFadeStart("OUT", "Black");
		yield return new WaitForSeconds(1f);
		
		fadePanel.color = new Color(0f,0f,0f,1f);
		eventSE1Script.playSE_EV("OFF","SE_kacyan",0.59f);
		yield return new WaitForSeconds(1f);
		
		GameObject ef_hikari7 = GameObject.Find("ef_hikari7");
		ef_hikari7.SetActive(false);
		GameObject temochi_handle = GameObject.Find("temochi_handle");
		temochi_handle.SetActive(false);
		GameObject denwa_handle = GameObject.Find("denwa_handle");
		denwa_handle.GetComponent<MeshRenderer>().enabled = true;
		// handle_Set is the flag that makes handle_crick offer the crank prompt.
		GlobalSetScript.joutaiList.Add("handle_Set");
		
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//temoHan_Setting()___
	
	
	
	
	/// <summary>
	/// csr 1 fades out and after 1 s hands control to camTempLegacy's RTEV_handleRoll. This path
	/// does not restore EVcamfrag itself.
	/// </summary>
	public void rollYN (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				FadeScript.gamenFadeStart("OUT", "Black");//動かす
				Invoke("handleRoll_yobu",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//rollYN___
	
	/// <summary>
	/// Invoke calls methods by name without arguments, so each relay like this one wraps a
	/// SendMessage to camTempLegacy in a parameterless method that can be scheduled.
	/// </summary>
	void handleRoll_yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_handleRoll");
	}//handleRoll_yobu()___
	
	
	
	/// <summary>
	/// Stops the loop BGM, plays the scream sound and queues four lines. himeiAfter_Cor applies the
	/// state change once those lines have left the queue.
	/// </summary>
	public void himeiKikoeru(){
		BGMloopScript.BGMstop();
		eventSE1Script.playSE_EV("NoLayer","SE_jc_Himei",1f);
		message.SendMessage ("mssr","！！？……");
		message.SendMessage ("mssr","…………");
		message.SendMessage ("mssr","(誰かの悲鳴が聞こえた！)/(Someone's screaming!)/（從某處傳來了悲鳴！）/（从某处传来了悲鸣！）");
		message.SendMessage ("mssr","(隣の部屋からだろうか？)/(Did it come from the next room over?)/（是從隔壁的房間傳來的嗎？）/（是从隔壁的房间传来的吗？）");
		StartCoroutine("himeiAfter_Cor");
	}//himeiKikoeru()___
	
	IEnumerator himeiAfter_Cor(){
		PC = GameObject.Find("PC");
		
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		
		// Instantiate names the copy with a (Clone) suffix. Renaming it to the prefab's name lets
		// later GameObject.Find lookups use that name.
		GameObject db_door_1F = Instantiate(db_door_1F_prfb);
		db_door_1F.name = db_door_1F_prfb.name;
		
		GlobalSetScript.joutaiList.Add("jocyu_Himei");
		
		controller = PC.GetComponent<CharacterController>();
		controller.enabled = true;
		
		// Replaces enResetFrag with a new one-entry list rather than adding to it; jocyuKatsugu
		// later replaces it again with eight entries.
		GlobalSetScript.enResetFrag = new List<string>() {"hm"};//消す
		
		GameObject IN_World = GameObject.Find("IN_World");
		IN_World.SendMessage("SetENposList", "INjocyuHimei");
		
		Animator animatorJC = GameObject.Find("jc").GetComponent<Animator>();
		// jc_Now is set to 3 here; Look_jcTaore_Cor sets it to 10 and jocyuNekasu sets it to 2.
		animatorJC.SetInteger("jc_Now", 3);
		
		BGMplayScript.BGMintro("BGM_sekasu1","BGM_sekasu2", 0,0.23f);
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//himeiAfter_Cor()___
	
	
	
	/// <summary>
	/// Plays a one-off camera clip loaded from Resources on camTempLegacy while EVcamfrag is 1000,
	/// with EVcam01 at field of view 50. After 4 s Look_jcOsoware_after restores field of view 45,
	/// returns EVcamfrag to 0 and fades in.
	/// </summary>
	public void Look_jcOsoware(){
		if(jcOsowareFrag){return;}
		
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		
		jcOsowareFrag = true;
		GlobalSetScript.EVcamfrag = 1000;
		animCam = camTempLegacy.GetComponent<Animation>();
		camClip1 = Resources.Load("Others/camTemp_jcOsoware") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);//一旦アサインせんと可動にできひんし
		animCam.Play(camClip1.name);//これでアサインしたん始める
		EVcam01.fieldOfView = 50;
		
		MessageScript.serifu("……！！","haruka",1.5f);
		// Shows PC children 0 to 5 for the shot; Look_jcTaore hides the same range.
		for ( int i=0; i<=5; i++){
			GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
			childen.GetComponent<Renderer>().enabled = true;
		}
		
		animator.SetInteger("nowKey",0);
		Invoke("Look_jcOsoware_after",4f);
	}//Look_jcOsoware()___
	
	void Look_jcOsoware_after(){
		// CancelInvoke with no argument cancels every pending Invoke on this component, not only
		// this one, so any other delayed step scheduled at this moment is dropped as well.
		CancelInvoke();
		fadePanel.color = new Color(0f,0f,0f,1f);
		animCam = camTempLegacy.GetComponent<Animation>();
		// Removal is by the asset's name, which must equal the camClip1.name used in AddClip.
		animCam.RemoveClip("camTemp_jcOsoware");
		camClip1 = null; Resources.UnloadAsset(camClip1); Resources.UnloadUnusedAssets();
		EVcam01.fieldOfView = 45;

		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//Look_jcOsoware_after()___
	
	
	
	/// <summary>
	/// Hides PC children 0 to 5, starts the camTemp_jcTaore clip at field of view 50 and queues two
	/// lines. The coroutine ends the shot after the lines leave the queue.
	/// </summary>
	void Look_jcTaore(){
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		
		for ( int i=0; i<=5; i++){
			GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
			childen.GetComponent<Renderer>().enabled = false;
		}
		GlobalSetScript.EVcamfrag = 1000;
		animCam = camTempLegacy.GetComponent<Animation>();
		camClip1 = Resources.Load("Others/camTemp_jcTaore") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);//一旦アサインせんと可動にできひんし
		animCam.Play(camClip1.name);//これでアサインしたん始める
		EVcam01.fieldOfView = 50;
		
		message.SendMessage ("mssr","怪我をしているようだ/She appears to be hurt./她受傷了。/她受伤了。");
		message.SendMessage ("mssr","どこか、彼女を寝かせてやれそうな所を探そう/Let's find a safe place to put her./找個地方讓她躺著休息吧。/找个地方让她躺着休息吧。");
		StartCoroutine("Look_jcTaore_Cor");
	}//Look_jcTaore()___
	
		/// <summary>
		/// Tears down the camera clip the same way as Look_jcOsoware_after, swaps jocyu_Taore for
		/// jocyu_Katsugi and puts the PC at a fixed spot with nowKey 10. jc is given the PC's
		/// position and rotation and then parented to it, so jc follows every later PC move until
		/// jocyuNekasu unparents it.
		/// </summary>
		IEnumerator Look_jcTaore_Cor(){
			while (MessageScript.scenarios.Count >= 1){//message残ってたら
				yield return null;
			}
			GlobalSetScript.EVcamfrag = 1;
			
			// Clears pending Invokes before jocyuKatsugu is scheduled at the end, so that call is
			// not cancelled.
			CancelInvoke();
			fadePanel.color = new Color(0f,0f,0f,1f);
			animCam = camTempLegacy.GetComponent<Animation>();
			animCam.RemoveClip("camTemp_jcTaore");
			camClip1 = null; Resources.UnloadAsset(camClip1); Resources.UnloadUnusedAssets();
			EVcam01.fieldOfView = 45;

			GlobalSetScript.joutaiList.Remove("jocyu_Taore");
			GlobalSetScript.joutaiList.Add("jocyu_Katsugi");
			
			PC.transform.position = new Vector3(8.3f, 0.44f, -19.5f);
			PC.transform.eulerAngles = new Vector3(0f,180f,0f);
			animator.SetInteger("nowKey",10);
			
			GameObject jc = GameObject.Find("jc");
			Animator animatorJC = jc.GetComponent<Animator>();
			animatorJC.SetInteger("jc_Now", 10);
			jc.transform.position =PC.transform.position; jc.transform.eulerAngles = PC.transform.eulerAngles;
			jc.transform.parent = PC.transform; 
			
			GameObject IN_World = GameObject.Find("IN_World");
			keSetUp keSetUpScript = IN_World.GetComponent<keSetUp>();
			keSetUpScript.kaeruKataPC();
			
			eventSE1Script.playSE_EV("OFF","SE_moguri",0.59f);
			
			Invoke("jocyuKatsugu",3f);

		}//Look_jcTaore_Cor()___
		
		
		/// <summary>
		/// Completes the pickup behind the black screen. It deactivates three blockers, resets
		/// enResetFrag, sends SetENposList to IN_World and places fresh db_bed1/db_bed2 instances.
		/// It then shows ef_hikari7's mesh and PC children 0 to 5, starts new BGM and fades in with
		/// EVcamfrag 0.
		/// </summary>
		void jocyuKatsugu(){
			// Each Find result is used directly, so all three objects must be active here; a
			// second call would throw on the first, already inactive, object.
			GameObject.Find("kabe_jc_down").SetActive(false);
			GameObject.Find("db_door_kia1").SetActive(false);
			GameObject.Find("db_door_kia2").SetActive(false);
			
			GlobalSetScript.enResetFrag = new List<string>() {
				"gk","kt","db","ks","mk","nr","hm","jt"
			};
			GameObject IN_World = GameObject.Find("IN_World");
			IN_World.SendMessage("SetENposList","INjocyuKatsugi");
			
			GameObject db_bed1 = Instantiate(db_bed1_prfb);
			db_bed1.name = db_bed1_prfb.name;
			GameObject db_bed2 = Instantiate(db_bed2_prfb);
			db_bed2.name = db_bed2_prfb.name;
			
			GameObject ef_hikari7 = GameObject.Find("ef_hikari7");
			ef_hikari7.GetComponent<MeshRenderer>().enabled = true;
			
			for ( int i=0; i<=5; i++){
				GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
				childen.GetComponent<Renderer>().enabled = true;
			}
			BGMplayScript.BGMintro("BGM_yamiji1","BGM_yamiji2", 0,0.23f);
			GlobalSetScript.EVcamfrag = 0;
			FadeScript.gamenFadeStart("IN", "Black");
		}//jocyuKatsugu()___
		
		/// <summary>
		/// Started by the bed_nekasu key. It detaches jc from the PC, lays it at a fixed spot with
		/// jc_Now 2, replaces futon_ori_2 with a futon instance, moves makura_2, deactivates both
		/// bed copies and swaps jocyu_Katsugi for jocyu_Nekase. It ends by sending RTEV_aoiNekase
		/// to camTempLegacy 5 s later, without fading in or resetting EVcamfrag itself.
		/// </summary>
		IEnumerator jocyuNekasu(){
		while (MessageScript.scenarios.Count >= 1){
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		FadeScript.gamenFadeStart("OUT", "Black");
		yield return new WaitForSeconds(1f);
		
		fadePanel.color = new Color(0f,0f,0f,1f);
		GameObject jc = GameObject.Find("jc");
		jc.transform.parent = null;
		jc.transform.position = new Vector3(8.5f,-2.936f,-13.822f); jc.transform.eulerAngles = new Vector3(0f,90f,0f);
		
		Animator animatorJC = jc.GetComponent<Animator>();
		animatorJC.SetInteger("jc_Now", 2);
		GameObject futon_ori_2 = GameObject.Find("futon_ori_2");
		futon_ori_2.SetActive(false);
		GameObject futon = Instantiate(futon_prfb);
		futon.name = futon_prfb.name;
		GameObject makura_2 = GameObject.Find("makura_2");
		makura_2.transform.position = new Vector3(7.828f,-2.936f,-13.704f);
		makura_2.transform.eulerAngles = new Vector3(-90f,0f,90f);
		
		// Found by name because jocyuKatsugu renamed its instances to the prefab names.
		GameObject db_bed1 = GameObject.Find("db_bed1");
		db_bed1.SetActive(false);
		GameObject db_bed2 = GameObject.Find("db_bed2");
		db_bed2.SetActive(false);
		
		GlobalSetScript.joutaiList.Remove("jocyu_Katsugi");
		GlobalSetScript.joutaiList.Add("jocyu_Nekase");	
		
		GameObject IN_World = GameObject.Find("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN>();
		iroiroINScript.cloneDB_oke();
		
		GameObject tenugui = GameObject.Find("tenugui");
		tenugui.SendMessage("tenuguiPropatyChangeRev");
		BGM_Looper.SendMessage("BGMfadeOUT",0.005f);
		
		yield return new WaitForSeconds(1f);
		eventSE1Script.playSE_EV("NoLayer","SE_moguri",0.59f);
		yield return new WaitForSeconds(4f);
		
		GameObject camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_aoiNekase");

		}//jocyuNekasu()___
	
	
	
	/// <summary>
	/// Timeline after csr 1, measured from the call: fade-out and grab triggers on PC and jc at 0
	/// s, lever sound at 1 s, yuka1B_Open at 2 s, floor sound at 2.266 s, and yuka1B_Opened at 7 s
	/// (5 s after yuka1B_Open).
	/// </summary>
	public void lever1F_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				// Uses the cached animator field; several other methods reassign it from the PC
				// found at that moment.
				animator.SetTrigger("goKatsugi_get_M");
				Animator animatorJC = GameObject.Find("jc").GetComponent<Animator>();
				animatorJC.SetTrigger("go_jc_ktg_get_M");
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("SE_lever_Play",1f);
				Invoke("yuka1B_Open",2f);
				Invoke("SE_yukaMove_Play",2.266f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//lever1F_move___
	
	void SE_lever_Play(){
		eventSE1Script.playSE_EV("NoLayer","SE_lever",0.59f);
	}//SE_lever_Play___
	void SE_yukaMove_Play(){
		eventSE2Script.playSE_EV("NoLayer","SE_yukaMove",0.59f);
	}//SE_yukaMove_Play___
	
	/// <summary>
	/// Tilts lever_1F, then starts the ugokuyuka_1B animation and the camTemp_1B clip in the same
	/// frame and fades in so the movement is seen. EVcamfrag stays at 1000 until yuka1B_Opened.
	/// </summary>
	void yuka1B_Open(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		GameObject lever1F = GameObject.Find("lever_1F");
		lever1F.transform.eulerAngles = new Vector3(45f,-180f,0f);
		GlobalSetScript.EVcamfrag = 1000;
		animCam = camTempLegacy.GetComponent<Animation>();
		camClip1 = Resources.Load("Others/yuka1B_temp/camTemp_1B") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);//一旦アサインせんと可動にできひんし
		
		Animation animationYuka = GameObject.Find("ugokuyuka_1B").GetComponent<Animation>();
		animationYuka.Play();	animCam.Play(camClip1.name);
		EVcam01.fieldOfView = 45;
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("yuka1B_Opened",5f);
	}//yuka1B_Open()___
	
	
	/// <summary>
	/// Cuts to black and removes the clip by the same name it was added with. It then records
	/// yuka1B_Opened, calls iroiroIN.kaidanCol2 and deactivates db_lever1F before fading back in.
	/// </summary>
	void yuka1B_Opened(){
		fadePanel.color = new Color(0f,0f,0f,1f);
		animCam = camTempLegacy.GetComponent<Animation>();
		animCam.RemoveClip("camTemp_1B");
		camClip1 = null; Resources.UnloadAsset(camClip1); Resources.UnloadUnusedAssets();
		EVcam01.fieldOfView = 45;
		GlobalSetScript.joutaiList.Add("yuka1B_Opened");
		GameObject IN_World = GameObject.Find("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN>();
		iroiroINScript.kaidanCol2();
		
		GameObject db_lever1F = GameObject.Find("db_lever1F");
		db_lever1F.SetActive(false);
		
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//yuka1B_Opened()___
	
	
	/// <summary>
	/// Adds leverhnrS_move to joutaiList straight away. 1.5 s later soto_deru sets EVcamfrag to 100
	/// and loads Scene_Non, so the flag is stored before the scene changes.
	/// </summary>
	public void leverhnrS_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				animator.SetTrigger("goGetD");
				GlobalSetScript.joutaiList.Add("leverhnrS_move");
				FadeScript.gamenFadeStart("OUT", "Black");
				BGM_Looper.SendMessage("BGMfadeOUT",0.005f);
				Invoke("SE_lever_Play",1f);
				Invoke("soto_deru",1.5f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//leverhnrS_move___
	
	/// <summary>
	/// EVcamfrag is set before LoadScene, so the value is in place when Scene_Non starts.
	/// </summary>
	void soto_deru(){
		GlobalSetScript.EVcamfrag = 100;
		SceneManager.LoadScene("Scene_Non");
	}//soto_deru()___
	
	
	/// <summary>
	/// Refuses while jocyu_Katsugi or hashigo_Katsugi is present. Otherwise the sound plays at 1 s,
	/// ocha_Drinked runs at 3 s and barHPModosu at 4 s, so bar_red stays highlighted for 1 s.
	/// </summary>
	public void ocha_Drink (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
					message.SendMessage ("mssr","今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");
					return;
				}
				animator.SetTrigger("goGetD");
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("nomuOto",1f);
				Invoke("ocha_Drinked",3f);
				Invoke("barHPModosu",4f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//ocha_Drink___
	
	void nomuOto(){
		eventSE1Script.playSE_EV("NoLayer","SE_nomu",0.59f);
	}//nomuOto___
	
	/// <summary>
	/// Brightens bar_red's emission to white, stretches its z scale to 1.2 and calls
	/// Param.paraMove(0, 26, "bar_red"). It also plays the HP sound and queues a line.
	/// sharedMaterial is changed, so every renderer using that material changes with it.
	/// </summary>
	void ocha_Drinked(){
		barREDrend.sharedMaterial.SetColor("_EmissionColor", new Color (1f,1f,1f));
		Redscl = bar_red.transform.localScale;
		bar_red.transform.localScale = new Vector3(Redscl.x, Redscl.y, 1.2f);
		
		ParamScript.paraMove(0,26,"bar_red");
		
		GlobalSetScript.playSE_system(SE_HPup,0.6f);
		message.SendMessage ("mssr","少しだけ、喉の乾きが癒えた。/My throat's feeling a little less dry./稍微消解了喉嚨的乾渴。/稍微消解了喉咙的干渴。");
		StartCoroutine("ocha_Drinked_Cor");
	}//ocha_Drinked()___()
	
	/// <summary>
	/// Puts back emission grey 0.6 and z scale 1; shared by the ocha and meshi sequences.
	/// </summary>
	void barHPModosu(){
		barREDrend.sharedMaterial.SetColor("_EmissionColor", new Color (0.6f,0.6f,0.6f));
		Redscl = bar_red.transform.localScale;
		bar_red.transform.localScale = new Vector3(Redscl.x, Redscl.y, 1f);
	}//barHPModosu___()
	
	
	/// <summary>
	/// The object to remove is chosen from CheckONScript.crickMDList[0]. A value other than ocha_1
	/// or ocha_2 removes nothing and adds no flag, but still fades in. EVcamfrag goes to 1 and back
	/// to 0 within the same frame.
	/// </summary>
	IEnumerator ocha_Drinked_Cor (){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		switch (CheckONScript.crickMDList[0]){
			case "ocha_1":
				GameObject db_ocha1 = GameObject.Find("db_ocha1");
				db_ocha1.SetActive(false);
				GlobalSetScript.joutaiList.Add("ochaNonda_1");
				break;
			case "ocha_2":
				GameObject db_ocha2 = GameObject.Find("db_ocha2");
				db_ocha2.SetActive(false);
				GlobalSetScript.joutaiList.Add("ochaNonda_2");
				break;
		}
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//ocha_Drinked_Cor()__
	
	
	/// <summary>
	/// Same pattern as ocha_Drink with longer timings: sound at 1 s, meshi_Eated at 4.6 s (paraMove
	/// amount 78), barHPModosu at 5.6 s.
	/// </summary>
	public void meshi_Eat (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
					message.SendMessage ("mssr","今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");
					return;
				}
				animator.SetTrigger("goGetM");
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("taberuOto",1f);
				Invoke("meshi_Eated",4.6f);
				Invoke("barHPModosu",5.6f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//meshi_Eat___
	void taberuOto(){
		eventSE1Script.playSE_EV("NoLayer","SE_taberu",0.59f);
	}//taberuOto___
	
	void meshi_Eated(){
		barREDrend.sharedMaterial.SetColor("_EmissionColor", new Color (1f,1f,1f));
		Redscl = bar_red.transform.localScale;
		bar_red.transform.localScale = new Vector3(Redscl.x, Redscl.y, 1.2f);
		
		ParamScript.paraMove(0,78,"bar_red");
		
		GlobalSetScript.playSE_system(SE_HPup,0.6f);
		message.SendMessage ("mssr","空腹が、少し満たされた。/I'm a little less hungry now./稍微滿足了空腹。/稍微满足了空腹。");
		StartCoroutine("meshi_Eated_Cor");
	}//meshi_Eated()___()
	
	/// <summary>
	/// db_okama1 and db_okama2 map to Meshi_tabeta1 and Meshi_tabeta2; any other crickMDList[0]
	/// value only ends the event.
	/// </summary>
	IEnumerator meshi_Eated_Cor (){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		switch (CheckONScript.crickMDList[0]){
			case "db_okama1":
				GameObject db_okama1 = GameObject.Find("db_okama1");
				db_okama1.SetActive(false);
				GlobalSetScript.joutaiList.Add("Meshi_tabeta1");
				break;
			case "db_okama2":
				GameObject db_okama2 = GameObject.Find("db_okama2");
				db_okama2.SetActive(false);
				GlobalSetScript.joutaiList.Add("Meshi_tabeta2");
				break;
		}
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//meshi_Eated_Cor()__
	
	
	
	/// <summary>
	/// Same timeline as lever1F_move. The grab trigger depends on hashigo_Katsugi, and with it
	/// hsgSkin plays its own matching trigger.
	/// </summary>
	public void lever2F_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (!GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
					animator.SetTrigger("goGetM");
				}else{
					animator.SetTrigger("goKatsugi_get_M");
					Animator animatorHsgSkin = GameObject.Find("hsgSkin").GetComponent<Animator>();
					animatorHsgSkin.SetTrigger("go_hsg_ktg_get_M");
				}
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("SE_lever_Play",1f);
				Invoke("yuka2F_Open",2f);
				Invoke("SE_yukaMove_Play",2.266f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//lever2F_move___

	/// <summary>
	/// Like yuka1B_Open but for lever_2F, ugokuyuka_2F and camTemp_2F, with field of view 50 during
	/// the clip.
	/// </summary>
	void yuka2F_Open(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		GameObject lever2F = GameObject.Find("lever_2F");
		lever2F.transform.eulerAngles = new Vector3(45f,-180f,0f);
		GlobalSetScript.EVcamfrag = 1000;
		animCam = camTempLegacy.GetComponent<Animation>();
		camClip1 = Resources.Load("Others/yuka2F_temp/camTemp_2F") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);//一旦アサインせんと可動にできひんし
		
		Animation animationYuka = GameObject.Find("ugokuyuka_2F").GetComponent<Animation>();
		animationYuka.Play();	animCam.Play(camClip1.name);
		EVcam01.fieldOfView = 50;
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("yuka2F_Opened",5f);
	}//yuka2F_Open()___
	
	
	void yuka2F_Opened(){
		fadePanel.color = new Color(0f,0f,0f,1f);
		animCam = camTempLegacy.GetComponent<Animation>();
		animCam.RemoveClip("camTemp_2F");
		camClip1 = null; Resources.UnloadAsset(camClip1); Resources.UnloadUnusedAssets();
		EVcam01.fieldOfView = 45;
		GlobalSetScript.joutaiList.Add("yuka2F_Opened");
		
		GameObject IN_World = GameObject.Find("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN>();
		iroiroINScript.kaidanCol1();
		
		GameObject db_lever2F = GameObject.Find("db_lever2F");
		db_lever2F.SetActive(false);
		
		// Reapplies the kamen_ON renderer layout that buttonModoshi uses: children 0 to 5 on,
		// child 6 off.
		if (GlobalSetScript.joutaiList.Contains("kamen_ON")){
			for ( int i=0; i<=5; i++){
				GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
				childen.GetComponent<Renderer>().enabled = true;
			}
			GameObject children6 = PC.gameObject.transform.GetChild(6).gameObject;
			children6.GetComponent<Renderer>().enabled = false;
		}
		
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//yuka2F_Opened()___
	

		
	/// <summary>
	/// Shared entry point for reading from book_open and from syuki2openCor. It waits for lines,
	/// fades out, fades the BGM and opens the document 1 s later.
	/// </summary>
	IEnumerator hon_Open_Cor (){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		
		FadeScript.gamenFadeStart("OUT", "Black");
		BGM_Looper.SendMessage("BGMfadeOUT",0.005f);
		Invoke("hon_Open",1f);
	}//hon_Open_Cor()___
	
	/// <summary>
	/// Picks the first page from crickMDList[0] and GlobalSetScript.LangN: 0 uses the bare name,
	/// and 1, 2 and 3 append _E, _H and _C. Example: note01 with LangN 1 shows syuki_mn0_E at
	/// (-546.25, 340), sized 840 by 630. An unmatched document or LangN shows no page but still
	/// fades in and raises the page buttons.
	/// </summary>
	void hon_Open (){
		ichi = new Vector3(-546.25f,340f,0f);
		size = new Vector3(840f,630f,1f);
		switch (CheckONScript.crickMDList[0]){
			case "note00":
				GlobalSetScript.EVcamfrag = 41; //kokomede alpboardCAM
				switch (GlobalSetScript.LangN){
					case 0:
						CheckONScript.otherhyouji("syuki_ro0",ichi,size);
						break;
					case 1:
						CheckONScript.otherhyouji("syuki_ro0_E",ichi,size);
						break;
					case 2:
						CheckONScript.otherhyouji("syuki_ro0_H",ichi,size);
						break;
					case 3:
						CheckONScript.otherhyouji("syuki_ro0_C",ichi,size);
						break;
				}
				break;
			case "note01":
				GlobalSetScript.EVcamfrag = 41; //kokomede alpboardCAM
				switch (GlobalSetScript.LangN){
					case 0:
						CheckONScript.otherhyouji("syuki_mn0",ichi,size);
						break;
					case 1:
						CheckONScript.otherhyouji("syuki_mn0_E",ichi,size);
						break;
					case 2:
						CheckONScript.otherhyouji("syuki_mn0_H",ichi,size);
						break;
					case 3:
						CheckONScript.otherhyouji("syuki_mn0_C",ichi,size);
						break;
				}
				break;
			case "db_kinko":
			case "kinko":
				GlobalSetScript.EVcamfrag = 42; //kokomede metalboardCAM
				switch (GlobalSetScript.LangN){
					case 0:
						CheckONScript.otherhyouji("syuki_gd0",ichi,size);
						break;
					case 1:
						CheckONScript.otherhyouji("syuki_gd0_E",ichi,size);
						break;
					case 2:
						CheckONScript.otherhyouji("syuki_gd0_H",ichi,size);
						break;
					case 3:
						CheckONScript.otherhyouji("syuki_gd0_C",ichi,size);
						break;
				}
				break;
		}
		
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("hon_Opened",0.5f);
	}//hon_Open()___
	
	/// <summary>
	/// Raises both page buttons to -337. PreChangeBtnColor is sent only when pageF was still parked
	/// below -360, so a button already up is not recoloured.
	/// </summary>
	void hon_Opened(){
		Vector3 Btn_pageBPos = Btn_pageB.rectTransform.localPosition;
		Btn_pageB.rectTransform.localPosition = new Vector3(Btn_pageBPos.x,-337f,Btn_pageBPos.z);
		Vector3 Btn_pageFPos =Btn_pageF.rectTransform.localPosition;
		if ( Btn_pageF.rectTransform.localPosition.y < -360f){
			Btn_pageF.SendMessage("PreChangeBtnColor");
		}
		Btn_pageF.rectTransform.localPosition = new Vector3(Btn_pageFPos.x,-337f,Btn_pageFPos.z);
	}//hon_Opened()___
	
	/// <summary>
	/// Runs after each page turn. buttonModoshi parks the buttons, and 0.2 s later hon_Opened
	/// raises them again; because pageF is parked at that moment, PreChangeBtnColor is sent again.
	/// </summary>
	void hon_Button_Reset (){
		Button_pageF.enabled = false;
		buttonModoshi();
		Invoke("hon_Opened",0.2f);
	}//hon_Button_Reset()___
	
	
	/// <summary>
	/// csr 1 closes the document and loads Scene_Non with an EVcamfrag chosen per document: 22 for
	/// note00, 19 for note01, 24 for kinko or db_kinko. csr 2 turns one page: note00 and note01
	/// have pages 0 to 4 and the kinko book 0 to 6, and turning past the last page closes as csr 1
	/// does.
	/// </summary>
	public void pageMekuru (int csr){
		switch(csr){
			case 1 :
				// The panel goes black directly, with no fade, right before the scene load.
				fadePanel.color = new Color(0f,0f,0f,1f);
				buttonModoshi(); CheckONScript.otherKesu();
				switch (CheckONScript.crickMDList[0]){
					case "note00":
						GlobalSetScript.EVcamfrag = 22; //intro完了後、actual2多層に戻る
						SceneManager.LoadScene("Scene_Non");
						break;
					case "note01":
						GlobalSetScript.EVcamfrag = 19; //intro完了後、actual1に戻る
						SceneManager.LoadScene("Scene_Non");
						break;
					case "db_kinko":
					case "kinko":
						GlobalSetScript.EVcamfrag = 24; //intro完了後、actual4に戻る
						SceneManager.LoadScene("Scene_Non");
						break;
				}
				break;
			case 2 :
				// nowOtherTex is the texture CheckON currently shows, and its name must match one
				// of the names below exactly or the turn does nothing. Example: note00 with LangN
				// 1 showing syuki_ro2_E moves on to syuki_ro3_E and resets the buttons.
				string nowText = CheckONScript.nowOtherTex.name;
				
				switch (CheckONScript.crickMDList[0]){
					case "note00":
						switch (GlobalSetScript.LangN){
							case 0:
								switch (nowText){
									case "syuki_ro0":
										CheckONScript.otherhyouji("syuki_ro1",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro1":
										CheckONScript.otherhyouji("syuki_ro2",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro2":
										CheckONScript.otherhyouji("syuki_ro3",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro3":
										CheckONScript.otherhyouji("syuki_ro4",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro4":
										pageMekuru(1);
										break;
								}
								break;
							case 1:
								switch (nowText){
									case "syuki_ro0_E":
										CheckONScript.otherhyouji("syuki_ro1_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro1_E":
										CheckONScript.otherhyouji("syuki_ro2_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro2_E":
										CheckONScript.otherhyouji("syuki_ro3_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro3_E":
										CheckONScript.otherhyouji("syuki_ro4_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro4_E":
										pageMekuru(1);
										break;
								}
								break;
							case 2:
								switch (nowText){
									case "syuki_ro0_H":
										CheckONScript.otherhyouji("syuki_ro1_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro1_H":
										CheckONScript.otherhyouji("syuki_ro2_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro2_H":
										CheckONScript.otherhyouji("syuki_ro3_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro3_H":
										CheckONScript.otherhyouji("syuki_ro4_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro4_H":
										pageMekuru(1);
										break;
								}
								break;
							case 3:
								switch (nowText){
									case "syuki_ro0_C":
										CheckONScript.otherhyouji("syuki_ro1_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro1_C":
										CheckONScript.otherhyouji("syuki_ro2_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro2_C":
										CheckONScript.otherhyouji("syuki_ro3_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro3_C":
										CheckONScript.otherhyouji("syuki_ro4_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_ro4_C":
										pageMekuru(1);
										break;
								}
								break;
						}//LangN switch___
						break;
					
					case "note01":
						switch (GlobalSetScript.LangN){
							case 0:
								switch (nowText){
									case "syuki_mn0":
										CheckONScript.otherhyouji("syuki_mn1",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn1":
										CheckONScript.otherhyouji("syuki_mn2",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn2":
										CheckONScript.otherhyouji("syuki_mn3",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn3":
										CheckONScript.otherhyouji("syuki_mn4",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn4":
										// List.Add does not check for duplicates, so reading this
										// document to the end again adds another syukan_Manual
										// entry.
										GlobalSetScript.joutaiList.Add("syukan_Manual");
										pageMekuru(1);
										break;
								}
								break;
							case 1:
								switch (nowText){
									case "syuki_mn0_E":
										CheckONScript.otherhyouji("syuki_mn1_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn1_E":
										CheckONScript.otherhyouji("syuki_mn2_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn2_E":
										CheckONScript.otherhyouji("syuki_mn3_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn3_E":
										CheckONScript.otherhyouji("syuki_mn4_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn4_E":
										GlobalSetScript.joutaiList.Add("syukan_Manual");
										pageMekuru(1);
										break;
								}
								break;
							case 2:
								switch (nowText){
									case "syuki_mn0_H":
										CheckONScript.otherhyouji("syuki_mn1_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn1_H":
										CheckONScript.otherhyouji("syuki_mn2_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn2_H":
										CheckONScript.otherhyouji("syuki_mn3_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn3_H":
										CheckONScript.otherhyouji("syuki_mn4_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn4_H":
										GlobalSetScript.joutaiList.Add("syukan_Manual");
										pageMekuru(1);
										break;
								}
								break;
							case 3:
								switch (nowText){
									case "syuki_mn0_C":
										CheckONScript.otherhyouji("syuki_mn1_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn1_C":
										CheckONScript.otherhyouji("syuki_mn2_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn2_C":
										CheckONScript.otherhyouji("syuki_mn3_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn3_C":
										CheckONScript.otherhyouji("syuki_mn4_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_mn4_C":
										GlobalSetScript.joutaiList.Add("syukan_Manual");
										pageMekuru(1);
										break;
								}
								break;
						}//LangN switch___
						break;
					
					case "db_kinko":
					case "kinko":
						switch (GlobalSetScript.LangN){
							case 0:
								switch (nowText){
									case "syuki_gd0":
										CheckONScript.otherhyouji("syuki_gd1",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd1":
										CheckONScript.otherhyouji("syuki_gd2",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd2":
										CheckONScript.otherhyouji("syuki_gd3",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd3":
										CheckONScript.otherhyouji("syuki_gd4",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd4":
										CheckONScript.otherhyouji("syuki_gd5",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd5":
										CheckONScript.otherhyouji("syuki_gd6",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd6":
										pageMekuru(1);
										break;
								}
								break;
							case 1:
								switch (nowText){
									case "syuki_gd0_E":
										CheckONScript.otherhyouji("syuki_gd1_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd1_E":
										CheckONScript.otherhyouji("syuki_gd2_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd2_E":
										CheckONScript.otherhyouji("syuki_gd3_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd3_E":
										CheckONScript.otherhyouji("syuki_gd4_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd4_E":
										CheckONScript.otherhyouji("syuki_gd5_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd5_E":
										CheckONScript.otherhyouji("syuki_gd6_E",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd6_E":
										pageMekuru(1);
										break;
								}
								break;
							case 2:
								switch (nowText){
									case "syuki_gd0_H":
										CheckONScript.otherhyouji("syuki_gd1_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd1_H":
										CheckONScript.otherhyouji("syuki_gd2_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd2_H":
										CheckONScript.otherhyouji("syuki_gd3_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd3_H":
										CheckONScript.otherhyouji("syuki_gd4_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd4_H":
										CheckONScript.otherhyouji("syuki_gd5_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd5_H":
										CheckONScript.otherhyouji("syuki_gd6_H",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd6_H":
										pageMekuru(1);
										break;
								}
								break;
							case 3:
								switch (nowText){
									case "syuki_gd0_C":
										CheckONScript.otherhyouji("syuki_gd1_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd1_C":
										CheckONScript.otherhyouji("syuki_gd2_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd2_C":
										CheckONScript.otherhyouji("syuki_gd3_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd3_C":
										CheckONScript.otherhyouji("syuki_gd4_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd4_C":
										CheckONScript.otherhyouji("syuki_gd5_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd5_C":
										CheckONScript.otherhyouji("syuki_gd6_C",ichi,size);hon_Button_Reset();
										break;
									case "syuki_gd6_C":
										pageMekuru(1);
										break;
								}
								break;
						}//LangN switch___
						break;
					
				}//crickMD switch___
				break;
		}//csr switch___
		
	}//pageMekuru()___
	
	
	
	/// <summary>
	/// Waits for lines, fades out the screen and BGM, then runs transit_clk after 1 s.
	/// </summary>
	IEnumerator goToClock_Cor(){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		FadeScript.gamenFadeStart("OUT", "Black");
		BGM_Looper.SendMessage("BGMfadeOUT",0.005f);
		Invoke("transit_clk",1f);
	}//goToClock_Cor()___
	
	/// <summary>
	/// Sets hari_S and hari_L from the stored pair of the item named in crickMDList[0], negating
	/// each value for the z rotation. Example: a stored pair (10, 60) gives z rotations -10 and
	/// -60. It then sets EVcamfrag to 40, fades in and raises the hari buttons 0.5 s later.
	/// </summary>
	void transit_clk(){
		switch (CheckONScript.crickMDList[0]){
			case "db_clock1":
				hari_S.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[0][0]*-1f);
				hari_L.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[0][1]*-1f);
				break;
			case "db_clock2":
				hari_S.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[1][0]*-1f);
				hari_L.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[1][1]*-1f);
				break;
			case "db_clock3":
				hari_S.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[2][0]*-1f);
				hari_L.transform.eulerAngles = new Vector3(0f,0f,GlobalSetScript.clockList[2][1]*-1f);
				break;
		}
		GlobalSetScript.EVcamfrag = 40; //kokomede alpboardCAM
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("goToClock",0.5f);
		
	}//transit_clk()___
	
	/// <summary>
	/// Same raise logic as hon_Opened, applied to the hari buttons.
	/// </summary>
	void goToClock (){
		Vector3 Btn_hariBPos = Btn_hariB.rectTransform.localPosition;
		Btn_hariB.rectTransform.localPosition = new Vector3(Btn_hariBPos.x,-337f,Btn_hariBPos.z);
		Vector3 Btn_hariFPos =Btn_hariF.rectTransform.localPosition;
		if ( Btn_hariF.rectTransform.localPosition.y < -360f){
			Btn_hariF.SendMessage("PreChangeBtnColor");
		}
		Btn_hariF.rectTransform.localPosition = new Vector3(Btn_hariFPos.x,-337f,Btn_hariFPos.z);
	}//goToClock()___
	
	/// <summary>
	/// Parks and re-raises the hari buttons after 0.05 s, re-sending PreChangeBtnColor to
	/// Btn_hariF.
	/// </summary>
	void Clock_Button_Reset (){
		Button_hariF.enabled = false;
		buttonModoshi();
		Invoke("goToClock",0.05f);
	}//Clock_Button_Reset()___
	
	
	/// <summary>
	/// Compares all three stored clockList pairs with fixed target pairs before acting. csr 1
	/// exits: without clock_Seting, or with it and all three matching, EVcamfrag becomes 26, 27 or
	/// 28 by item; with clock_Seting and any mismatch it becomes 25. Scene_Non is then loaded. csr
	/// 2 advances both hari one step and stores the rounded angles.
	/// </summary>
	public void jikanAwase(int csr){
		bool jikanOKA;
		if (GlobalSetScript.clockList[0][0] == 50f && GlobalSetScript.clockList[0][1] == 240f){
			jikanOKA = true;
		}else{
			jikanOKA = false;
		}
		bool jikanOKB;
		if (GlobalSetScript.clockList[1][0] == 75f && GlobalSetScript.clockList[1][1] == 180f){
			jikanOKB = true;
		}else{
			jikanOKB = false;
		}
		bool jikanOKC;
		if (GlobalSetScript.clockList[2][0] == 115f && GlobalSetScript.clockList[2][1] == 300f){
			jikanOKC = true;
		}else{
			jikanOKC = false;
		}
		
		switch(csr){
			case 1 :
				fadePanel.color = new Color(0f,0f,0f,1f);
				buttonModoshi();
				if ( !GlobalSetScript.joutaiList.Contains("clock_Seting")){
					switch (CheckONScript.crickMDList[0]){
						case "db_clock1":
							GlobalSetScript.EVcamfrag = 26;
							break;
						case "db_clock2":
							GlobalSetScript.EVcamfrag = 27;
							break;
						case "db_clock3":
							GlobalSetScript.EVcamfrag = 28;
							break;
					}
				}else if (jikanOKA && jikanOKB && jikanOKC){
					switch (CheckONScript.crickMDList[0]){
						case "db_clock1":
							GlobalSetScript.EVcamfrag = 26;//clock OK
							break;
						case "db_clock2":
							GlobalSetScript.EVcamfrag = 27;
							break;
						case "db_clock3":
							GlobalSetScript.EVcamfrag = 28;
							break;
					}
				}else{
					GlobalSetScript.EVcamfrag = 25;//clock MIX
				}
				SceneManager.LoadScene("Scene_Non");
				break;
			case 2 :
				// Each press turns hari_S by -2.5 and hari_L by -30 degrees, so twelve presses
				// turn hari_L a full circle while hari_S moves 30.
				hari_S.transform.eulerAngles = hari_S.transform.eulerAngles +new Vector3(0f,0f,-2.5f);
				if (hari_S.transform.eulerAngles.z <= -360f){hari_S.transform.eulerAngles =new Vector3(0f,0f,0f);}
				hari_L.transform.eulerAngles = hari_L.transform.eulerAngles +new Vector3(0f,0f,-30f);
				if (hari_L.transform.eulerAngles.z <= -360f){hari_L.transform.eulerAngles =new Vector3(0f,0f,0f);}
				
				//時計針の小数第一位を推定四捨五入
				float hariSKadai = hari_S.transform.eulerAngles.z*-1f + 360f;
				// Unity reports eulerAngles.z between 0 and 360, so this maps it back to the
				// positive count stored in clockList. A z of 357.5 gives 2.5; a z of 0 gives 360,
				// which is folded to 0.
				if (hariSKadai >= 360f){hariSKadai = 0f;}
				// Rounds to one decimal to remove float drift. For example, 2.4999 becomes
				// Round(24.999) = 25, then 25 × 0.1 = 2.5, so the exact == comparisons with the
				// target pairs can succeed.
				float hariSKakeru = Mathf.Round(hariSKadai*10);
				float hariSKereba = Mathf.Round(hariSKakeru);
				float hariSKotae = hariSKereba*0.1f;
				hariSKadai = hariSKotae;
				
				float hariLKadai = hari_L.transform.eulerAngles.z*-1f + 360f;
				if (hariLKadai >= 360f){hariLKadai = 0f;}
				float hariLKakeru = Mathf.Round(hariLKadai*10);
				float hariLKereba = Mathf.Round(hariLKakeru);
				float hariLKotae = hariLKereba*0.1f;
				hariLKadai = hariLKotae;
				
				// Only the pair named in crickMDList[0] is updated; the other two keep their
				// stored values.
				switch (CheckONScript.crickMDList[0]){
					case "db_clock1":
						GlobalSetScript.clockList[0][0] = hariSKadai;
						GlobalSetScript.clockList[0][1] = hariLKadai;
						break;
					case "db_clock2":
						GlobalSetScript.clockList[1][0] = hariSKadai;
						GlobalSetScript.clockList[1][1] = hariLKadai;
						break;
					case "db_clock3":
						GlobalSetScript.clockList[2][0] = hariSKadai;
						GlobalSetScript.clockList[2][1] = hariLKadai;
						break;
				}
				
				if (GlobalSetScript.clockList[0][0] == 50f && GlobalSetScript.clockList[0][1] == 240f){
					jikanOKA = true;
				}else{
					jikanOKA = false;
				}
				if (GlobalSetScript.clockList[1][0] == 75f && GlobalSetScript.clockList[1][1] == 180f){
					jikanOKB = true;
				}else{
					jikanOKB = false;
				}
				if (GlobalSetScript.clockList[2][0] == 115f && GlobalSetScript.clockList[2][1] == 300f){
					jikanOKC = true;
				}else{
					jikanOKC = false;
				}
				
				// If this step makes all three pairs match and clock_Seting is absent, the UI
				// closes at once and Scene_Non loads with EVcamfrag 25. Otherwise the hari buttons
				// are reset for another press.
				if (jikanOKA && jikanOKB && jikanOKC){
					if ( !GlobalSetScript.joutaiList.Contains("clock_Seting")){
						buttonModoshi();
						GlobalSetScript.EVcamfrag = 25;
						SceneManager.LoadScene("Scene_Non");
					}else{
						Clock_Button_Reset();
					}
				}else{
					Clock_Button_Reset();
				}
				break;
		}
	}//jikanAwase()___
	
	
	/// <summary>
	/// Moves db_kamondai to a fixed point and places camTempLegacy at a fixed viewpoint with
	/// EVcamfrag 1000. It plays kamondai_temp and fades in; the sound comes at 0.966 s and
	/// kubomiOpened runs at 3 s.
	/// </summary>
	void kubomiOpen(){
		GameObject db_kamondai = GameObject.Find("db_kamondai");
		db_kamondai.transform.position = new Vector3(12.901f,8.618f,-23.334f);
		GlobalSetScript.EVcamfrag = 1000;
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.transform.position = new Vector3(13.598f,9.502f,-21.489f);
		camTempLegacy.transform.eulerAngles = new Vector3(-3.602f,17.902f,0f);
		
		Animation animationDbKamondai = db_kamondai.GetComponent<Animation>();
		animationDbKamondai.Play("kamondai_temp");//一旦アサインせんと可動にできひんし
		
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("SE_Gatan_Play",0.966f);
		Invoke("kubomiOpened",3f);
	}//kubomiOpen()___
	
	void SE_Gatan_Play(){
		eventSE1Script.playSE_EV("NoLayer","SE_Gatan",0.59f);
	}//SE_Gatan_Play___
	
	/// <summary>
	/// Returns camTempLegacy to the origin at a yaw of 180 and records clock_Seting, the flag
	/// jikanAwase reads to choose its exit value. It then loads Scene_Non with 26, 27 or 28 by
	/// item.
	/// </summary>
	void kubomiOpened(){
		fadePanel.color = new Color(0f,0f,0f,1f);
		camTempLegacy.transform.position = new Vector3(0f,0f,0f);
		camTempLegacy.transform.eulerAngles = new Vector3(0f,180f,0f);
		GlobalSetScript.joutaiList.Add("clock_Seting");
		switch (CheckONScript.crickMDList[0]){
			case "db_clock1":
				GlobalSetScript.EVcamfrag = 26;//clock OK
				break;
			case "db_clock2":
				GlobalSetScript.EVcamfrag = 27;
				break;
			case "db_clock3":
				GlobalSetScript.EVcamfrag = 28;
				break;
		}
		SceneManager.LoadScene("Scene_Non");
	}//kubomiOpened()___
	
	/// <summary>
	/// Reverse of kubomiOpen using the kamondai_tempRe clip. kubomiClosed removes clock_Seting,
	/// sets db_kamondai at a fixed point and loads Scene_Non.
	/// </summary>
	void kubomiClose(){
		GlobalSetScript.EVcamfrag = 1000;
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.transform.position = new Vector3(13.598f,9.502f,-21.489f);
		camTempLegacy.transform.eulerAngles = new Vector3(-3.602f,17.902f,0f);
		GameObject db_kamondai = GameObject.Find("db_kamondai");
		Animation animationDbKamondai = db_kamondai.GetComponent<Animation>();
		animationDbKamondai.Play("kamondai_tempRe");//一旦アサインせんと可動にできひんし
		
		FadeScript.gamenFadeStart("IN", "Black");
		Invoke("SE_Gatan_Play",0.966f);
		Invoke("kubomiClosed",3f);
	}//kubomiClose()___
	
	void kubomiClosed(){
		fadePanel.color = new Color(0f,0f,0f,1f);//basyouNuke
		camTempLegacy.transform.position = new Vector3(0f,0f,0f);
		camTempLegacy.transform.eulerAngles = new Vector3(0f,180f,0f);
		GameObject db_kamondai = GameObject.Find("db_kamondai");
		db_kamondai.transform.position = new Vector3(12.901f,8.618f,-23.33f);
		GlobalSetScript.joutaiList.Remove("clock_Seting");
		switch (CheckONScript.crickMDList[0]){
			case "db_clock1":
				GlobalSetScript.EVcamfrag = 26;//clock OK
				break;
			case "db_clock2":
				GlobalSetScript.EVcamfrag = 27;
				break;
			case "db_clock3":
				GlobalSetScript.EVcamfrag = 28;
				break;
		}
		SceneManager.LoadScene("Scene_Non");
	}//kubomiClosed()___
	
	
	/// <summary>
	/// Sends the PC back from a spot it may not cross while carrying. It returns at once when
	/// EVcamfrag is 1 or more, so it cannot start while another event runs. OorU 1 to 4 chooses the
	/// return position, facing and line; any other value only freezes the PC until pending lines
	/// clear.
	/// </summary>
	public void toKatsugiStop( int OorU ){
		if (GlobalSetScript.EVcamfrag >= 1){return;}
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		controller = PC.GetComponent<CharacterController>();
		
		GlobalSetScript.EVcamfrag = 1;
		// The CharacterController is disabled before the direct position writes below and
		// re-enabled by katsugiStopCor once the lines are gone.
		controller.enabled = false;
		fadePanel.color = new Color(0f,0f,0f,1f);
		// With hashigo_Katsugi, PC's nowKey and hsgSkin's hsg_Now are both set to 10; otherwise
		// nowKey is set to 0.
		if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
			animator.SetInteger("nowKey",10);
			GameObject hsgSkin = GameObject.Find("hsgSkin");
			Animator animatorHsgSkin = hsgSkin.GetComponent<Animator>();
			animatorHsgSkin.SetInteger("hsg_Now",10);
		}else{
			animator.SetInteger("nowKey",0);
		}
		
		switch (OorU){
			case 1:
				PC.transform.position = new Vector3(4.472f, 1.221f, -16.784f);
				PC.transform.eulerAngles = new Vector3(0f,180f,0f);
				message.SendMessage ("mssr","ハシゴを抱えたままここを通るのは難しいようだ…/I can't get through here while holding a ladder./拿著梯子要穿越這裡有點困難…。/拿着梯子要穿越这里有点困难…。");
				break;
			case 2:
				PC.transform.position = new Vector3(17.904f, 3.172f, -15.274f);
				PC.transform.eulerAngles = new Vector3(0f,0f,0f);
				message.SendMessage ("mssr","ハシゴを抱えたままここを通るのは難しいようだ…/I can't get through here while holding a ladder./拿著梯子要穿越這裡有點困難…。/拿着梯子要穿越这里有点困难…。");
				break;
			case 3:
				PC.transform.position = new Vector3(16.32f, 4.45f, -23.78f);
				PC.transform.eulerAngles = new Vector3(0f,180f,0f);
				message.SendMessage ("mssr","梯子を抱えたまま階段を降りるのは難しそうだ…/I need to put down the ladder first./拿著梯子要下樓有點困難…。/拿着梯子要下楼有点困难…。");
				break;
			case 4:
				PC.transform.position = new Vector3(16.21f, 4.447f, -5.65f);
				PC.transform.eulerAngles = new Vector3(0f,180f,0f);
				message.SendMessage ("mssr","梯子を抱えたまま階段を登るのは難しそうだ…/I need to put down the ladder first./拿著梯子要上樓有點困難…。/拿着梯子要上楼有点困难…。");
				break;
		}
		StartCoroutine("katsugiStopCor",OorU);
	}//toKatsugiStop___
	
	/// <summary>
	/// Re-enables the controller field that toKatsugiStop set, once MessageScript.scenarios is
	/// empty, then resets EVcamfrag and fades in.
	/// </summary>
	IEnumerator katsugiStopCor( int OorU){
		while (MessageScript.scenarios.Count >= 1){
			yield return null;
		}
		
		controller.enabled = true;
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//katsugiStopCor()___
	
	
	/// <summary>
	/// csr 1 refuses when 2Fb_Opened is present; otherwise it fades out and sends kusabi_Open to
	/// camTempLegacy after 1 s. csr 2 sends ReStartPlay to Event_SE2 when 2Fb_Counting is present.
	/// </summary>
	public void pompLever_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (GlobalSetScript.joutaiList.Contains("2Fb_Opened")){
					message.SendMessage ("mssr","今その必要はなさそうだ/That's not necessary right now./現在不需要這麼做。/现在不需要这麽做。");
				}else{
					FadeScript.gamenFadeStart("OUT", "Black");
					Invoke("kusabi_Open_yobu",1f);
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				if (GlobalSetScript.joutaiList.Contains("2Fb_Counting")){
					Event_SE2.SendMessage("ReStartPlay");
				}
				break;
		}
	}//pompLever_move___
	
	void kusabi_Open_yobu (){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("kusabi_Open");
	}//kusabi_Open_yobu()___
	
	
	
	/// <summary>
	/// The direction is chosen from hashigo_Up at the time of the call: hashigoOto runs at 0.8 s,
	/// then at 5.5 s hashigoDown if already up, or hashigoUp otherwise.
	/// </summary>
	public void hashigo_UpDown (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("hashigoOto",0.8f);
				if (GlobalSetScript.joutaiList.Contains("hashigo_Up")){
					Invoke("hashigoDown",5.5f);
				}else{
					Invoke("hashigoUp",5.5f);
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//hashigo_UpDown___
	
	void hashigoOto(){//SEの再生間中の間にフェードアウトさせるんでここで暗転
		fadePanel.color = new Color(0f,0f,0f,1f);
		eventSE1Script.playSE_EV("OFF","SE_hashigo",0.8f);
	}//hashigoOto()___
	
	/// <summary>
	/// Leaves the CharacterController disabled while hashigo_Up is set, with nowKey 60 and the
	/// kamen_ON renderer layout; hashigoDown turns the controller back on.
	/// </summary>
	void hashigoUp(){//掛け声用に分けて残しとくぅ
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		controller = PC.GetComponent<CharacterController>();
		controller.enabled = false;
		PC.transform.position = new Vector3(8.466f, 4.444f, -8.767f);
		PC.transform.eulerAngles = new Vector3(0f,0f,0f);
		animator.SetInteger("nowKey",60);
		for ( int i=0; i<=5; i++){
			GameObject childen = PC.gameObject.transform.GetChild(i).gameObject;
			childen.GetComponent<Renderer>().enabled = true;
		}
		GameObject children6 = PC.gameObject.transform.GetChild(6).gameObject;
		children6.GetComponent<Renderer>().enabled = false;
		
		GlobalSetScript.joutaiList.Add("hashigo_Up");
		
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//hashigoUp()___()
	
	/// <summary>
	/// Public, so it can be called from outside as well. It removes hashigo_Up whether or not it
	/// was present and restores nowKey 0.
	/// </summary>
	public void hashigoDown(){
		PC = GameObject.Find("PC");
		animator = PC.GetComponent<Animator>();
		controller = PC.GetComponent<CharacterController>();
		GlobalSetScript.joutaiList.Remove("hashigo_Up");	
		PC.transform.position = new Vector3(8.467f, 4.45f, -8.367f);
		PC.transform.eulerAngles = new Vector3(0f,-90f,0f);//反対向いてなんねん
		controller.enabled = true;
		animator.SetInteger("nowKey",0);
		
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//hashigoDown()___()
	
	
	
	/// <summary>
	/// csr 1 fades out and sends kassha_Rolling to camTempLegacy after 1 s; csr 2 backs out.
	/// </summary>
	public void rope_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("kassha_Rolling_yobu",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//rope_move___
	
	void kassha_Rolling_yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("kassha_Rolling");
	}//kassha_Rolling_yobu()___
	
	
	
	/// <summary>
	/// Replaces kinkoNumber with an empty list before csr is checked, so any value empties it. csr
	/// 1 drops pending lines, asks for the first digit and raises the digit buttons with Btn_0
	/// highlighted. csr 2 closes the panel.
	/// </summary>
	public void dial_sousa (int csr){
		GlobalSetScript.kinkoNumber = new List<int>(){};
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1; MessageScript.scenarios.Clear(); buttonModoshi();//古メッセを消して
				message.SendMessage ("mssr","一つ目の番号は？/What is the 1st number?/第一個號碼是？/第一个号码是？");
				StartCoroutine("suujiButtonDasu", 0);
				break;
			case 2 :
				CheckONScript.panelKesu();
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//dial_sousa___
	
	/// <summary>
	/// After 0.05 s, sends PreChangeBtnColor to the button numbered suuji, but only if the digits
	/// are parked, then raises all ten to -337. numberCheck1 to 3 pass the digit just entered, so
	/// the highlight starts on that digit; a suuji outside 0 to 9 highlights nothing.
	/// </summary>
	IEnumerator suujiButtonDasu (int suuji){
		yield return new WaitForSeconds (0.05f);
			if ( Btn_0.rectTransform.localPosition.y < -360f){
					switch(suuji){
						case 0:
							Btn_0.SendMessage("PreChangeBtnColor");
							break;
						case 1:
							Btn_1.SendMessage("PreChangeBtnColor");
							break;
						case 2:
							Btn_2.SendMessage("PreChangeBtnColor");
							break;
						case 3:
							Btn_3.SendMessage("PreChangeBtnColor");
							break;
						case 4:
							Btn_4.SendMessage("PreChangeBtnColor");
							break;
						case 5:
							Btn_5.SendMessage("PreChangeBtnColor");
							break;
						case 6:
							Btn_6.SendMessage("PreChangeBtnColor");
							break;
						case 7:
							Btn_7.SendMessage("PreChangeBtnColor");
							break;
						case 8:
							Btn_8.SendMessage("PreChangeBtnColor");
							break;
						case 9:
							Btn_9.SendMessage("PreChangeBtnColor");
							break;
					}
		}//if_bi____
		Vector3 Btn_0Pos = Btn_0.rectTransform.localPosition;
		Btn_0.rectTransform.localPosition = new Vector3(Btn_0Pos.x,-337f,Btn_0Pos.z);
		Vector3 Btn_1Pos = Btn_1.rectTransform.localPosition;
		Btn_1.rectTransform.localPosition = new Vector3(Btn_1Pos.x,-337f,Btn_1Pos.z);
		Vector3 Btn_2Pos = Btn_2.rectTransform.localPosition;
		Btn_2.rectTransform.localPosition = new Vector3(Btn_2Pos.x,-337f,Btn_2Pos.z);
		Vector3 Btn_3Pos = Btn_3.rectTransform.localPosition;
		Btn_3.rectTransform.localPosition = new Vector3(Btn_3Pos.x,-337f,Btn_3Pos.z);
		Vector3 Btn_4Pos = Btn_4.rectTransform.localPosition;
		Btn_4.rectTransform.localPosition = new Vector3(Btn_4Pos.x,-337f,Btn_4Pos.z);
		Vector3 Btn_5Pos = Btn_5.rectTransform.localPosition;
		Btn_5.rectTransform.localPosition = new Vector3(Btn_5Pos.x,-337f,Btn_5Pos.z);
		Vector3 Btn_6Pos = Btn_6.rectTransform.localPosition;
		Btn_6.rectTransform.localPosition = new Vector3(Btn_6Pos.x,-337f,Btn_6Pos.z);
		Vector3 Btn_7Pos = Btn_7.rectTransform.localPosition;
		Btn_7.rectTransform.localPosition = new Vector3(Btn_7Pos.x,-337f,Btn_7Pos.z);
		Vector3 Btn_8Pos = Btn_8.rectTransform.localPosition;
		Btn_8.rectTransform.localPosition = new Vector3(Btn_8Pos.x,-337f,Btn_8Pos.z);
		Vector3 Btn_9Pos = Btn_9.rectTransform.localPosition;
		Btn_9.rectTransform.localPosition = new Vector3(Btn_9Pos.x,-337f,Btn_9Pos.z);
	}//suujiButtonDasu()___
	
	/// <summary>
	/// Routes a pressed digit by how many are already stored: with 0 stored it goes to
	/// numberCheck1, with 3 stored to numberCheck4. With 4 or more nothing happens, though
	/// numberCheck4 always leaves the list empty.
	/// </summary>
	public void suujiButtonOshita (int suuji){
		switch(GlobalSetScript.kinkoNumber.Count){
			case 0:numberCheck1(suuji);break;
			case 1:numberCheck2(suuji);break;
			case 2:numberCheck3(suuji);break;
			case 3:numberCheck4(suuji);break;
		}
	}//suujiButtonOshita___
	
	/// <summary>
	/// Disables all ten digit Buttons; the buttonModoshi call that follows parks them and enables
	/// them again.
	/// </summary>
	public void suuji_Button_Reset (){
		Button_0.enabled = false; Button_1.enabled = false; Button_2.enabled = false; Button_3.enabled = false; Button_4.enabled = false;
		Button_5.enabled = false; Button_6.enabled = false; Button_7.enabled = false; Button_8.enabled = false; Button_9.enabled = false;
		buttonModoshi();
	}//suuji_Button_Reset()___
	
	public void numberCheck1 (int suuji){
		GlobalSetScript.kinkoNumber.Add(suuji);
		MessageScript.scenarios.Clear(); suuji_Button_Reset();
		message.SendMessage ("mssr","二つ目の番号は？/What is the 2nd number?/第二個號碼是？/第二个号码是？");
		StartCoroutine("suujiButtonDasu", suuji);
	}//numberCheck1()___
	
	public void numberCheck2 (int suuji){
		GlobalSetScript.kinkoNumber.Add(suuji);
		MessageScript.scenarios.Clear(); suuji_Button_Reset();
		message.SendMessage ("mssr","三つ目の番号は？/What is the 3rd number?/第三個號碼是？/第三个号码是？");
		StartCoroutine("suujiButtonDasu", suuji);
	}//numberCheck2()___
	
	public void numberCheck3 (int suuji){
		GlobalSetScript.kinkoNumber.Add(suuji);
		MessageScript.scenarios.Clear(); suuji_Button_Reset();
		message.SendMessage ("mssr","四つ目の番号は？/What is the 4th number?/第四個號碼是？/第四个号码是？");
		StartCoroutine("suujiButtonDasu", suuji);
	}//numberCheck3()___
	
	/// <summary>
	/// Compares the four digits, in entry order, with a fixed sequence. A match plays SE_kinko and
	/// starts kinkoHiraita. A miss queues two lines and does not raise the buttons again. In both
	/// cases kinkoNumber is replaced by an empty list.
	/// </summary>
	public void numberCheck4 (int suuji){
		GlobalSetScript.kinkoNumber.Add(suuji);
		MessageScript.scenarios.Clear(); suuji_Button_Reset();
		if (GlobalSetScript.kinkoNumber[0] == 9 && GlobalSetScript.kinkoNumber[1] == 2 && GlobalSetScript.kinkoNumber[2] == 5 && GlobalSetScript.kinkoNumber[3] == 4){
			eventSE1Script.playSE_EV("OFF","SE_kinko",0.59f);
			StartCoroutine("kinkoHiraita");
		}else{
			message.SendMessage ("mssr","金庫の扉は開かない…/The safe door won't budge./金庫的門打不開…。/金库的门打不开…。");
			message.SendMessage ("mssr","入力した番号が間違っているようだ/Looks like the number I entered is wrong./看來輸入的號碼錯了。/看来输入的号码错了。");
		}
		GlobalSetScript.kinkoNumber = new List<int>(){};
	}//numberCheck4()___
	
	
	/// <summary>
	/// Waits 2 s for the sound and announces the opening. It adds kinko_Opened only if it is
	/// missing, waits for lines, closes the panel and offers the contents.
	/// </summary>
	IEnumerator kinkoHiraita(){
		yield return new WaitForSeconds (2f);
		message.SendMessage ("mssr","金庫の扉が開いた/The safe door opened./金庫的門開了。/金库的门开了。");
		
		if ( !GlobalSetScript.joutaiList.Contains("kinko_Opened")){
			GlobalSetScript.joutaiList.Add("kinko_Opened");
		}
		
		while (MessageScript.scenarios.Count >= 1){
			yield return null;
		}
		CheckONScript.panelKesu();
		kamonYesNo();
	}//kinkoHiraita()___
	
	IEnumerator kamonYesNoCor(){
		while (MessageScript.scenarios.Count >= 1){
			yield return null;
		}
		kamonYesNo();
	}// kamonYesNoCor()___
	
	/// <summary>
	/// Shows icon_kamonita through CheckON.itemhyoujijiOther between the description and the take
	/// prompt.
	/// </summary>
	void kamonYesNo(){
		message.SendMessage ("mssr","中には、奇妙な形の漆器が入っている/There's an odd piece of lacquerware inside./金庫裡有個奇怪的漆器。/金库里有个奇怪的漆器。");
		CheckONScript.itemhyoujijiOther("icon_kamonita");
		message.SendMessage ("mssr","取りますか？/Take it?/要拾取嗎？/要拾取吗？");
	}//kamonYesNo()___
	
	
	/// <summary>
	/// Accepts when itemUDList holds 7 entries or fewer, so at most 8 after this pickup: with 7 the
	/// item is added, with 8 the full line appears. Declining, or a full list once its line clears,
	/// goes on to syuki2open, so the book is shown either way.
	/// </summary>
	public void kinkoNakami (int csr){
		switch(csr){
			case 1 :
				message.SendMessage ("mssr",""); buttonModoshi();
				if (GlobalSetScript.itemUDList.Count <= 7){
					animator.SetTrigger("goGetD");
					StartCoroutine("kinkoNakamiCor");
				}else{
					message.SendMessage ("mssr","荷物がいっぱいで、これ以上は持てない/I can't carry any more./身上沒有多餘空間，無法取得。/身上没有多余空间，无法取得。");
					StartCoroutine("kinkoNimotsuOverCor");
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); syuki2open();
				break;
		}
	}//kinkoNakami___
	
	IEnumerator kinkoNimotsuOverCor(){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		CheckONScript.iconKesu();
		syuki2open();
	}//kinkoNimotsuOverCor()___
	
	IEnumerator kinkoNakamiCor (){
		yield return new WaitForSeconds (1f);
		//きれいに解釈しようぜ
		message.SendMessage ("mssr","｢蒔絵の漆器｣を入手した/Obtained lacquerware./取得「蒔繪漆器」。/取得「莳绘漆器」。");
		// The new item is appended to itemUDList before CheckONScript.inWindow runs.
		List<string> thisList = new List<string>(){"item","kamonita","icon_kamonita","22","D","nashi","nashi","蒔絵の漆器/lacquerware/蒔繪漆器/莳绘漆器","kamon_set"};
		GlobalSetScript.itemUDList.Add(thisList);
		CheckONScript.inWindow();
		
		GameObject db_kinko = GameObject.Find("db_kinko");
		// Once db_kinko is inactive, later GameObject.Find("db_kinko") calls return null.
		db_kinko.SetActive(false);
		
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		syuki2open();
	}//kinkoNakamiCor()__
	
	/// <summary>
	/// Shows the kinko panel, queues the book line and hands over to syuki2openCor.
	/// </summary>
	void syuki2open(){
		CheckONScript.kinkoPanelhyouji();
		message.SendMessage ("mssr","金庫の中には、一冊の古い書物も入っていた/There was an old diary in the safe, too./金庫裡還有一本陳舊的書籍。/金库里还有一本陈旧的书籍。");
		StartCoroutine("syuki2openCor");
	}//syuki2open()___
	
	/// <summary>
	/// Closes the panel and reuses hon_Open_Cor, so this book goes through the same page flow as
	/// book_open. hon_Open's kinko and db_kinko cases apply while crickMDList[0] holds one of those
	/// names.
	/// </summary>
	IEnumerator syuki2openCor(){
		while (MessageScript.scenarios.Count >= 1){//message残ってたら
			yield return null;
		}
		CheckONScript.panelKesu();
		
		StartCoroutine("hon_Open_Cor");
	}//syuki2openCor()___


	
	/// <summary>
	/// jt1 and jt2 are looked up for every csr, and their child 1 is tested. An active child whose
	/// parent stands exactly at the fixed point queues a blocking line. The action runs only when
	/// both children are inactive and jocyu_Katsugi is absent; RTEV_sabutaAgeru1 is then sent to
	/// camTempLegacy after 1 s.
	/// </summary>
	public void sabuta_ageru (int csr){
		GameObject jt1 = GameObject.Find("jt1");
		GameObject jatai1 = jt1.transform.GetChild(1).gameObject;
		GameObject jt2 = GameObject.Find("jt2");
		GameObject jatai2 = jt2.transform.GetChild(1).gameObject;
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				// Unity's Vector3 == compares within a very small tolerance, so jt1 must sit at
				// that point, not merely near it.
				if ( jatai1.activeSelf && jt1.transform.position == new Vector3(41.56f, -19.021f, 15.824f)){
					message.SendMessage ("mssr","蛇帯が邪魔だ/A yoki known as a jatai stands in the way./被蛇帶擋住了。/被蛇带挡住了。");
				}
				if ( jatai2.activeSelf && jt2.transform.position == new Vector3(41.56f, -19.021f, 15.824f)){
					message.SendMessage ("mssr","蛇帯が邪魔だ/A yoki known as a jatai stands in the way./被蛇帶擋住了。/被蛇带挡住了。");
				}
				
				if (!jatai1.activeSelf && !jatai2.activeSelf){
					if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
						FadeScript.gamenFadeStart("OUT", "Black");
						Invoke("sabutaAgeru_Go",1f);
					}else{
						message.SendMessage ("mssr","今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");
					}
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//sabuta_ageru___
	
	void sabutaAgeru_Go (){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_sabutaAgeru1");
	}//sabutaAgeru_Go___()
	
	
	/// <summary>
	/// Timeline after csr 1: at 1 s sabuta_orosued plays the sound; at 1.5 s sabuta_Opened is
	/// removed and suisya's sound fades; at 3 s Scene_Non loads with EVcamfrag 84.
	/// </summary>
	public void sabuta_orosu (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
					FadeScript.gamenFadeStart("OUT", "Black");
					Invoke("sabuta_orosued",1f);
				}else{
					message.SendMessage ("mssr","今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
			}
	}//sabuta_orosu
	
	void sabuta_orosued(){
		eventSE1Script.playSE_EV("OFF","SE_sabutaRev",0.59f);
		Invoke("sabuta_orosued2",0.5f);
		Invoke("sabuta_orosu_After",2f);
	}//sabuta_orosued()___
	void sabuta_orosued2(){
		GlobalSetScript.joutaiList.Remove("sabuta_Opened");
		GameObject suisya = GameObject.Find("Scene_Dou/suisya");
		suisyaSound suisyaSoundScript = suisya.GetComponent<suisyaSound>();
		suisyaSoundScript.suisyaOtoFade();
	}//sabuta_orosued2()___
	void sabuta_orosu_After(){
		GlobalSetScript.EVcamfrag = 84;
		SceneManager.LoadScene("Scene_Non");
	}//sabuta_orosu_After()___
	
	
	/// <summary>
	/// Refuses while sabuta_Opened is present. Otherwise it plays a grab trigger, with mn's
	/// matching trigger when jocyu_Katsugi is present, and fades out. The lever sound plays at 1 s
	/// and haguruma_zureru is sent to camTempLegacy at 2 s.
	/// </summary>
	public void leverDou_move (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if (GlobalSetScript.joutaiList.Contains("sabuta_Opened")){
					message.SendMessage ("mssr","レバーは動かない…/The lever won't move.../拉不動拉桿…。/拉不动拉杆…。");
				}else{
					if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
						animator.SetTrigger("goGetM");
					}else{
						animator.SetTrigger("goKatsugi_get_M");
						Animator animatorMN = GameObject.Find("mn").GetComponent<Animator>();
						animatorMN.SetTrigger("go_mn_ktg_get_M");
					}
					FadeScript.gamenFadeStart("OUT", "Black");
					Invoke("SE_lever_Play",1f);
					Invoke("haguruma_zureru_Yobu",2f);	
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//leverDou_move___()
		
	void haguruma_zureru_Yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("haguruma_zureru");
	}//haguruma_zureru_Yobu()___()
	
	
	
	/// <summary>
	/// Stores thisModel for rift_norikomued. csr 1 sets the panel black at once instead of fading.
	/// </summary>
	public void rift_norikomu (int csr,string thisModel){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				fadePanel.color = new Color(0f,0f,0f,1f);
				thisGondora = thisModel;
				Invoke("rift_norikomued",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//rift_norikomu___()
	
	/// <summary>
	/// Moves both floor objects to local z 0.04 and parents the PC to the floor of the chosen
	/// gondora, 0.02 above it, so the PC rides along. An unmatched thisGondora leaves the PC where
	/// it is while the rest still runs: rift_oriba's collider is enabled, Rift_ON is added, both
	/// gondora objects are notified and FollowCam smoothing drops to 1.
	/// </summary>
	void rift_norikomued(){
		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove>();
		
		GameObject yukaSRT1 = GameObject.Find("Scene_Dou/Rift_temp1/gondora1/Dou_yuka20");
		Vector3 bk_yukaSRT1Pos = yukaSRT1.transform.localPosition;
		bk_yukaSRT1Pos.z = 0.04f;
		yukaSRT1.transform.localPosition = bk_yukaSRT1Pos;
		GameObject yukaSRT2 = GameObject.Find("Scene_Dou/Rift_temp2/gondora2/Dou_yuka21");
		Vector3 bk_yukaSRT2Pos = yukaSRT2.transform.localPosition;
		bk_yukaSRT2Pos.z = 0.04f;
		yukaSRT2.transform.localPosition = bk_yukaSRT2Pos;
		
		switch(thisGondora){
			case "gondora1":
				PC.transform.position = yukaSRT1.transform.position + new Vector3(0f,0.02f,0f);PC.transform.eulerAngles = yukaSRT1.transform.eulerAngles;
				PC.transform.parent =  yukaSRT1.transform;
				break;
			case "gondora2":
				PC.transform.position = yukaSRT2.transform.position + new Vector3(0f,0.02f,0f);PC.transform.eulerAngles = yukaSRT2.transform.eulerAngles;
				PC.transform.parent =  yukaSRT2.transform;
				break;
		}
		GameObject rift_oriba = GameObject.Find("rift_oriba");
		MeshCollider rift_oribaCol = rift_oriba.GetComponent<MeshCollider>();
		rift_oribaCol.enabled	 = true;
		
		GlobalSetScript.joutaiList.Add("Rift_ON");
		
		GameObject gondora1 = GameObject.Find("Scene_Dou/Rift_temp1/gondora1");
		gondora1.SendMessage("gondoraPropatyChange");
		GameObject gondora2 = GameObject.Find("Scene_Dou/Rift_temp2/gondora2");
		gondora2.SendMessage("gondoraPropatyChange");
		
		GameObject Cam_oya = GameObject.Find("Cam_oya");
		FollowCam FollowCamScript = Cam_oya.GetComponent<FollowCam>();
		FollowCamScript.smoothing = 1;
		
		eventSE2Script.playSE_EV("ON","SE_Rift",0.47f);

		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}//rift_norikomued___()
	
	
	/// <summary>
	/// csr 1 fades the ride sound and runs rift_orimasued after 1 s; csr 2 backs out and resumes
	/// Event_SE2 with ReStartPlay.
	/// </summary>
	public void rift_orimasu (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi(); 
				fadePanel.color = new Color(0f,0f,0f,1f);
				eventSE2Script.SendMessage("EventSEfadeOUT",0.01f);
				Invoke("rift_orimasued",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				Event_SE2.SendMessage("ReStartPlay");
				break;
		}
	}//rift_orimasu___()
		
	/// <summary>
	/// Mirror of rift_norikomued. It removes Rift_ON, disables rift_oriba's collider, unparents and
	/// places the PC, returns both floors to local z 11.662 and sends the Rev message to both
	/// gondora objects. FollowCam smoothing goes back to 4, or to 2 when soutaiIDOU is present.
	/// </summary>
	void rift_orimasued(){
		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove>();
		
		GlobalSetScript.joutaiList.Remove("Rift_ON");
		GameObject rift_oriba = GameObject.Find("rift_oriba");
		MeshCollider rift_oribaCol = rift_oriba.GetComponent<MeshCollider>();
		rift_oribaCol.enabled	 = false;
		PC.transform.parent = null;
		PC.transform.position = new Vector3(40f,-11.64f,4.82f);
		PC.transform.eulerAngles = new Vector3(0f,0f,0f);

		GameObject yukaSRT1 = GameObject.Find("Scene_Dou/Rift_temp1/gondora1/Dou_yuka20");
		Vector3 bk_yukaSRT1Pos = yukaSRT1.transform.localPosition;
		bk_yukaSRT1Pos.z = 11.662f;
		yukaSRT1.transform.localPosition = bk_yukaSRT1Pos;
		GameObject yukaSRT2 = GameObject.Find("Scene_Dou/Rift_temp2/gondora2/Dou_yuka21");
		Vector3 bk_yukaSRT2Pos = yukaSRT2.transform.localPosition;
		bk_yukaSRT2Pos.z = 11.662f;
		yukaSRT2.transform.localPosition = bk_yukaSRT2Pos;

		GameObject gondora1 = GameObject.Find("Scene_Dou/Rift_temp1/gondora1");
		gondora1.SendMessage("gondoraPropatyChangeRev");
		GameObject gondora2 = GameObject.Find("Scene_Dou/Rift_temp2/gondora2");
		gondora2.SendMessage("gondoraPropatyChangeRev");
		
		GameObject Cam_oya = GameObject.Find("Cam_oya");
		FollowCam FollowCamScript = Cam_oya.GetComponent<FollowCam>();
		if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			FollowCamScript.smoothing = 4;
		}else{
			FollowCamScript.smoothing = 2;
		}
		
		eventSE2Script.EventSEstop();
		// Sets the volume back to 1 after the EventSEfadeOUT request from rift_orimasu, before
		// EVcamfrag 87 and the scene load.
		Event_SE2.GetComponent<AudioSource>().volume = 1f;
		
		GlobalSetScript.EVcamfrag = 87;
		SceneManager.LoadScene("Scene_Non");
	}//rift_orimasued___()
	
	
	/// <summary>
	/// Same checks as sabuta_ageru but against a different fixed point. When both jatai children
	/// are inactive and jocyu_Katsugi is absent, nawaOrosued is sent to camTempLegacy after 1 s.
	/// </summary>
	public void nawaOrosu (int csr){
		GameObject jt1 = GameObject.Find("jt1");
		GameObject jatai1 = jt1.transform.GetChild(1).gameObject;
		GameObject jt2 = GameObject.Find("jt2");
		GameObject jatai2 = jt2.transform.GetChild(1).gameObject;
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				if ( jatai1.activeSelf && jt1.transform.position == new Vector3(29.73f, -11.28f, 12.31f)){
					message.SendMessage ("mssr","蛇帯が邪魔だ/A yoki known as a jatai stands in the way./被蛇帶擋住了。/被蛇带挡住了。");
				}
				if ( jatai2.activeSelf && jt2.transform.position == new Vector3(29.73f, -11.28f, 12.31f)){
					message.SendMessage ("mssr","蛇帯が邪魔だ/A yoki known as a jatai stands in the way./被蛇帶擋住了。/被蛇带挡住了。");
				}
				
				if (!jatai1.activeSelf && !jatai2.activeSelf){
					if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
						FadeScript.gamenFadeStart("OUT", "Black");
						Invoke("nawaOrosued_yobu",1f);
					}else{
						message.SendMessage ("mssr","今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");
					}
				}
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//nawaOrosu_()___
	public void nawaOrosued_yobu (){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("nawaOrosued");
	}//nawaOrosued_yobu()___()
	
	
	
	/// <summary>
	/// csr 1 fades out and runs nawabashigoUsed after 1 s; csr 2 backs out.
	/// </summary>
	public void nawabashigoUse (int csr){
		switch(csr){
			case 1 :
				GlobalSetScript.EVcamfrag = 1;
				message.SendMessage ("mssr",""); buttonModoshi();
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("nawabashigoUsed",1f);
				break;
			case 2 :
				message.SendMessage ("mssr",""); buttonModoshi(); GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//nawabashigoUse___()
	/// <summary>
	/// SendMessage on this component calls nawabashigo_idou on every component of this GameObject
	/// that defines it; with the default options Unity logs an error if none does.
	/// </summary>
	void nawabashigoUsed (){
		SendMessage("nawabashigo_idou");
	}//nawabashigoUsed()___()
	
	
	/// <summary>
	/// Finds camTempLegacy on each call and forwards RTEV_inBedRoom to it.
	/// </summary>
	public void inBedRoom_yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_inBedRoom");
	}//inBedRoom_yobu()___
	
	/// <summary>
	/// Started from man_React in Scene_Dou. It waits for lines, fades out and after 1 s sends
	/// RTEV_saneLook to camTempLegacy.
	/// </summary>
	IEnumerator goSaneLook_Cor (){
		camTempLegacy = GameObject.Find("camTempLegacy");
		while (MessageScript.scenarios.Count >= 1){
			yield return null;
		}
		FadeScript.gamenFadeStart("OUT", "Black");
		yield return new WaitForSeconds (1f);
		camTempLegacy.SendMessage("RTEV_saneLook");
	}//goSaneLook_Cor()___
	
	
	/// <summary>
	/// Finds camTempLegacy on each call and forwards RTEV_saneKikanA to it.
	/// </summary>
	public void saneKikanA_yobu(){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_saneKikanA");
	}//saneKikanA_yobu___
	
	
	/// <summary>
	/// Finds camTempLegacy on each call and forwards RTEV_saneKikanB to it.
	/// </summary>
	public void saneKikanB_yobu (){
		camTempLegacy = GameObject.Find("camTempLegacy");
		camTempLegacy.SendMessage("RTEV_saneKikanB");
	}//saneKikanB_yobu___
	
	
	
}//class___
