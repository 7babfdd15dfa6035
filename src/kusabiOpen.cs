/*
 * Plays a scripted cutscene and then puts the player and the scene back in order. Start caches
 * scene objects by name. kusabi_Open hides the player model, spawns a copy from PCprfb and plays
 * loaded clips on that copy and on this object's own Animation, while LateUpdate pins PC to the
 * copy's child 7. kusabi_Opened and kusabi_Open_After tear the cutscene down. On the first run
 * they add "2Fb_Opened" and "2Fb_Counting" to joutaiList, and that flag makes Update pause boxK's
 * animation while a message is showing. kusabi_modoru can reverse the sequence, and kusabi_Crosed
 * and kusabi_Crose_After then store the PC pose and load "Scene".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

using Rewired;

public class kusabiOpen : MonoBehaviour
{

    private GlobalSet GlobalSetScript;
    private CheckON CheckONScript;
    private  Obj_kouka  Obj_koukaScript;     

    private Image fadePanel;
    private Fade FadeScript;

    private GameObject message;
    private Text messageText;
    private Message MessageScript;
    private Image Btn_Close;

    private GameObject PC;
    private PCmotion PCmotionScript;
    private Animator animator; 

    private GameObject camOya;
    private GameObject target;
    private Camera EVcam01;

    private GameObject BGM_Looper;
    private AudioSource BGM_LooperAudioS;
    private GameObject Event_SE1; 
    private eventSE eventSE1Script; 
    private GameObject Event_SE2; 
    private eventSE eventSE2Script; 

    public GameObject PCprfb;
    private GameObject PCRT;
    private GameObject woman;
    private Animation animPCRT;
    private AnimationClip pcClip;

    private Animation animCam;
    private AnimationClip camClip1;
    private AnimationClip camClip2;
    private AnimationClip camClip3;
    private AnimationClip camClipRev;

    private GameObject pompOya; 
    private Animation pompOya_anim; 

    private GameObject kusabi; 
    private Animator kusabiAnim; 

    private GameObject db_door_2Fb; 

    private GameObject boxK; 
    private Animator boxK_anim; 

    /// <summary>
    /// True from kusabi_Open until kusabi_Opened runs. It gates the pose copying in LateUpdate and
    /// makes kusabi_Opened act only once per start.
    /// </summary>
    private bool RTnowFrag_kusabiOpen;


    /// <summary>
    /// Every lookup goes through GameObject.Find, which only finds active objects. If any named
    /// object is missing, the GetComponent call that follows throws a NullReferenceException.
    /// </summary>
    void Start(){
        GameObject GlobalController;
        GlobalController = GameObject.Find("Global_Null");
        GlobalSetScript = GlobalController.GetComponent<GlobalSet>();
        CheckONScript = GlobalController.GetComponent<CheckON>();
        Obj_koukaScript = GlobalController.GetComponent<Obj_kouka>();

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript =  GlobalController.GetComponent<Fade>();

        message = GameObject.Find("message");
        messageText = message.GetComponent<Text>();
        MessageScript = message.GetComponent<Message>();
        Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();

        PC = GameObject.Find("PC");
        PCmotionScript =  PC.GetComponent<PCmotion>();    
        animator = PC.GetComponent<Animator>();
         
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");

        BGM_Looper = GameObject.Find("BGM_Looper");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
        Event_SE1 = GameObject.Find("Event_SE1"); 
        eventSE1Script = Event_SE1.GetComponent<eventSE>(); 
        Event_SE2 = GameObject.Find("Event_SE2"); 
        eventSE2Script = Event_SE2.GetComponent<eventSE>(); 

        pompOya = GameObject.Find("pomp_temp/pompOya"); 
        pompOya_anim = pompOya.GetComponent<Animation>(); 

        kusabi = GameObject.Find("kusabi"); 
        kusabiAnim = kusabi.GetComponent<Animator>(); 

        boxK = GameObject.Find("boxK"); 
        boxK_anim = boxK.GetComponent<Animator>(); 

        RTnowFrag_kusabiOpen = false;
    }


    //クサビ教会イベント
    void kusabi_Open(){

        message.SendMessage("mssr", string.Empty);  //メッセージ消す
        // 1000 is the value LateUpdate checks before it copies woman's pose onto PC every frame.
        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 0;

        RTnowFrag_kusabiOpen = true;

        // The panel is set to opaque black first, so the scene can be rebuilt out of sight before
        // gamenFadeStart("IN", "Black") fades in.
        fadePanel.color = new Color(0,0,0,1);
        
        db_door_2Fb = GameObject.Find("db_door_2Fb");

        // RT_kusabiOpen
        //PCモデルを消す
        animator.SetInteger("nowKey", 0);
        // Hides children 0 to 6 of PC, seven in all. GetChild throws if PC has fewer than seven
        // children, and each of them needs a Renderer.
        for(int i = 0; i <= 6; i++){
            GameObject pcChild = PC.gameObject.transform.GetChild(i).gameObject; 
            pcChild.GetComponent<Renderer>().enabled = false;
        }

        //RT_PC
        PCRT = Instantiate(PCprfb) as GameObject;
        // Instantiate names the copy with a "(Clone)" suffix, and this line puts back the prefab's
        // plain name.
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();
        // LateUpdate takes PC's position and rotation from this child while the cutscene runs.
        woman = PCRT.gameObject.transform.GetChild(7).gameObject; //カメラ用キャラ

        //胴体の透過解除
        GameObject cam_dic = PCRT.gameObject.transform.GetChild(6).gameObject; // camBody_dic_Invisible_root
        cam_dic.GetComponent<Renderer>().enabled = false;
        
        pcClip = Resources.Load("RT/kusabiOpen/RT_kusabiOpen") as AnimationClip;
        // The clip is registered under its asset name. kusabi_Opened later removes it with the
        // literal "RT_kusabiOpen", so the two names must match.
        animPCRT.AddClip(pcClip, pcClip.name);


        //RT_カメラ
        animCam = GetComponent<Animation>();
        // These clips go onto this GameObject's Animation. Later calls remove them with the
        // literals camTemp_kusabi1 to camTemp_kusabi3.
        camClip1 = Resources.Load("RT/kusabiOpen/camTemp_kusabi1") as AnimationClip;
        camClip2 = Resources.Load("RT/kusabiOpen/camTemp_kusabi2") as AnimationClip;
        camClip3 = Resources.Load("RT/kusabiOpen/camTemp_kusabi3") as AnimationClip;
        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);
        animCam.AddClip(camClip3, camClip3.name);

        // カメラセット
        animPCRT.Play(pcClip.name);
        pompOya_anim.Play();
        kusabiAnim.SetTrigger("goKusabi_temp");
        animCam.Play(camClip1.name);

        EVcam01.fieldOfView = 45.0f;

        FadeScript.gamenFadeStart("IN", "Black");

        // The two sounds fire 0.166 s and 5.0 s after the start. CancelInvoke in kusabi_Opened
        // drops any call that is still pending.
        Invoke("SE_pompLever_Play", 0.166f);
        Invoke("playSE_RockOpen", 5.0f);
    }

    private void SE_pompLever_Play(){
        eventSE1Script.playSE_EV("OFF", "SE_pompLever", 0.59f);   
    }


    //カメラワーク２
    public void kusabi_Open2(){  
        // Uses camClip2 as loaded by kusabi_Open, so this call only works between kusabi_Open and
        // kusabi_Opened.
        animCam.Play(camClip2.name);
    }

    //カメラワーク３
    public void kusabi_Open3(){  
        animCam.Play(camClip3.name);
    }

    private void playSE_RockOpen(){
        eventSE1Script.playSE_EV("OFF", "SE_key_open", 0.59f);  
    }

    //クサビ教会イベント  終わり
    public void kusabi_Opened(){  
        if(!RTnowFrag_kusabiOpen){return;}  //ループ防止
        // Cancels every pending Invoke on this behaviour, including the sound calls scheduled in
        // kusabi_Open.
        CancelInvoke();

        fadePanel.color = new Color(0,0,0,1);

        MessageScript.serifuKesu();
        RTnowFrag_kusabiOpen = false;

        //animclip取り外し
        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();
        animCam.RemoveClip("camTemp_kusabi1");
        animCam.RemoveClip("camTemp_kusabi2");
        animCam.RemoveClip("camTemp_kusabi3");
        animPCRT.RemoveClip("RT_kusabiOpen"); 
        camClip1 = null;
        camClip2 = null;
        camClip3 = null;
        pcClip = null;
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(camClip3);
        Resources.UnloadAsset(pcClip);
        Resources.UnloadUnusedAssets();

        // With RTnowFrag_kusabiOpen already false and EVcamfrag no longer 1000, LateUpdate stops
        // moving PC to woman.
        GlobalSetScript.EVcamfrag = 1;

        Destroy(PCRT); //リアルタイム生成したPCを破壊

        // ------復帰------

        //カメラモデルの復帰
        if( GlobalSetScript.joutaiList.Contains("kamen_ON") ){
            for(int i = 0; i <= 5; i++){
                 GameObject pcChild = PC.gameObject.transform.GetChild(i).gameObject; 
                 pcChild.GetComponent<Renderer>().enabled = true;
            }
            
            //カメラモデルの胴体透過
            GameObject cam_dic = PC.gameObject.transform.GetChild(6).gameObject; // camBody_dic_Invisible_root
            cam_dic.GetComponent<Renderer>().enabled = false;
        }else{
            GameObject pcChild = PC.gameObject.transform.GetChild(0).gameObject; 
            pcChild.GetComponent<Renderer>().enabled = false;
            for(int i = 1; i <= 6; i++){
                 GameObject pcChild1 = PC.gameObject.transform.GetChild(i).gameObject; 
                 pcChild1.GetComponent<Renderer>().enabled = true;
            }
        }

        //PCモーションを戻す
        animator.SetInteger("nowKey", 0);

        //PC,カメラオヤ位置調整
        PC.transform.position = new Vector3(17.96f, 2.05f, -21.8f);
        PC.transform.eulerAngles = new Vector3(0, 180, 0);
        camOya.transform.position = target.transform.position;  //ここは少し遅延させてから....(グラフィックの更新待ち)
        // The remaining restore waits 0.2 s, as the existing note about graphics updates
        // describes.
        Invoke("kusabi_Open_After", 0.2f);
    }


    //クサビ教会イベント  終わり ; カメラ巻き戻し "終了後に"発生する処理  ---------------------------
    private void kusabi_Open_After(){
        EVcam01.fieldOfView = 45.0f;

        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1;

        db_door_2Fb = GameObject.Find("db_door_2Fb");
        db_door_2Fb.SetActive(false); //扉の表示をオフ

        // Replaces the whole list with a new list of eight codes, not adding to the old one.
        GlobalSetScript.enResetFrag = new List<string>(){"gk","kt","db", "ks","mk","nr","hm","jt"}; 

        //内->外のINマーカー消す
        GameObject Out_World = GameObject.Find("Out_World");
        Out_World.SendMessage("SetENposList", "INjigenEV");  

        GlobalSetScript.EVcamfrag = 0;

        FadeScript.gamenFadeStart("IN", "Black");    


        // The first-time branch runs only when neither flag is present. kusabi_modoru removes both
        // flags, which lets the branch run again.
        if(GlobalSetScript.joutaiList.Contains("2Fb_Opened")){return;}   //ファーストイベントあればリターン
        if(GlobalSetScript.joutaiList.Contains("2Fb_Counting")){return;}    
        GlobalSetScript.joutaiList.Add("2Fb_Opened");    //ファーストイベントフラグON
        GlobalSetScript.joutaiList.Add("2Fb_Counting");    
        // The BGM is paused, not stopped, while the count sound plays on Event_SE2 with "ON"
        // instead of the "OFF" used elsewhere.
        BGM_LooperAudioS = BGM_Looper.GetComponent<AudioSource>();
        BGM_LooperAudioS.Pause();

        //SE
        eventSE2Script.playSE_EV("ON", "SE_count", 0.59f);    

        boxK_anim.SetTrigger("boxKGo");  //扉開けアニメ（アニメイベント仕込み）
        

    }

    void Update(){
        // The pause logic below only applies while "2Fb_Counting" is set.
        if(!GlobalSetScript.joutaiList.Contains("2Fb_Counting")){return;}   
    
        // The animation runs only when the text is empty and the button has reached y ≤ -360. For
        // example, a y of -300 still freezes boxK.
        if ( messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360){  //メッセージ表示中やボタンが止まっていないとき

             boxK_anim.speed = 0; //アニメ停止

        }
        else{

            boxK_anim.speed = 1; //アニメ出動

        }

    }


    public void kusabi_modoru(){  //kusabi用

        // Returns without doing anything when ATfrag is 8 or more.
        if(PCmotionScript.ATfrag >= 8){ return;}  //修理ON

        animator.SetInteger("nowKey", 0);

        if(GlobalSetScript.joutaiList.Contains("2Fb_Counting")){

            //カウント開始可なら、SEだけ切る
            if(CheckONScript.crickMDList.Count != 0 &&  CheckONScript.crickMDList[0] == "door_2Fb" ){
                eventSE2Script.EventSEstop();
                Event_SE2.GetComponent<AudioSource>().volume = 1;

            }
            else{
        
                fadePanel.color = new Color(0,0,0,1);

                // Removing both flags undoes the first-run branch of kusabi_Open_After, so that
                // branch can fire again on the next opening.
                GlobalSetScript.joutaiList.Remove("2Fb_Opened");    //ファーストイベントフラグのリセット。やり直し可能
                GlobalSetScript.joutaiList.Remove("2Fb_Counting"); 

                GlobalSetScript.EVcamfrag = 1000;
                message.SendMessage("mssr", string.Empty);  //メッセージ消す

                Obj_koukaScript.buttonModoshi();
                //PCモデルを消す
                for(int i = 0; i <= 6; i++){

                    GameObject pcChild = PC.gameObject.transform.GetChild(i).gameObject; 
                    pcChild.GetComponent<Renderer>().enabled = false;
                } 

                // カウント停止、SEを切る
                eventSE2Script.EventSEstop();
                Event_SE2.GetComponent<AudioSource>().volume = 1;

                //クサビリバース
                Invoke("playSE_RockOpen", 1.7f);   
                
                animCam = GetComponent<Animation>();
                // The reverse clip is loaded only here. kusabi_Crosed removes it with the literal
                // "camTemp_kusabiRev", so this method must have run first.
                camClipRev = Resources.Load("RT/kusabiOpen/camTemp_kusabiRev") as AnimationClip;
                animCam.AddClip(camClipRev, camClipRev.name);
                animCam.Play(camClipRev.name);

                EVcam01.fieldOfView = 45.0f;

                kusabiAnim.SetTrigger("goKusabi_tempRe");

                FadeScript.gamenFadeStart("IN", "Black");
            }

        }
    }

    /// <summary>
    /// Ends the reverse sequence, setting EVcamfrag to 1 and handing the rest to kusabi_Crose_After
    /// after 1.0 s.
    /// </summary>
    public void kusabi_Crosed(){  //kusabi用
        
        fadePanel.color = new Color(0,0,0,1);

        MessageScript.serifuKesu();

        animCam = GetComponent<Animation>();
        
        //anim取り外し
        animCam.RemoveClip("camTemp_kusabiRev");
        camClipRev = null;
        Resources.UnloadAsset(camClipRev);
        Resources.UnloadUnusedAssets();

        GlobalSetScript.EVcamfrag = 1;
        Invoke("kusabi_Crose_After", 1.0f);
        
    }

    private void kusabi_Crose_After(){
        EVcam01.fieldOfView = 45.0f;

        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1;

        eventSE2Script.EventSEstop();
        Event_SE2.GetComponent<AudioSource>().volume = 1;

        // The PC pose is written into GlobalSet before the scene change so it is kept, and
        // EVcamfrag is set to 80 for the next camera handling.
        GlobalSetScript.kusabiPCpos = PC.transform.position;
        GlobalSetScript.kusabiPCrot = PC.transform.eulerAngles;

        GlobalSetScript.EVcamfrag = 80;  //キネシスイベント用カメラ制御（回収）

        SceneManager.LoadScene( "Scene" );   //maininkusabi→mainに戻る

    }


   /// <summary>
   /// Because LateUpdate runs after animations are evaluated, PC takes woman's pose as animated in
   /// the current frame.
   /// </summary>
   void LateUpdate() {  //すべてのアニメーションが再生された後にCalledされる
       if(!RTnowFrag_kusabiOpen){return;}       
         if(GlobalSetScript.EVcamfrag == 1000){  //PC位置をキャラが決定
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }
    }
}
