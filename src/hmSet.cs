/*
 * Spawns two copies of a prefab, hides them, and later moves them to spots chosen by a column
 * name. SetENposList fills hmPosList with the candidate spots for a given column string. The
 * choice can depend on flags in GlobalSet.joutaiList, the player's PCmove.bokoName, the player's z
 * position and mzHP. It then updates which column is tracked in nowColList. hmHaichi places copy 1
 * or 2 at a random candidate and removes that candidate, so two placements after one fill never
 * share a spot, and mzHPcheckHM feeds mzHP from outside.
 */
using System.Collections.Generic;
using UnityEngine;

public class hmSet : MonoBehaviour
{
    public GameObject hm_prfb;  //ひまむし

    GlobalSet GlobalSetScript;
    GameObject PC;
    PCmove PCmoveScript;

    /// <summary>
    /// Last column name that SetENposList recorded; "nashi" means none yet, so the first call only
    /// stores its column.
    /// </summary>
    string nowColList;  //埋伏列

    //生成して設置
    List<Vector3> hmPosList;
    /// <summary>
    /// Index 0 holds hm1 and index 1 holds hm2; hmHaichi reads them with 1-based numbers.
    /// </summary>
    List<GameObject> hmObjList;
    GameObject hm1, hm2;

    string sceneName;       //現在シーン名チェック用
    /// <summary>
    /// Stays 0 outside Scene_Dou until mzHPcheckHM sets it, so the enSetCol_Boss3 case there skips
    /// its opening list.
    /// </summary>
    int mzHP;               //Dou_3判定用

    void Start()
    {
        // Needs objects named Global_Null and PC in the scene; they are found once here, and later
        // code reads joutaiList, bokoName and the PC position from them.
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();

        nowColList = "nashi";

        hmPosList = new List<Vector3>();
        hmObjList = new List<GameObject>();

        sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;    //PlayScene名前チェック用
        // Starting at 200 makes the first enSetCol_Boss3 fill take the mzHP > 180 opening list.
        if (sceneName == "Scene_Dou")
        {
            mzHP = 200;
        }

        himamuSetUp();
    }

    //生成して設置
    void himamuSetUp()
    {
        hm1 = Instantiate(hm_prfb);
        // Appending 1 and 2 to the prefab name gives each copy the number that hmHaichi's u
        // argument uses.
        hm1.name = hm_prfb.name + 1;
        hmObjList.Add(hm1);
        hm2 = Instantiate(hm_prfb);
        hm2.name = hm_prfb.name + 2;
        hmObjList.Add(hm2);
        // Turns off the first six children of each copy, so the prefab must have at least six
        // children.
        for (int i = 0; i <= 5; i++)
        {
            hm1.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            hm2.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i <= 1; i++)
        {
            // Zero scale and a height of 100 keep both copies out of sight; hmHaichi sets only
            // their position.
            hmObjList[i].transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            hmObjList[i].transform.position = new Vector3(0.0f, 100.0f, 0.0f);
        }
    }

    //---------行動直後に2発、位置セットしておく---------

