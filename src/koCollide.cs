/*
 * Passes hits from objects whose SetPropaty category is "jingi" to the koControl on the root of
 * this object's hierarchy. Start looks up that component only while kaidan2_Down is set and
 * fusuma3F_Opened is not. While another collider stays in this trigger, it is sent to dmColData
 * with its nearest bounds point.
 */
using UnityEngine;

public class koCollide : MonoBehaviour {
   GlobalSet GlobalSetScript;
   koControl koControlScript;
   SetPropaty otherPropatyScript;
   
   void Start () {
      GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
      if(!GlobalSetScript.joutaiList.Contains("kaidan2_Down")) {
         return;
      }
      if(GlobalSetScript.joutaiList.Contains("fusuma3F_Opened")) {
         return;
      }

      GameObject kojoEN = transform.root.gameObject as GameObject;
      koControlScript = kojoEN.GetComponent<koControl>();
	}

   void OnTriggerStay (Collider colData) {
      Vector3 posi = colData.ClosestPointOnBounds(transform.position);
      if (colData.transform.GetComponent<SetPropaty>() != null) {
         otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
         if (otherPropatyScript.category == "jingi") {
            koControlScript.dmColData(colData.transform.gameObject, posi);
         }
      }
   }
}
