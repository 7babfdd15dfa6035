/*
 * Passes hits from objects whose SetPropaty category is "jingi" to the ko2 enemy. Start looks up
 * ko2's ko2Control only while kisaka_Opened is set and jikuura_Opened is not. While another
 * collider stays in this trigger, it is sent to dmColData each physics step, together with the
 * point on its bounds nearest this object.
 */
using UnityEngine;

public class kkjkCollide : MonoBehaviour {
   GlobalSet GlobalSetScript;
   ko2Control ko2ControlScript;
   SetPropaty otherPropatyScript;

   void Start () {
      GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
      if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")) {
         return;
      }
      if(GlobalSetScript.joutaiList.Contains("jikuura_Opened")) {
         return;
      }

      GameObject kojoEN = GameObject.Find("ko2") as GameObject;
      ko2ControlScript = kojoEN.GetComponent<ko2Control>();
   }

   void OnTriggerStay (Collider colData) {
      Vector3 posi = colData.ClosestPointOnBounds(transform.position);
      if (colData.transform.GetComponent<SetPropaty>() != null) {
         otherPropatyScript = colData.transform.GetComponent<SetPropaty>();
         if (otherPropatyScript.category == "jingi") {
            ko2ControlScript.dmColData(colData.transform.gameObject, posi);
         }
      }
   }
}
