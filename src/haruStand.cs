/*
 * Plays a scripted cutscene once the shared state list holds "Clear_Boss0" but neither
 * "Clear_Boss3" nor "Skiper_forTaiken". Start caches scene objects by name. haruStand_yobu then
 * spawns yg and, one frame later, RTEV_haruStand_A hides the player mesh, spawns a cutscene copy
 * (PCRT), loads animation clips from Resources and starts chains of Invoke timers for footsteps
 * and dialogue lines. Nothing in this class calls the public steps (kaiwa_si1, B2, B3, B4, End),
 * so the sequence depends on outside callers to advance. Every timed step returns once
 * RTskipFrag_haruStand is true, and Update only acts while NowPlayRT is 3. End tears everything
 * down and leaves the player, yg and camera at fixed resting spots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using Rewired;
using System.Collections.Generic; 

public class haruStand : MonoBehaviour
{
	GameObject Global_Null;
	GlobalSet GlobalSetScript;

	Image fadePanel;
	Fade FadeScript;

	GameObject message;
	Message MessageScript;
	GameObject skipUI;
	/// <summary>
	/// Scratch copy of skipUI's position. Transform.position is a struct, so it must be copied,
	/// changed and assigned back.
	/// </summary>
	Vector3 skipUIpos;

	keSetUp keSetUpScript;

	GameObject PC;
	PCmotion PCmotionScript;
	Animator animator;

	GameObject camOya;
	GameObject target;
	GameObject camTempLegacy;
	Camera EVcam01;

	GameObject BGM_Introer;
	BGMplay BGMplayScript;

	GameObject BGM_Looper;
	BGMloop BGMloopScript;

	GameObject ME_Looper;
	MEloop MEloopScript;

	GameObject Event_SE1;
    eventSE eventSE1Script;

    GameObject Event_SE2;
    eventSE eventSE2Script;

    /// <summary>
    /// Cutscene copy of the player. Children 0–6 must carry Renderers, and child 7 becomes the
    /// "woman" object whose transform Update copies onto PC.
    /// </summary>
    public GameObject PCprfb;
    GameObject PCRT;
    GameObject woman;
    Animation animPCRT;
    AnimationClip pcClipA;
    AnimationClip pcClipB;

    Animation animCam;
    AnimationClip camClipA;
    AnimationClip camClipB1;
    AnimationClip camClipB2;
    AnimationClip camClipB3;
    AnimationClip camClipB4;

    public GameObject ygprfb;
    GameObject yg;
    Animator animatorYG;
    AudioSource AudioYG;

    GameObject ke;
    Animator animatorKE;

    public AudioClip RT_ishiRun;
    public AudioClip RT_ishiWalk;

    public GameObject kaiwaCamOyaprfb;
    GameObject kaiwaCamOya;

    /// <summary>
    /// False from RTEV_haruStand_A until End sets it true. Each Invoke target and each public step
    /// checks it first, so calls that arrive after End do nothing.
    /// </summary>
    bool RTskipFrag_haruStand;
    /// <summary>
    /// True from RTEV_haruStand_kaiwa_si1 until kaiwaOFF_haruStand or End. While it is set, Update
    /// rotates the dialogue camera rig, swaps which body is visible and drives the speakers'
    /// animator values.
    /// </summary>
    bool kaiwaFrag_haruStand;


    // Use this for initialization
	void Start()
	{
        // Each lookup needs the named object to exist in the scene; otherwise GameObject.Find
        // returns null and the GetComponent call after it throws.
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();

		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");

        GameObject Mori_World = GameObject.Find("Mori_World");
		keSetUpScript = Mori_World.GetComponent<keSetUp>();

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();

        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();

        BGM_Looper = GameObject.Find("BGM_Looper");
        BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
		
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();

        Event_SE2 = GameObject.Find("Event_SE2");
        eventSE2Script = Event_SE2.GetComponent<eventSE>();

        // Runs last because it uses the references cached above.
        haruStand_yobu();
    }
	
	
	void haruStand_yobu(){

        // The checks run in order: either of the first two flags stops everything, and only
        // "Clear_Boss0" starts the cutscene. A list holding none of them also does nothing.
        if(GlobalSetScript.joutaiList.Contains("Skiper_forTaiken")){
            return;
        }

        if (GlobalSetScript.joutaiList.Contains("Clear_Boss3")){
			return;
		}

		if(GlobalSetScript.joutaiList.Contains("Clear_Boss0")){
			// Makes the screen fully black before the first rendered frame, so nothing shows until
			// A's fade-in.
			fadePanel.color = new Color(0 ,0 , 0, 1);
            heisuke_SetUp2();
            // The coroutine yields once, so RTEV_haruStand_A runs a frame later than this Start.
            StartCoroutine("CorYobuharuStand");
		}

    }

    /// <summary>
    /// Repeats the Boss0/Boss3 window before spawning yg. When "kamen_ON" is already present (added
    /// by B3 or End), it puts yg at the same resting spot End uses, (-0.81, -1.18, -7.84) facing
    /// 0°.
    /// </summary>
    void heisuke_SetUp2(){

        if(!GlobalSetScript.joutaiList.Contains("Clear_Boss0")){
            return;
        }

        if (GlobalSetScript.joutaiList.Contains("Clear_Boss3")){
            return;
        }
		
		yg = Instantiate(ygprfb) as GameObject;
        yg.name = ygprfb.name;
        animatorYG = yg.GetComponent<Animator>();
		AudioYG = yg.GetComponent<AudioSource>();

        if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
        {
            yg.transform.position = new Vector3(-0.81f, -1.18f, -7.84f);
            yg.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    IEnumerator CorYobuharuStand()
    {
        yield return null;
        RTEV_haruStand_A();
    }


    /// <summary>
    /// Returns if "kamen_ON" or "kaeru_ON" is present. B3, B4 and End add those flags, so once the
    /// cutscene has passed them it is not replayed, while yg is still spawned.
    /// </summary>
    void RTEV_haruStand_A(){
        if (!GlobalSetScript.joutaiList.Contains("Clear_Boss0")){
            return;
        }

		if(GlobalSetScript.joutaiList.Contains("kamen_ON")){
			return;
		}

        if (GlobalSetScript.joutaiList.Contains("kaeru_ON"))
        {
            return;
        }

        message.SendMessage("mssr", "");
        // EVcamfrag 1000 makes Update pin PC to the woman child each frame. NowPlayRT 3 is the
        // gate Update checks.
        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 0;

        RTskipFrag_haruStand = false;
        GlobalSetScript.NowPlayRT = 3;
        kaiwaFrag_haruStand = false;

        fadePanel.color = new Color(0, 0, 0, 1);

        // LangN 0–3 selects the language for the "Book_haruStand" text. Any other value skips
        // Init, and later TextManager.Get calls then run against whatever was loaded before.
        switch (GlobalSetScript.LangN){
            case 0:
                TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_haruStand");
                break;
            case 1:
                TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_haruStand");
                break;
            case 2:
                TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_haruStand");
                break;
            case 3:
                TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_haruStand");
                break;
        }

        ke = GameObject.Find("ke");
        animatorKE = ke.GetComponent<Animator>();

        // Hides PC's children 0–6, so PC needs at least seven children, each with a Renderer.
        for (int n = 0; n <= 6; n++){
            GameObject pcGameObject = PC.gameObject.transform.GetChild(n).gameObject;
            pcGameObject.GetComponent<Renderer>().enabled = false;
        }

        PCRT = Instantiate(PCprfb) as GameObject;
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;

        pcClipA = Resources.Load("RT/haruStand/RT_haruStand_A") as AnimationClip;
        pcClipB = Resources.Load("RT/haruStand/RT_haruStand_B") as AnimationClip;
        // Clips are registered under their asset names. End removes them by literal strings, so
        // those strings must match these names.
        animPCRT.AddClip(pcClipA, pcClipA.name);
        animPCRT.AddClip(pcClipB, pcClipB.name);
        
        animCam = this.GetComponent<Animation>();
        camClipA = Resources.Load("RT/haruStand/camTemp_RT_haruStand_A") as AnimationClip;
        camClipB1 = Resources.Load("RT/haruStand/camTemp_RT_haruStand_B1") as AnimationClip;
        camClipB2 = Resources.Load("RT/haruStand/camTemp_RT_haruStand_B2") as AnimationClip;
        camClipB3 = Resources.Load("RT/haruStand/camTemp_RT_haruStand_B3") as AnimationClip;
        camClipB4 = Resources.Load("RT/haruStand/camTemp_RT_haruStand_B4") as AnimationClip;
        animCam.AddClip(camClipA, camClipA.name);
        animCam.AddClip(camClipB1, camClipB1.name);
        animCam.AddClip(camClipB2, camClipB2.name);
        animCam.AddClip(camClipB3, camClipB3.name);
        animCam.AddClip(camClipB4, camClipB4.name);

        kaiwaCamOya = Instantiate(kaiwaCamOyaprfb) as GameObject;
        kaiwaCamOya.name = kaiwaCamOyaprfb.name;

        // Fixed staging for the dialogue camera rig and ke. B1 moves ke again to z = -0.002 and
        // turns it to 0°.
        kaiwaCamOya.transform.position = new Vector3(4.0f, -1.06f, 0.47f);
        ke.transform.position = new Vector3(4.0f, -1.524f, -0.003f);
        ke.transform.eulerAngles = new Vector3(0, 90.0f, 0);
        animPCRT.Play(pcClipA.name);

        animatorKE.applyRootMotion = true;
        animatorKE.SetTrigger("go_ke_haruStand_A");

        animCam.Play(camClipA.name);
        // Narrow field of view for the cutscene. RTEV_haruStand_After restores 45.
        EVcam01.fieldOfView = 35.0f;


        BGMplayScript.BGMintro("BGM_yushi", "BGM_yushi", 0, 0.23f);
        FadeScript.gamenFadeStart("IN", "Black");

        // A's timeline: footsteps at 0.6, 1.0 and 1.4 s, the skip icon at 1.5 s and the first line
        // at 1.666 s.
        Invoke("ashiOto_haruStand_pc1", 0.6f);
        Invoke("ashiOto_haruStand_pc2", 1.0f);
        Invoke("ashiOto_haruStand_pc3", 1.4f);

        Invoke("RTEV_haruStand_skipIcon", 1.5f);
        Invoke("RTEV_haruStand_serifu_pc1", 1.666f);	
	}

    void RTEV_haruStand_skipIcon(){
        // Moves the skip icon to x = -91.09. End moves it back to x = -86.76.
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

	 void ashiOto_haruStand_pc1(){
        if (RTskipFrag_haruStand){
            return;
        }

        PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 0.30f);
    }

    void ashiOto_haruStand_pc2(){
        if (RTskipFrag_haruStand){
            return;
        }

        PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 0.30f);
    }

    void ashiOto_haruStand_pc3(){
        if (RTskipFrag_haruStand){
            return;
        }

        PCmotionScript.playSE_pc2("OFF", RT_ishiWalk, 0.30f);
    }

    void RTEV_haruStand_serifu_pc1()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "haruka", 2.2f);
    }

    /// <summary>
    /// Starts the dialogue. Stopping the camera animation and parenting camTempLegacy under
    /// kaiwaCamOya lets Update's slow rotation of the rig swing the camera. Each line schedules the
    /// next slightly after its own display time: 5.6 + 2.1 + 7.0 + 2.6 + 3.1 + 3.2 + 4.6 + 4.8 +
    /// 2.7 adds up to 35.7 s before kaiwaOFF_haruStand.
    /// </summary>
    public void RTEV_haruStand_kaiwa_si1()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        animCam.Stop();

        camTempLegacy.transform.parent = kaiwaCamOya.transform;

        kaiwaFrag_haruStand = true;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "shirou", 5.5f);
        Invoke("RTEV_haruStand_kaiwa_pc1", 5.6f);
    }

    void RTEV_haruStand_kaiwa_pc1(){

        if (RTskipFrag_haruStand){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "haruka", 2.0f);
        Invoke("RTEV_haruStand_kaiwa_si2", 2.1f);
    }

    void RTEV_haruStand_kaiwa_si2(){

        if (RTskipFrag_haruStand){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "shirou", 5.5f);
        // Waits 7.0 s although LINE04 shows for 5.5 s, which leaves a 1.5 s pause before LINE05.
        Invoke("RTEV_haruStand_kaiwa_pc2", 7.0f);
    }

    void RTEV_haruStand_kaiwa_pc2(){

        if (RTskipFrag_haruStand){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "haruka", 2.5f);
        Invoke("RTEV_haruStand_kaiwa_pc3", 2.6f);
    }

    void RTEV_haruStand_kaiwa_pc3()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "haruka", 3.0f);
        Invoke("RTEV_haruStand_kaiwa_si3", 3.1f);
    }

    void RTEV_haruStand_kaiwa_si3(){

        if (RTskipFrag_haruStand){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "shirou", 3.1f);
        Invoke("RTEV_haruStand_kaiwa_pc4", 3.2f);
    }

    void RTEV_haruStand_kaiwa_pc4()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "haruka", 4.5f);
        Invoke("RTEV_haruStand_kaiwa_pc5", 4.6f);
    }

    void RTEV_haruStand_kaiwa_pc5()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "haruka", 4.5f);
        Invoke("RTEV_haruStand_kaiwa_si4", 4.8f);
    }

    void RTEV_haruStand_kaiwa_si4(){

        if (RTskipFrag_haruStand){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "shirou", 2.5f);
        Invoke("kaiwaOFF_haruStand", 2.7f);
    }

    /// <summary>
    /// Clearing the flag stops Update from re-hiding PCRT on the next frame. The two loops then
    /// show the cutscene copy and hide the gameplay body before section B starts.
    /// </summary>
    void kaiwaOFF_haruStand(){

        if (RTskipFrag_haruStand){
            return;
        }

        kaiwaFrag_haruStand = false;

        for (int n = 0; n <= 6; n++){
            GameObject pcGameObject = PCRT.gameObject.transform.GetChild(n).gameObject;
            pcGameObject.GetComponent<Renderer>().enabled = true;
        }

        for (int n = 0; n <= 6; n++)
        {
            GameObject pcGameObject = PC.gameObject.transform.GetChild(n).gameObject;
            pcGameObject.GetComponent<Renderer>().enabled = false;
        }

        RTEV_haruStand_B1();
    }

    /// <summary>
    /// Turns ke and restages it, then unparents camTempLegacy so camClipB1 drives the camera again
    /// instead of the rotating rig. The move sound plays at 0.8 and 4.133 s.
    /// </summary>
    void RTEV_haruStand_B1()
    {
        if (RTskipFrag_haruStand){
            return;
        }

        ke.transform.position = new Vector3(4.0f, -1.524f, -0.002f);
        ke.transform.eulerAngles = new Vector3(0, 0.0f, 0);
        animPCRT.Play(pcClipB.name);

        animatorKE.applyRootMotion = true;
        animatorKE.SetTrigger("go_ke_haruStand_B");

        camTempLegacy.transform.parent = null;
        animCam.Play(camClipB1.name);

        Invoke("RTEV_haruStand_serifu_pc2", 0.6f);
        Invoke("ugokuOto_haruStand_pc", 0.8f);
        Invoke("ugokuOto_haruStand_pc", 4.133f);
    }

    void RTEV_haruStand_serifu_pc2()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "haruka", 3.5f);
    }

    void ugokuOto_haruStand_pc()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        eventSE1Script.playSE_EV("NoLayer", "SE_dousa", 0.47f);
    }

    public void RTEV_haruStand_B2()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        animCam.Play(camClipB2.name);
    }

    /// <summary>
    /// Cuts to black, hides ke's child 1 and PCRT's child 6, and records "kamen_ON" in the shared
    /// list.
    /// </summary>
    public void RTEV_haruStand_B3(){

        if (RTskipFrag_haruStand){
            return;
        }

        fadePanel.color = new Color(0, 0, 0, 1);

        GameObject keGameObject0;
        keGameObject0 = ke.gameObject.transform.GetChild(1).gameObject;
        keGameObject0.GetComponent<Renderer>().enabled = false;

        GameObject PCRTGameObject0;
        PCRTGameObject0 = PCRT.gameObject.transform.GetChild(6).gameObject;
        PCRTGameObject0.GetComponent<Renderer>().enabled = false;

        GlobalSetScript.joutaiList.Add("kamen_ON");

        yg.transform.position = new Vector3(0.0f, -1.324f, 9.55f);
        yg.transform.eulerAngles = new Vector3(0, 180.0f, 0);

        animatorYG.applyRootMotion = true;
        animatorYG.SetTrigger("go_yg_haruStand_B");

        animCam.Play(camClipB3.name);

		FadeScript.gamenFadeStart("IN", "Black");
		// Repeats every 0.533 s from 0.4 s until B4 cancels it, or until End's CancelInvoke()
		// clears every pending call.
		InvokeRepeating("ashiOto_haruStand_katsugi", 0.4f, 0.533f);

		Invoke("RTEV_haruStand_FadeOut", 4.0f);
    }

    void ashiOto_haruStand_katsugi(){

        if (RTskipFrag_haruStand){
            return;
        }

        AudioYG.PlayOneShot(RT_ishiWalk, 0.30f);
    }

    void RTEV_haruStand_FadeOut(){

        if (RTskipFrag_haruStand){
            return;
        }

        FadeScript.gamenFadeStart("OUT", "Black");
    }

    /// <summary>
    /// Stops the repeating footsteps, replaces ke through keSetUp and records "kaeru_ON". Because
    /// of that flag, End later takes its else branch.
    /// </summary>
    public void RTEV_haruStand_B4()
    {

        if (RTskipFrag_haruStand){
            return;
        }

        fadePanel.color = new Color(0, 0, 0, 1);

        CancelInvoke("ashiOto_haruStand_katsugi");

        Destroy(ke);
        keSetUpScript.kaeruSetUp2();
        keSetUpScript.kaeruKataPCRT();

        GlobalSetScript.joutaiList.Add("kaeru_ON");

        animCam.Play(camClipB4.name);

        // B4's timeline: fade-in at 0.5 s, lines at 1.0, 4.6, 8.3, 12.5 and 16.5 s, footsteps at
        // 17.1 and 17.4 s, and the last line at 20 s.
        Invoke("RTEV_haruStand_FadeIN", 0.5f);

        Invoke("RTEV_haruStand_serifu_pc3", 1.0f);
        Invoke("RTEV_haruStand_serifu_pc4", 4.6f);
        Invoke("RTEV_haruStand_serifu_yg1", 8.3f);
        Invoke("RTEV_haruStand_serifu_pc5", 12.5f);
        Invoke("RTEV_haruStand_serifu_pc6", 16.5f);

        Invoke("ashiOto_haruStand_pc4", 17.1f);
        Invoke("ashiOto_haruStand_pc5", 17.4f);

        Invoke("RTEV_haruStand_serifu_pc7", 20);
    }

    void RTEV_haruStand_FadeIN(){

        if (RTskipFrag_haruStand){
            return;
        }

        FadeScript.gamenFadeStart("IN", "Black");
    }

    void RTEV_haruStand_serifu_pc3()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "haruka", 3.5f);
    }

    void RTEV_haruStand_serifu_pc4()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "haruka", 3.5f);
    }

    void RTEV_haruStand_serifu_yg1()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14), "heisuke", 3.5f);
    }

    void RTEV_haruStand_serifu_pc5()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15), "haruka", 3.0f);
    }

    void RTEV_haruStand_serifu_pc6()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16), "haruka", 3.0f);
    }

    void RTEV_haruStand_serifu_pc7()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17), "haruka", 6.0f);
    }

    void ashiOto_haruStand_pc4()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        // pc4 and pc5 play on different event sources, so the run and walk sounds can overlap.
        eventSE1Script.playSE_EV("NoLayer", "RT_ishiRun", 0.390f);
    }

    void ashiOto_haruStand_pc5()
    {
        if (RTskipFrag_haruStand)
        {
            return;
        }

        eventSE2Script.playSE_EV("NoLayer", "RT_ishiWalk", 0.390f);
    }

    /// <summary>
    /// The guard plus the later RTskipFrag assignment make End run at most once. CancelInvoke()
    /// with no arguments drops every pending Invoke on this component, including the repeating
    /// footsteps.
    /// </summary>
    public void RTEV_haruStand_End()
    {

        if (RTskipFrag_haruStand)
        {
            return;
        }

        CancelInvoke();

        BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
        ME_Looper.SendMessage("MEfadeOUT", 0.01f);

        Event_SE1.SendMessage("EventSEfadeOUT", 0.015f);
        Event_SE2.SendMessage("EventSEfadeOUT", 0.015f);

        fadePanel.color = new Color(0, 0, 0, 1);

        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();

        kaiwaFrag_haruStand = false;

        RTskipFrag_haruStand = true;
        GlobalSetScript.NowPlayRT = 0;

        // Re-fetches both Animation components before removing the clips that were added under
        // these names.
        animPCRT = PCRT.GetComponent<Animation>();
        animCam = this.GetComponent<Animation>();

        animCam.RemoveClip("camTemp_RT_haruStand_A");
        animCam.RemoveClip("camTemp_RT_haruStand_B1");
        animCam.RemoveClip("camTemp_RT_haruStand_B2");
        animCam.RemoveClip("camTemp_RT_haruStand_B3");
        animCam.RemoveClip("camTemp_RT_haruStand_B4");
        animPCRT.RemoveClip("RT_haruStand_A");
        animPCRT.RemoveClip("RT_haruStand_B");
        

        // Unloads each clip, nulls the fields so no reference keeps it alive, then asks Unity to
        // unload unused assets.
        Resources.UnloadAsset(camClipA);
        Resources.UnloadAsset(camClipB1);
        Resources.UnloadAsset(camClipB2);
        Resources.UnloadAsset(camClipB3);
        Resources.UnloadAsset(camClipB4);
        Resources.UnloadAsset(pcClipA);
        Resources.UnloadAsset(pcClipB);
        camClipA = null;
        camClipB1 = null;
        camClipB2 = null;
        camClipB3 = null;
        camClipB4 = null;
        pcClipA = null;
        pcClipB = null;
        Resources.UnloadUnusedAssets();

        // 1 ends the pinning that Update does under 1000. RTEV_haruStand_After sets 0 a second
        // later.
        GlobalSetScript.EVcamfrag = 1;

        Destroy(PCRT);

		// Unparents the camera first, because destroying kaiwaCamOya would otherwise destroy
		// camTempLegacy with it as a child.
		camTempLegacy.transform.parent = null;
		Destroy(kaiwaCamOya);

        // Adds "kamen_ON" only when B3 did not already add it, so the list holds one copy either
        // way.
        if (!GlobalSetScript.joutaiList.Contains("kamen_ON"))
		{
			GlobalSetScript.joutaiList.Add("kamen_ON");
		}

		// If B4 never ran, this performs its ke swap here, using kaeruKataPC rather than
		// kaeruKataPCRT. Otherwise only kaeruKataPC is called.
		if (!GlobalSetScript.joutaiList.Contains("kaeru_ON"))
		{
			Destroy(ke);
			keSetUpScript.kaeruSetUp2();
			keSetUpScript.kaeruKataPC();

			GlobalSetScript.joutaiList.Add("kaeru_ON");
		}
		else
		{
			keSetUpScript.kaeruKataPC();
		}

		// Shows PC's children 0–5 and keeps child 6 hidden.
		for (int n = 0; n <= 5; n++)
        {
            GameObject pcGameObject = PC.gameObject.transform.GetChild(n).gameObject;
            pcGameObject.GetComponent<Renderer>().enabled = true;
        }

        GameObject pcGameObject1 = PC.gameObject.transform.GetChild(6).gameObject;
        pcGameObject1.GetComponent<Renderer>().enabled = false;

		animatorYG.applyRootMotion = false;
		animatorYG.SetTrigger("go_yg_Idl_S");

        // Resets nowKey from the dialogue values 50/51 that Update set.
        animator.SetInteger("nowKey", 0);

        PC.transform.position = new Vector3(0.0f, -1.16f, -6.8f);
        PC.transform.eulerAngles = new Vector3(0, 180.0f, 0);

        // Same resting spot as heisuke_SetUp2's "kamen_ON" branch, so yg stands in the same place
        // on a later load.
        yg.transform.position = new Vector3(-0.81f, -1.18f, -7.84f);
        yg.transform.eulerAngles = new Vector3(0, 0.0f, 0);

        camOya.transform.position = target.transform.position;

        TextManager.Clear();

        // These are scheduled after the CancelInvoke above, so they still run. Their targets have
        // no skip-flag check, which matters because the flag is now true.
        Invoke("RTEV_haruStand_After", 1.0f);
        Invoke("GetDazeAchieve0", 1.5f);
    }

    /// <summary>
    /// Runs one second after End. It stops both event sound sources and resets their volume to 1.0
    /// after End's fade-outs, releases the event camera (EVcamfrag 0), then fades in and starts the
    /// next BGM.
    /// </summary>
    void RTEV_haruStand_After(){

        EVcam01.fieldOfView = 45.0f;

        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1.0f;

        eventSE2Script.EventSEstop();
        Event_SE2.GetComponent<AudioSource>().volume = 1.0f;

        MEloopScript.MEstop();

        BGMloopScript.BGMstop();

        GlobalSetScript.EVcamfrag = 0;

        FadeScript.gamenFadeStart("IN", "Black");
        BGMplayScript.BGMintro("BGM_atuilt1", "BGM_atuilt2", 0, 0.23f);
    }
    
	void GetDazeAchieve0()
	{
        GlobalSetScript.UnlockAchieve("acv00");
	}

	// Update is called once per frame
	void Update()
    {

        // NowPlayRT is 3 only between RTEV_haruStand_A and End.
        if (GlobalSetScript.NowPlayRT != 3)
        {
            return;
        }

        // Each frame snaps the gameplay character to the cutscene copy's woman child, so PC stays
        // where the cutscene animation put it.
        if (GlobalSetScript.EVcamfrag == 1000){
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }

		if (kaiwaFrag_haruStand){
			// Turns the rig by -0.77 degrees per second, scaled by frame time. camTempLegacy is
			// its child during dialogue, so the camera turns with it.
			kaiwaCamOya.transform.Rotate(0, -0.77f * Time.deltaTime, 0);

            // Hides the cutscene copy and shows the gameplay body every frame while dialogue runs,
            // which is why kaiwaOFF_haruStand must clear the flag before swapping back.
            for (int n = 0; n <= 6; n++){
                GameObject pcGameObject = PCRT.gameObject.transform.GetChild(n).gameObject;
                pcGameObject.GetComponent<Renderer>().enabled = false;
            }

            for (int n = 0; n <= 6; n++)
            {
                GameObject pcGameObject = PC.gameObject.transform.GetChild(n).gameObject;
                pcGameObject.GetComponent<Renderer>().enabled = true;
            }

            // Picks poses from the current speaker name. "haruka" gives nowKey 51. "shirou" gives
            // nowKey 50 with ke_Now 2. "heisuke" gives nowKey 50 with yg_Now 1. Any other name
            // leaves all three parameters as they were.
            switch (MessageScript.serifuIroMei){
                case "haruka":
                    animator.SetInteger("nowKey", 51);
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorYG.SetInteger("yg_Now", 0);
                    break;
                case "shirou":
                    animator.SetInteger("nowKey", 50);
                    animatorKE.SetInteger("ke_Now", 2);
                    animatorYG.SetInteger("yg_Now", 0);
                    break;
                case "heisuke":
                    animator.SetInteger("nowKey", 50);
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorYG.SetInteger("yg_Now", 1);
                    break;
            }
		}
	}
}
