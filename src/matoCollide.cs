/*
 * Reacts when another collider enters this object's trigger, as long as that collider carries a
 * SetPropaty component. For category "jingi" it reports the hit to Tutorial, plays the animation
 * and sounds chosen by the other object's name, flashes the material white, spawns a hit-effect
 * prefab and restores the color 0.1 s later through Invoke. Start looks up Tutorial, GlobalSet and
 * PCmotion by scene object name, so those objects must exist before any trigger arrives. A
 * separate path for "mato_4" touched by "PC" reports to Tutorial one frame later through a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class matoCollide : MonoBehaviour {

  Renderer matoRend;
  Animation matoAnim;
  AudioSource audioS;
  Tutorial TutorialScript;
  SetPropaty otherPropatyScript;
  Vector3 hitPos;
  GlobalSet GlobalSetScript;
  PCmotion PCmotionScript;

  public AudioClip SE_matoHit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
  public GameObject PT_hitEN_prfb;


  // Use this for initialization
  void Awake () {

    matoRend = GetComponent<Renderer>();
    // sharedMaterial edits the material asset itself, so this base color applies to every renderer
    // sharing it.
    matoRend.sharedMaterial.SetColor("_Color", new Color(1.000f, 0.830f, 0.480f, 1f));
  }

	void Start () {

    matoAnim = GetComponent<Animation>();
    audioS = GetComponent<AudioSource>();
    GameObject camTempOBJ = GameObject.Find("camTempLegacy");
    TutorialScript = camTempOBJ.GetComponent<Tutorial>();
    
    GameObject GSnull = GameObject.Find("Global_Null");
    GlobalSetScript = GSnull.GetComponent<GlobalSet>();
    
    GameObject PCOBJ = GameObject.Find("PC");
    PCmotionScript = PCOBJ.GetComponent<PCmotion>();
  }


  void OnTriggerEnter(Collider colData) {

    // This is the point on the other collider's bounds nearest this object's center, and it is
    // passed to Tutorial as the contact position.
    Vector3 closestPos = colData.ClosestPointOnBounds(transform.position);

    if(colData.transform.GetComponent<SetPropaty>()!=null) {

      otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
      if(otherPropatyScript.category == "jingi") {

        TutorialScript.matoColData(gameObject, colData.transform.gameObject, closestPos);

        // Only these names disable their collider to stop repeat hits; any other name keeps its
        // collider and can fire again.
        switch(transform.name) {
                
          case "mato_1":  case "mato_2":

          GetComponent<BoxCollider>().enabled = false;
          break;

          case "mato_3":

          GetComponent<SphereCollider>().enabled = false;
          break;
        }

        matoAnim.Play();

        // Any other name leaves hitPos unchanged, which is its previous value, or zero before the
        // first hit.
        switch(colData.transform.gameObject.name) {

          case "ef_slash": case "ef_slash2":

          playSE_mato("OFF", SE_matoHit, 0.85f);
          hitPos = transform.position + new Vector3(0f, 1f, 0f);
          break;

          case "ef_bomb1":

          playSE_mato("OFF", SE_matoHit, 0.85f);
          playSE_mato("OFF", SE_MThit, 0.85f);

          hitPos = transform.position;
          break;

          case "ef_kagami":
  
          playSE_mato("OFF", SE_matoHit, 0.85f);
          playSE_mato("OFF", SE_KGhit, 0.85f);
  
          hitPos = transform.position;
          break;
        }

        matoRend.sharedMaterial.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
        GameObject PT_hit = (GameObject)Instantiate(PT_hitEN_prfb);
        // For example, a prefab named "P" on "mato_2" gives "Pmato_2".
        PT_hit.name = PT_hitEN_prfb.name + (transform).name;
			  PT_hit.transform.position = hitPos;
        Invoke("matoEmissiveRev", 0.1f);
      }
      
      // This check runs whatever the category is, but only when the other object has SetPropaty.
      if(transform.name == "mato_4" && colData.transform.gameObject.name == "PC") {

        StartCoroutine ("CorMato4Col");  //2017_03/09 4番に当てるときはCol判定用コルーチンを稼働
      }
    }
  }                   //AT/0配置/ColliderのOnTriggerEnter()


  //2017_03/09 4番に当てるときはCol判定用コルーチンを稼働
  IEnumerator CorMato4Col() {
    
    yield return null;  //2017_03/09 4番の認識にはちょっと掛かるっぽい...

    // This is the same ATfrag threshold that mutes sounds in playSE_mato.
    if(PCmotionScript.ATfrag >= 8) yield break;

    TutorialScript.mato4ColData();

    yield break;
  }




  void matoEmissiveRev() {

    matoRend.sharedMaterial.SetColor("_Color", new Color(1.000f, 0.830f, 0.480f, 1f));
  }           //2016_10/17 的発光タイミング()


  /// <summary>
  /// An unknown loopOnOff string plays nothing and leaves the current sound as it is.
  /// </summary>
  public void playSE_mato(string loopOnOff, AudioClip SEname, float onryou) {
    
    //2016_08/06 デモ停止後は的SE再生を停止
    if(GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8) {  //2016_11/22 デモ停止後、剣投げモーション後は的SE再生を停止するよう変更

      audioS.Stop();
      return;
    }

    switch (loopOnOff) {

      case "Stop":

      audioS.Stop();
      break;
      
      case "ON":
      
      audioS.loop = true;
      audioS.clip = SEname;
      audioS.volume = onryou;
      audioS.Play();
      break;

      case "OFF":

      audioS.loop = false;
      // PlayOneShot layers over other sounds, so two calls in a row both sound.
      audioS.PlayOneShot(SEname, onryou);
      break;

      case "NoLayer":

      audioS.loop = false;
      audioS.clip = SEname;
      audioS.volume = onryou;
      audioS.Play();
      break;
    }
  }


  void OnDestroy() {

    // This restores the shared asset's color so that it is not left white if the object is
    // destroyed during the flash.
    matoRend.sharedMaterial.SetColor("_Color", new Color(1.000f, 0.830f, 0.480f, 1f));
  }
}
