/*
 * Places four copies of a prefab at positions drawn from candidate lists. kasaSetUp creates the
 * copies with their first three children off and parks them. SetENposList fills ksPosList for an
 * area key and the current GlobalSet.joutaiList entries, and tracks the key in nowColList, moving
 * the previous key's object to the origin when the area changes outside the listed states and boss
 * keys. ksHaichi then moves copy u to a random remaining position and removes it, so calls on one
 * list give different spots. mzHP, set through mzHPcheckKS, chooses among the enSetCol_Boss3
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ksSet : MonoBehaviour
{
    public GameObject ks_prfb;

    GlobalSet GlobalSetScript;
    GameObject PC;
    PCmove PCmoveScript;
    /// <summary>
    /// Starts at 200 only in Scene_Dou, otherwise 0 until mzHPcheckKS sets it; read only by the
    /// enSetCol_Boss3 case.
    /// </summary>
    int mzHP;

    /// <summary>
    /// Area key last recorded by SetENposList; "nashi" means none yet.
    /// </summary>
    string nowColList;
    /// <summary>
    /// Positions still free for ksHaichi; each pick removes one.
    /// </summary>
    List<Vector3> ksPosList;
    /// <summary>
    /// The four copies in order, so index u - 1 is the copy whose name ends in u.
    /// </summary>
    List<GameObject> ksObjList;

    GameObject ks1;
    GameObject ks2;
    GameObject ks3;
    GameObject ks4;

    void Start()
    {
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();
        string scene = SceneManager.GetActiveScene().name;
        if (scene == "Scene_Dou")
        {
            mzHP = 200;
        }
        nowColList = "nashi";
        ksPosList = new List<Vector3>();
        ksObjList = new List<GameObject>();
        // Runs after the lists exist, since kasaSetUp fills ksObjList.
        kasaSetUp();
    }

    void kasaSetUp()
    {
        ks1 = Instantiate(ks_prfb);
        ks1.name = ks_prfb.name + "1";
        ksObjList.Add(ks1);
        ks2 = Instantiate(ks_prfb);
        ks2.name = ks_prfb.name + "2";
        ksObjList.Add(ks2);
        ks3 = Instantiate(ks_prfb);
        ks3.name = ks_prfb.name + "3";
        ksObjList.Add(ks3);
        ks4 = Instantiate(ks_prfb);
        ks4.name = ks_prfb.name + "4";
        ksObjList.Add(ks4);

        // Children 0 to 2 of each copy are switched off, so the prefab needs at least three
        // children.
        for (var i = 0; i <= 2; i++)
        {
            ks1.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            ks2.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            ks3.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            ks4.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (var j = 0; j <= 3; j++)
        {
            // Copies start with zero scale at (0, 100, 0); ksHaichi later changes only their
            // position, not their scale.
            ksObjList[j].transform.localScale = new Vector3(0, 0, 0);
            ksObjList[j].transform.position = new Vector3(0, 100, 0);
        }
    }

    void SetENposList(string thisCol)
    {
        // Shared spot table; several keys reuse the same spots, such as g10 and g11 in the IN_
        // lists.
        Vector3 g1 = new Vector3(15.68f, 0.09f, -7.81f);
        Vector3 g2 = new Vector3(16.41f, 0.44f, -15.82f);
        Vector3 g3 = new Vector3(14.11f, 0.44f, -19.9f);
        Vector3 g4 = new Vector3(11.96f, 0.44f, -24.3f);
        Vector3 g5 = new Vector3(14.19f, 4.45f, -20.16f);
        Vector3 g6 = new Vector3(15.35f, 4.45f, -18.25f);
        Vector3 g7 = new Vector3(9.52f, 4.45f, -18.22f);
        Vector3 g8 = new Vector3(9.39f, 4.45f, -5.93f);
        Vector3 g9 = new Vector3(14.49f, -3.58f, -24.56f);
        Vector3 g10 = new Vector3(16.36f, -3.58f, -14.97f);
        Vector3 g11 = new Vector3(11.88f, -3.58f, -10.59f);

        Vector3 g12 = new Vector3(0.43f, -7.47f, -17.51f);
        Vector3 g13 = new Vector3(4.67f, -9.53f, -5.98f);
        Vector3 g14 = new Vector3(8.26f, -11.08f, 3.297f);
        Vector3 g15 = new Vector3(21.24f, -13.59f, 4.11f);
        Vector3 g16 = new Vector3(24.5f, -14.6f, -4.4f);
        Vector3 g17 = new Vector3(31.64f, -15.6f, -5.32f);

        Vector3 g18 = new Vector3(53.88f, -18.59f, -27.49f);
        Vector3 g19 = new Vector3(59.88f, -17.08f, -24f);
        Vector3 g20 = new Vector3(61.77f, -15.75f, -15.35f);
        Vector3 g21 = new Vector3(59.28f, -11.6f, 4.24f);
        Vector3 g22 = new Vector3(55.25f, -11.6f, 8f);
        Vector3 g23 = new Vector3(48f, -11.6f, 8f);

        Vector3 g24 = new Vector3(54.88f, -15.54f, -19.8f);
        Vector3 g25 = new Vector3(68f, -15.62f, -10.89f);
        Vector3 g26 = new Vector3(64f, -15.97f, -19.42f);

        Vector3 g27 = new Vector3(-4.24f, -14.68f, 20.8f);
        Vector3 g28 = new Vector3(-4.24f, -14.68f, 27.2f);
        Vector3 g29 = new Vector3(7f, -15.56f, 24f);

        // The old list is cleared first, so a key with no case, or enSetCol_Boss3 with a bokoName
        // other than Dou_yuka16 or Dou_yuka17, leaves it empty and ksHaichi then places nothing.
        ksPosList.Clear();
        switch (thisCol)
        {
            case "IN_1F":
                // Without jocyu_Katsugi the 1F list has six spots; with it, four fixed spots at y
                // -3.58 replace them, the same four used by INjocyuTaore and INjocyuKatsugi.
                if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
                {
                    ksPosList = new List<Vector3> {
                        g1, g2, g3, g4, g10, g11
                    };
                }
                else
                {
                    ksPosList = new List<Vector3> {
                        new Vector3(0.3f, -3.58f, -12.97f), new Vector3(0.4f, -3.58f, -10.59f),
                        new Vector3(0.0f, -3.58f, -12.97f), new Vector3(0.0f, -3.58f, -10.59f)
                    };
                }
                break;
            // IN_2F with hashigo_Katsugi uses the same four spots as INhashigoKatsugi.
            case "IN_2F":
                if (!GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                {
                    ksPosList = new List<Vector3> {
                        g5, g6, g7, g8, g10, g11
                    };
                }
                else
                {
                    ksPosList = new List<Vector3> {
                        g2, g9, g10, g11
                    };
                }
                break;
            case "IN_1B":
                if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
                {
                    // Example: PC at z -20 gives g9, g10, g11, g5, g6, g7; at z -10 g10 is left
                    // out.
                    if (PC.transform.position.z <= -18)
                    {
                        ksPosList = new List<Vector3> {
                            g9, g10, g11, g5, g6, g7
                        };
                    }
                    else
                    {
                        ksPosList = new List<Vector3> {
                            g9, g11, g5, g6, g7
                        };
                    }
                }
                else
                {
                    ksPosList = new List<Vector3> {
                        g11, g5, g6, g7
                    };
                }
                break;
            case "INjocyuTaore":
            case "INjocyuKatsugi":
                ksPosList = new List<Vector3> {
                    new Vector3(0.3f, -3.58f, -12.97f), new Vector3(0.4f, -3.58f, -10.59f),
                    new Vector3(0.0f, -3.58f, -12.97f), new Vector3(0.0f, -3.58f, -10.59f)
                };
                break;
            case "INhashigoKatsugi":
                ksPosList = new List<Vector3> {
                    g2, g9, g10, g11
                };
                break;
            case "Dou_01":
            case "Dou_02":
            case "Dou_05":
            case "enSetCol_Boss2Rev":
                // Dou_01, Dou_02, Dou_05 and the Boss2 key share the g12 to g17 list; Dou_03,
                // Dou_04 and Dou_06 share g18 to g23.
                ksPosList = new List<Vector3> {
                    g12, g13, g14, g15, g16, g17
                };
                break;
            case "Dou_03":
            case "Dou_04":
            case "Dou_06":
                ksPosList = new List<Vector3> {
                    g18, g19, g20, g21, g22, g23
                };
                break;
            //ぼす２
            case "INsaneKatsugi":
                ksPosList = new List<Vector3> {
                    new Vector3(0.43f, -7.47f, -20.5f), new Vector3(24.5f, -14.6f, -2.5f),
                    g18, g21
                };
                break;
            //ぼす１
            case "enSetCol_Boss1Rev":
                ksPosList = new List<Vector3> {
                    g24, g25, g26, g12
                };
                break;
            //ぼす３
            case "enSetCol_Boss3":
                // Example: with mzHP 200 on Dou_yuka16 and PC at z 20 the list is g27, g28, (7,
                // -15.56, 30) and g12; at z 30 the third spot becomes (7, -15.56, 18). At mzHP 180
                // or less the lists grow to six spots.
                if (mzHP > 180)
                {
                    switch (PCmoveScript.bokoName)
                    {
                        case "Dou_yuka16":
                            if (PC.transform.position.z <= 24)
                            {
                                ksPosList = new List<Vector3> {
                                    g27, g28, new Vector3(7f, -15.56f, 30f), g12
                                };
                            }
                            else
                            {
                                ksPosList = new List<Vector3> {
                                    g27, g28, new Vector3(7f, -15.56f, 18f), g12
                                };
                            }
                            break;
                        case "Dou_yuka17":
                            if (PC.transform.position.z <= 24)
                            {
                                ksPosList = new List<Vector3> {
                                    g28, g29, g12, g13
                                };
                            }
                            else
                            {
                                ksPosList = new List<Vector3> {
                                    g27, g29, g12, g13
                                };
                            }
                            break;
                    }
                }
                else
                {
                    switch (PCmoveScript.bokoName)
                    {
                        case "Dou_yuka16":
                            // From 51 to 180 the Dou_yuka16 list ignores the PC's z; at 50 or less
                            // the z test applies again.
                            if (mzHP > 50)
                            {
                                ksPosList = new List<Vector3> {
                                    g27, g28, g29, g12, g13, g14
                                };
                            }
                            else
                            {
                                if (PC.transform.position.z <= 24)
                                {
                                    ksPosList = new List<Vector3> {
                                        g27, g28, new Vector3(7f, -15.56f, 30f), g12, g13, g14
                                    };
                                }
                                else
                                {
                                    ksPosList = new List<Vector3> {
                                        g27, g28, new Vector3(7f, -15.56f, 18f), g12, g13, g14
                                    };
                                }
                            }
                            break;
                        case "Dou_yuka17":
                            if (PC.transform.position.z <= 24)
                            {
                                ksPosList = new List<Vector3> {
                                    g28, g29, g12, g13, g14, g15
                                };
                            }
                            else
                            {
                                ksPosList = new List<Vector3> {
                                    g27, g29, g12, g13, g14, g15
                                };
                            }
                            break;
                    }
                }
                break;
        }
        //前のリストがない場合：かなりレアケース
        if (nowColList == "nashi")
        {
            nowColList = thisCol;
        }
        //前のリストがある場合
        else
        {
            //条件あり
            //叫び中
            if (GlobalSetScript.joutaiList.Contains("jocyu_Himei")) { }
            //踏み中
            else if (GlobalSetScript.joutaiList.Contains("jocyu_Taore")) { }
            //拉致中
            else if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")) { }
            //担ぎ中
            else if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) { }
            //ボス戦中
            else if (thisCol == "enSetCol_Boss1Rev" || thisCol == "enSetCol_Boss2Rev" || thisCol == "enSetCol_Boss3" || thisCol == "INsaneKatsugi") { }
            else
            {
                // Example: with none of those states, going from IN_1F to IN_2F moves the object
                // named IN_1F to (0, 0, 0) and records IN_2F; leaving a state or boss key only
                // records the new key.
                if (nowColList != thisCol)
                {
                    // IN_1F & IN_2F（横の部分で上記のUNで踏まれた状態が、続いている場合（重ね矯正））、または、PC拉致中だったり担ぎ中だったときは、、生かしておく
                    if (nowColList == "INjocyuHimei" || nowColList == "INjocyuTaore" || nowColList == "INjocyuKatsugi" || nowColList == "INhashigoKatsugi")
                    {
                        nowColList = thisCol;
                    }
                    else
                    {
                        //ぼす戦中は削除しない
                        if (nowColList == "enSetCol_Boss1Rev" || nowColList == "enSetCol_Boss2Rev" || nowColList == "enSetCol_Boss3" || nowColList == "INsaneKatsugi")
                        {
                            nowColList = thisCol;
                        }
                        else
                        {
                            // GameObject.Find returns only an active object and the result is used
                            // without a check, so an active object named after the previous key
                            // must exist.
                            GameObject myObject = GameObject.Find(nowColList);
                            myObject.transform.position = new Vector3(0, 0, 0);
                            nowColList = thisCol;
                        }
                    }
                }
            }
        }
    }

    public void ksHaichi(int u)
    {
        // Random.Range with int bounds excludes the upper one, so h runs from 0 to g - 1; with g 6
        // it picks 0 to 5 and leaves 5 spots after removal.
        int g = ksPosList.Count;
        // An empty list leaves copy u where it is.
        if (g == 0) { return; }
        int h = Random.Range(0, g);
        // u is 1-based and must be 1 to 4 to index ksObjList.
        ksObjList[u - 1].transform.position = ksPosList[h];
        // Removing the spot keeps later calls from placing two copies at the same position until
        // SetENposList builds a new list.
        ksPosList.RemoveAt(h);
    }

    public void mzHPcheckKS(int atai)
    {
        // Only stored; the boss lists read it the next time SetENposList runs.
        mzHP = atai;
    }
}
