/*
 * Places two copies of a prefab at spots chosen from the enemy's current area and the story flags.
 * Start spawns both copies hidden, with their first two children off, zero scale and y at 100.
 * SetENposList fills jtPosList with candidate spots for the area name it is given and the flags in
 * GlobalSet.joutaiList. jtHaichi then moves copy 1 or 2 to a random remaining spot and removes
 * that spot, so two calls after one fill never share a spot. SetENposList also keeps the last area
 * name and may send that area's object to the origin when the area changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class jtSet : MonoBehaviour {
	public GameObject jt_prfb;
   GlobalSet GlobalSetScript;
   /// <summary>
   /// Name of the last area recorded by SetENposList; "nashi" means none has been recorded yet.
   /// </summary>
   string nowColList;

   /// <summary>
   /// Unused candidate spots; each inner list holds x, y, z and then the Y Euler angle that
   /// jtHaichi applies.
   /// </summary>
   List<List<float>> jtPosList;
   /// <summary>
   /// Holds jt1 then jt2, so jtHaichi's WhatN of 1 or 2 maps to index 0 or 1.
   /// </summary>
   List<GameObject> jtObjList;
   GameObject jt1;
   GameObject jt2;

	void Start () {
      GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
      nowColList = "nashi";
      jtPosList = new List<List<float>>();
      jtObjList = new List<GameObject>();
      jyataiSetUp();
   }
	
   void jyataiSetUp() {
      jt1 = Instantiate(jt_prfb) as GameObject;
      jt1.name = jt_prfb.name + "1";
      jtObjList.Add(jt1);
      jt2 = Instantiate(jt_prfb) as GameObject;
      jt2.name = jt_prfb.name + "2";
      jtObjList.Add(jt2);

      for (int i =0; i<=1; i++) {
         jt1.gameObject.transform.GetChild(i).gameObject.SetActive(false);
         jt2.gameObject.transform.GetChild(i).gameObject.SetActive(false);
      }
      for (int i = 0; i <= 1; i++) {
         jtObjList[i].transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
         jtObjList[i].transform.position = new Vector3(0.0f, 100.0f, 0.0f);
      }
   }

   void SetENposList(string thisCol) {
      // Each spot is {x, y, z, Y rotation}; the Rev lists put a copy at the origin with no
      // rotation.
      List<float> p1 = new List<float>() {9.224f, -2.477f,  -6.764f, 115.0f};
      List<float> p1Rev = new List<float>() {0.0f, 0.0f,  0.0f, 0.0f};

      List<float> p2 = new List<float>() {3.216f, 3.251f, 22.252f, 90.0f};
      List<float> p2Rev = new List<float>() {0.0f, 0.0f,  0.0f, 0.0f};

      List<float> p3 = new List<float>() {41.56f, -19.021f, 15.824f, 65.0f};   // 字蔵
      List<float> p4 = new List<float>() {29.73f, -11.28f,  12.31f, 95.0f}; 

      // A name that matches no case below leaves the list empty, so a later jtHaichi call returns
      // without moving anything.
      jtPosList.Clear();
      switch (thisCol) { // -------------------------------------------------
         case "IN_1F":
         case "IN_1B":
            jtPosList = new List<List<float>>(){ p1,p1Rev };
            break;
         case "IN_2F":
            if(GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
               jtPosList = new List<List<float>>(){ p1, p2 };
            } else {
               jtPosList = new List<List<float>>(){ p1,p1Rev };
            }
            break;

         case "Hnr_S":
         case "Hnr_W":
            jtPosList = new List<List<float>>(){p2, p2Rev};
            break;
         case "INjocyuTaore":
         case "INjocyuKatsugi":
         case "INhashigoKatsugi":
            jtPosList = new List<List<float>>(){p1, p2};
            break;

         case "Dou_01": // 追い詰められたとき ---------------------------
         case "Dou_02":
         case "Dou_03":
         case "Dou_04":
         case "Dou_05":
         case "Dou_06":
         case "enSetCol_Boss1Rev":
         case "enSetCol_Boss2Rev":
         case "enSetCol_Boss3":
         case "INsaneKatsugi":
            // Together, the four checks below cover every combination of sabuta_Opened and
            // nawa_Downed, so exactly one of them sets the list; jocyu_Katsugi matters only when
            // neither flag is set.
            if((!GlobalSetScript.joutaiList.Contains("sabuta_Opened")) && 
               (!GlobalSetScript.joutaiList.Contains("nawa_Downed")) ) {
               if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")) {
                  jtPosList = new List<List<float>>(){p3,p4};
               } else {
                  jtPosList = new List<List<float>>(){p1Rev,p2Rev};
               }
            }
            if((GlobalSetScript.joutaiList.Contains("sabuta_Opened")) && 
               (!GlobalSetScript.joutaiList.Contains("nawa_Downed")) ) {
                  jtPosList = new List<List<float>>(){p1Rev,p2Rev};
            }
            if((!GlobalSetScript.joutaiList.Contains("sabuta_Opened")) && 
                  (GlobalSetScript.joutaiList.Contains("nawa_Downed")) ) {
               jtPosList = new List<List<float>>(){p3,p1Rev};
            }
            if((GlobalSetScript.joutaiList.Contains("sabuta_Opened")) && 
               (GlobalSetScript.joutaiList.Contains("nawa_Downed")) ) {
               jtPosList = new List<List<float>>(){p1Rev,p2Rev};
            }
            break;

      }

      // 対象スポットの設定 -----------------------------------------------
      if(nowColList == "nashi") {
         nowColList = thisCol;
      } else if( // 調整不要なとき
         (GlobalSetScript.joutaiList.Contains("jocyu_Himei")) || // 自動で。
         (GlobalSetScript.joutaiList.Contains("jocyu_Taore")) ||
         (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")) ||
         (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) ||
         (thisCol == "enSetCol_Boss1Rev") ||
         (thisCol == "enSetCol_Boss2Rev") ||
         (thisCol == "enSetCol_Boss3") ||
         (thisCol == "INsaneKatsugi") ) {
         // 何もしない
      } else if (nowColList != thisCol) {
         if ((nowColList == "INjocyuHimei") || // 自動で他スポットに
            (nowColList == "INjocyuTaore") ||
            (nowColList == "INjocyuKatsugi") ||
            (nowColList == "INhashigoKatsugi")) {
            nowColList = thisCol;
         } else if ((nowColList == "enSetCol_Boss1Rev") || // Boss
            (nowColList == "enSetCol_Boss2Rev") ||
            (nowColList == "enSetCol_Boss3") ||
            (nowColList == "INsaneKatsugi")) {
            nowColList = thisCol;
         } else {
            // When the last area is not one of the names above, its object is looked up by name
            // and moved to the world origin before the new name is stored.
            GameObject oldCol = GameObject.Find(nowColList) as GameObject;
            oldCol.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
            nowColList = thisCol;
         }
      }
   }

   /// <summary>
   /// WhatN picks the copy: 1 moves jt1 and 2 moves jt2.
   /// </summary>
   public void jtHaichi (int WhatN) { // jt offENmesの後
      int randomN = jtPosList.Count;
      if(randomN == 0) {
         return; // ENが１体の時のエラー・アセットストア無償の影響とかで、進めない時が合ったので。
      }
      // Range with int arguments excludes the maximum, so the index runs from 0 to Count-1. For
      // example, with {p1, p2} the first call picks either spot, the removal below leaves the
      // other for the second call, and a third call stops at the empty check.
      int RanTo = UnityEngine.Random.Range(0, randomN); // パターン数の数値を入れる 0~最大数
      jtObjList[WhatN - 1].transform.position = new Vector3(jtPosList[RanTo][0], jtPosList[RanTo][1],  jtPosList[RanTo][2] );
      jtObjList[WhatN - 1].transform.eulerAngles = new Vector3(0.0f, jtPosList[RanTo][3], 0.0f);
      jtPosList.RemoveAt(RanTo);
   }
}