    //現在地用
    void SetENposList(string thisCol)
    {
        //座標たち
        Vector3 nn = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 p01a = new Vector3(13.56f, 8.67f, -14.49f);
        Vector3 p04a = new Vector3(10.62f, 0.441f, -19.48f);
        Vector3 hr1 = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 hr2 = new Vector3(-12.75f, 1.98f, -23.99f);
        Vector3 ha2 = new Vector3(8.653f, 2.32f, 21.496f);
        // Float Random.Range can return either bound, so gh0, d02, d04, d05 and d06 get a fresh
        // value on one axis on every call.
        Vector3 gh0 = new Vector3(Random.Range(11.3f, 20f),
                                  -11.8f,
                                   4.47f);
        Vector3 d02 = new Vector3(35.78f, -19.6f,
                                  Random.Range(5.58f, 10.7f));
        Vector3 d03 = new Vector3(32f, -19.58f, 21.95f);
        Vector3 d04 = new Vector3(47.44f, -19.5f,
                                  Random.Range(15.28f, 19.65f));
        Vector3 d05 = new Vector3(42.82f, -19.45f,
                                  Random.Range(-26.98f, -13.94f));
        Vector3 d06 = new Vector3(Random.Range(55.99f, 60.3f),
                                  -17.6f,
                                  -26.87f);
        Vector3 d07 = new Vector3(42.82f, -19.45f, -26.98f);    //桶出現場所
        Vector3 d08 = new Vector3(59.43f, -15.74f, -22.0f);     //桶水耐久場所
        Vector3 dd01 = new Vector3(31.66f, -19.59f, 27.67f);
        Vector3 dd03 = new Vector3(45.85f, -19.59f, 25.24f);
        Vector3 dd06 = new Vector3(9.0f, -14.68f, 24f);
        Vector3 dd07 = new Vector3(7.73f, -15.63f, 20.58f);
        Vector3 dd08 = new Vector3(7.73f, -15.6f, 27.42f);

        // Cleared first so that a column with no matching case, or no matching inner case, leaves
        // the list empty and hmHaichi places nothing; matching cases replace the list rather than
        // add to it.
        hmPosList.Clear();

        switch (thisCol)
        {
            //リスティ戦
            case "IN_1F":
            case "IN_2F":
            case "IN_1B":
                hmPosList = new List<Vector3> { nn, p01a };
                break;

            case "Hnr_S":
                // hr1 is the origin until the handon_Used flag is set, after which this column
                // uses the same pair as Hnr_W.
                if (!GlobalSetScript.joutaiList.Contains("handon_Used"))
                {
                    hmPosList = new List<Vector3> { hr1, ha2 };
                }
                else
                {
                    hmPosList = new List<Vector3> { hr2, ha2 };
                }
                break;

            case "Hnr_W":
                hmPosList = new List<Vector3> { hr2, ha2 };
                break;

            //李子畑私室の甕
            case "INjocyuHimei":
                hmPosList = new List<Vector3> { p01a, p04a };
                break;

            //逃げた先の甕 涅は投げられたら投げられたで受け止める
            case "INjocyuTaore":
            case "INjocyuKatsugi":
            case "INhashigoKatsugi":
                hmPosList = new List<Vector3> { nn, p01a };
                break;

            //---------誰S: 抜刀の刈り穂---------

            case "Dou_01":
            case "Dou_02":
            case "Dou_04":
            case "Dou_05":
            case "Dou_06":
                hmPosList = new List<Vector3> { gh0, d02,
                                                d03, d04, d05, d06 };
                break;

            case "Dou_03":
                //幸火とは再戦だが涅戻しではないので
                if (GlobalSetScript.joutaiList.Contains("sane_Backed"))
                {
                    hmPosList = new List<Vector3> { gh0, d02,
                                                    d03, d04, d05, d06 };
                }
                else
                {
                    // Without the sane_Backed flag, d05 is left out, giving five candidates
                    // instead of six.
                    hmPosList = new List<Vector3> { gh0, d02,
                                                    d03, d04,      d06 };
                }
                break;

            //---------幸火ボスS---------

            case "enSetCol_Boss1Rev":
            //幸火・涅戻の投げられたら
            case "INsaneKatsugi":
                hmPosList = new List<Vector3> { d07, d08 };
                break;

            //岬さんボスS
            case "enSetCol_Boss2Rev":
                // If bokoName matches neither case, the list stays empty from the Clear above.
                switch (PCmoveScript.bokoName)
                {
                    //方舟の桶が水耐久なら
                    case "Dou_yuka7":
                        hmPosList = new List<Vector3> { dd03, gh0, d05 };
                        break;

                    //砲座の桶が水耐久なら
                    case "Dou_yuka9":
                        hmPosList = new List<Vector3> { dd01, gh0, d05 };
                        break;
                }
                break;

            //小夜さんボスS: 高さの高い階から取り分けて配置する。水桶以外
            case "enSetCol_Boss3":
                //戦闘開始時
                if (mzHP > 180)
                {
                    // With mzHP at 200 from scene start, this three-spot list is used; once mzHP
                    // is 180 or below, the choice follows bokoName instead.
                    hmPosList = new List<Vector3> { gh0, d02, d03 };
                }
                //ボスS発動してから
                else
                {
                    switch (PCmoveScript.bokoName)
                    {
                        //御嶽山
                        case "Dou_yuka16":
                            // Example: mzHP 120 gives dd06, dd07, dd08; mzHP 40 with the player at
                            // z 20 gives gh0, dd06, dd08, and at z 30 it gives gh0, dd06, dd07.
                            if (mzHP > 50)
                            {
                                hmPosList = new List<Vector3> { dd06, dd07, dd08 };
                            }
                            else
                            {
                                if (PC.transform.position.z <= 24)
                                {
                                    hmPosList = new List<Vector3> { gh0, dd06, dd08 };
                                }
                                else
                                {
                                    hmPosList = new List<Vector3> { gh0, dd06, dd07 };
                                }
                            }
                            break;

                        //断崖
                        case "Dou_yuka17":
                            hmPosList = new List<Vector3> { gh0, dd07, dd08 };
                            break;
                    }
                }
                break;
        }

        // Only column tracking follows; the position list is already filled whichever path is
        // taken below.
        if (nowColList == "nashi")
        {
            nowColList = thisCol;
        }
        else
        {
            //playerに回収されていく定型のイベントの場合
            if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") ||
                GlobalSetScript.joutaiList.Contains("jocyu_Taore") ||
                GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") ||
                GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) return;
            //ワープの場合
            if (thisCol == "enSetCol_Boss1Rev" || thisCol == "enSetCol_Boss2Rev" ||
                thisCol == "enSetCol_Boss3" || thisCol == "INsaneKatsugi") return;

            //列を変更した場合
            if (nowColList != thisCol)
            {
                //主に涅とかに使った分を回収
                if (nowColList == "INjocyuHimei" ||
                    nowColList == "INjocyuTaore" ||
                    nowColList == "INjocyuKatsugi" ||
                    nowColList == "INhashigoKatsugi"
                ) nowColList = thisCol;
                //おなじく、ワープのばあい
                else if (nowColList == "enSetCol_Boss1Rev" || nowColList == "enSetCol_Boss2Rev" ||
                         nowColList == "enSetCol_Boss3" || nowColList == "INsaneKatsugi")
                    nowColList = thisCol;
                else
                {
                    // Leaving an ordinary column moves the scene object with that exact name to
                    // the origin before tracking the new one. Leaving an event or warp column
                    // skips the move. A call made while an event flag is set, or into a warp
                    // column, returns early and keeps the old name.
                    GameObject.Find(nowColList).transform.position = new Vector3(0.0f, 0.0f, 0.0f);
                    nowColList = thisCol;
                }
            }
        }
    }

    public void hmHaichi(int u)
    {
        // u is 1 or 2 for hm1 or hm2. Example: with six candidates, Random.Range(0, 6) picks an
        // index from 0 to 5, the copy moves there and that entry is removed, so the next call
        // picks from five. An empty list returns without moving anything.
        int countMax = hmPosList.Count;
        if (countMax == 0) return;

        int p = Random.Range(0, countMax);

        hmObjList[u - 1].transform.position = hmPosList[p];

        hmPosList.RemoveAt(p);
    }

    //Dou_3の発狂対策用
    public void mzHPcheckHM(int atai)
    {
        // Read by the enSetCol_Boss3 thresholds of 180 and 50 on the next SetENposList call.
        mzHP = atai;
    }
}
