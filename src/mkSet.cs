/*
 * Places up to two copies of the mk_prfb prefab at spots chosen at random from a candidate list.
 * Start makes both copies and parks them at zero scale at (0, 100, 0). SetENposList rebuilds the
 * candidate list from its thisCol argument, flags in GlobalSetScript.joutaiList and, in one case,
 * PCmoveScript.bokoName, and tracks the previous col name in nowColList. mkHaichi moves one copy
 * to a random candidate and removes that candidate, so the list must be filled first or mkHaichi
 * does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class mkSet : MonoBehaviour
{
    /// <summary>
    /// Cloned twice in mokurenSetUp, and the first five children of each clone are switched off.
    /// </summary>
    public GameObject mk_prfb;

    GlobalSet GlobalSetScript;
    GameObject PC;
    PCmove PCmoveScript;

    /// <summary>
    /// Name of the last recorded col, or "nashi" before the first SetENposList call. SetENposList
    /// may later move the GameObject with this name to the origin.
    /// </summary>
    string nowColList;

    /// <summary>
    /// Each entry holds six floats: position x, y, z, then Euler angles x, y, z, read by mkHaichi
    /// at indices 0 to 5. Entries are removed as they are used.
    /// </summary>
    private List<List<float>> mkPosList;
    /// <summary>
    /// Index 0 holds mk1 and index 1 holds mk2. mkHaichi addresses them with a 1-based number.
    /// </summary>
    private List<GameObject> mkObjList;

    private GameObject mk1, mk2;

    void Start()
    {
        // Find returns null when no active object has the name, so a missing Global_Null or PC
        // object makes Start throw.
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();

        nowColList = "nashi";

        mkPosList = new List<List<float>>();

        mkObjList = new List<GameObject>();

        // Both lists must exist before this call, because mokurenSetUp adds the clones to
        // mkObjList.
        mokurenSetUp();
    }

    void mokurenSetUp()
    {
        mk1 = Instantiate(mk_prfb) as GameObject;
        mk1.name = mk_prfb.name + "1";
        mkObjList.Add(mk1);

        mk2 = Instantiate(mk_prfb) as GameObject;
        mk2.name = mk_prfb.name + "2";
        mkObjList.Add(mk2);

        // GetChild throws if the prefab has fewer than five children (indices 0 to 4).
        for (int a = 0; a <= 4; a++)
        {
            mk1.gameObject.transform.GetChild(a).gameObject.SetActive(false);
            mk2.gameObject.transform.GetChild(a).gameObject.SetActive(false);
        }

        for (int b = 0; b <= 1; b++)
        {
            // Zero scale keeps both clones from being seen, and each starts at (0, 100, 0).
            mkObjList[b].transform.localScale = new Vector3(0, 0, 0);
            mkObjList[b].transform.position = new Vector3(0, 100, 0);
        }
    }

    /// <summary>
    /// Keeps only the candidates for one col: the old list is cleared, then replaced by the case
    /// matching thisCol. A thisCol with no case leaves the list empty, and so does enSetCol_Boss3
    /// with a bokoName other than Dou_yuka16 or Dou_yuka17. mkHaichi then places nothing.
    /// </summary>
    void SetENposList(string thisCol)
    {

        // These locals are rebuilt on every call, and several cases share entries such as stlist1
        // and manshilist2.
        List<float> stlist1 = new List<float>()
        {
            8.431f,1.484f,-10.86f,  0,90,0
        };
        List<float> stlist2 = new List<float>()
        {
            15.76f,2.484f,-21.97f,   0,-90,0
        };
        List<float> companylist1 = new List<float>()
        {
            8.922f,4.9f,-16.834f,  0,90,0
        };
        List<float> companylist2 = new List<float>()
        {
            15.99f,5.495f,-13.158f,  0,0,0
        };
        List<float> companylist3 = new List<float>()
        {
            10.978f,9.58f,-13.261f , 0,90,0
        };
        List<float> manshilist1 = new List<float>()
    {
            12.9f,-2.528f,-23.805f,   0,180,0
        };
        List<float> manshilist2 = new List<float>()
    {
            8.431f,-1.528f,-11.588f,  0,90,0
        };
        List<float> dou_01_1 = new List<float>()
    {
            -0.28f,-5.82f,-11.38f,-8,102,0 
        };

        List<float> dou_01_2 = new List<float>()
    {
            7.71f,-10.7f,4.15f,-13,147,0
        };

        List<float> dou_01_3 = new List<float>()
    {
            22.84f,-12.55f,5.58f,-30,-136,0
        };

        List<float> dou_01_4 = new List<float>()
    {
            33.75f,-17.54f,-26.51f,-10,90,0
        };

        List<float> dou_02_1 = new List<float>()
    {
            33.97f,-17.42f,-14.64f,0,92,0
        };

        List<float> dou_02_2 = new List<float>()
    {
            31.94f,-17.65f,11.24f,-15,50,0
        };

        List<float> dou_02_3 = new List<float>()
    {
            48.86f,-17.61f,12.68f,-3,-41,0
        };

        List<float> dou_03_1 = new List<float>()
    {
            46.47f,-17.425f,-1.2f,-8,-94,0
        };

        List<float> dou_03_2 = new List<float>()
    {
            46.72f,-17.35f,-25.06f,-13,-91,0
        };

        List<float> dou_03_3 = new List<float>()
    {
            59.81f,-15.53f,-29.76f,-8,-25,0
        };

        List<float> dou_04_1 = new List<float>()
    {
            52.82f,-11.73f,-1.99f,2,180,0
        };

        List<float> dou_04_2 = new List<float>()
    {
            48.95f,-9.42f,5.998f,0,0,0
        };

        List<float> dou_04_3 = new List<float>()
    {
            36.29f,-10.47f,-23.95f,14,90,0
        };

        List<float> dou_05_1 = new List<float>()
    {
            43.84f,-11.36f,-23.66f,15,-93,0
        };

        List<float> dou_05_2 = new List<float>()
    {
            43.72f,-10.51f,-14.8f,14,-90,0
        };

        List<float> dou_06_1 = new List<float>()
    {
            44.09f,-11.36f,-6.33f,16,-90,0
        };

        List<float> dou_06_2 = new List<float>()
    {
            -4.724f,-13.63f,24.55f,0,90,0
        };

        List<float> boss_3_1 = new List<float>()
    {
            8.04f,-13.19f,33.35f,0,-163,0
        };

        List<float> boss_3_2 = new List<float>() 
    {
            13.51f,-13.21f,26.89f,-5,-136,0
        };

        mkPosList.Clear();

        switch (thisCol)
        {
            case "IN_1F":
                // The same col can give different lists depending on a flag. IN_1F without
                // jocyu_Katsugi yields three candidates (stlist1, stlist2, companylist3); with the
                // flag it yields two.
                if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
                {
                    mkPosList = new List<List<float>>()
                {
                    stlist1,
                    stlist2,
                    companylist3
                };
                }
                else
                {
                    mkPosList = new List<List<float>>()
                {
                    stlist1,
                    manshilist2
                };
                }

                break;

            case "IN_2F":
                if (!GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                {
                    mkPosList = new List<List<float>>()
                {
                    companylist1,
                    companylist2,
                    companylist3
                };
                }
                else
                {
                    mkPosList = new List<List<float>>()
                {
                    manshilist1,
                    manshilist2
                };
                }
                break;

            case "IN_1B":
                if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
                {
                    mkPosList = new List<List<float>>()
                {
                    manshilist1,
                    manshilist2,
                    companylist3
                };
                }
                else
                {
                    mkPosList = new List<List<float>>()
                {
                    stlist1,
                    manshilist2
                };
                }
                break;

            case "INjocyuTaore":
            case "INjocyuKatsugi":
                mkPosList = new List<List<float>>()
            {
                stlist1,
                manshilist2
            };

                break;

            case "INhashigoKatsugi":
                mkPosList = new List<List<float>>()
            {
                manshilist1,
                manshilist2
            };

                break;

            // Three col names share the same Dou_01 candidates.
            case "Dou_01":
            case "enSetCol_Boss1Rev":
            case "enSetCol_Boss2Rev":
                mkPosList = new List<List<float>>()
            {
                dou_01_1,
                dou_01_2,
                dou_01_3
            };
                break;

            case "Dou_02":
                mkPosList = new List<List<float>>()
            {
                dou_01_4,
                dou_02_1,
                dou_02_2
            };
                break;

            case "Dou_03":
                // Here the flag adds an entry: sane_Backed gives three candidates, otherwise there
                // are two.
                if (GlobalSetScript.joutaiList.Contains("sane_Backed"))
                {
                    mkPosList = new List<List<float>>()
                {
                    dou_02_3,
                    dou_03_1,
                    dou_03_2
                };
                }
                else
                {
                    mkPosList = new List<List<float>>()
                {
                    dou_03_1,
                    dou_03_2
                };
                }
                break;

            case "Dou_04":
            case "INsaneKatsugi":
                mkPosList = new List<List<float>>()
            {
                dou_03_3,
                dou_04_1,
                dou_04_2
            };
                break;

            case "Dou_05":
                mkPosList = new List<List<float>>()
            {
                dou_04_3,
                dou_05_1
            };
                break;

            case "Dou_06":
                mkPosList = new List<List<float>>()
            {
                dou_05_2,
                dou_06_1
            };
                break;

            case "enSetCol_Boss3":
                // The first candidate depends on bokoName, while boss_3_1 and boss_3_2 are
                // included for both names.
                switch (PCmoveScript.bokoName)
                {
                    case "Dou_yuka16":
                        mkPosList = new List<List<float>>()
                    {
                        dou_06_2,
                        boss_3_1,
                        boss_3_2
                    };
                        break;

                    case "Dou_yuka17":
                        mkPosList = new List<List<float>>()
                    {
                        dou_01_1,
                        boss_3_1,
                        boss_3_2
                    };
                        break;
                }
                break;
        }


        // The tracking below runs after the list is built, so its early returns never undo the new
        // candidates. The first call only records thisCol.
        if (nowColList == "nashi")
        {
            nowColList = thisCol;
        }
        else
        {
            // While any of these four joutaiList flags is set, nowColList stays as it was.
            if (GlobalSetScript.joutaiList.Contains("jocyu_Himei"))
            {
                return;
            }

            if (GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
            {
                return;
            }

            if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
            {
                return;
            }

            if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
            {
                return;
            }

            // These cols are never recorded after the first call, so nowColList holds one of them
            // only if it was the very first thisCol.
            if (thisCol == "enSetCol_Boss1Rev" || thisCol == "enSetCol_Boss2Rev" || thisCol == "enSetCol_Boss3" || thisCol == "INsaneKatsugi")
            {
                return;
            }

            // Receiving the same col again changes nothing.
            if (nowColList != thisCol)
            {
                // Leaving one of these cols records the new one without moving any object.
                if (nowColList == "INjocyuHimei" ||
                   nowColList == "INjocyuTaore" ||
                   nowColList == "INjocyuKatsugi" ||
                   nowColList == "INhashigoKatsugi")
                {
                    nowColList = thisCol;
                    return;
                }
                else if (nowColList == "enSetCol_Boss1Rev" ||
                  nowColList == "enSetCol_Boss2Rev" ||
                  nowColList == "enSetCol_Boss3" ||
                  nowColList == "INsaneKatsugi")
                {
                    nowColList = thisCol;
                    return;
                }


                // Example: with nowColList "Dou_01" and thisCol "Dou_02", the object named Dou_01
                // moves to (0, 0, 0) and "Dou_02" becomes current. If no active object has that
                // name, Find returns null and this line throws.
                GameObject.Find(nowColList).transform.position = new Vector3(0, 0, 0);
                nowColList = thisCol;
            }
        }

    }

    /// <summary>
    /// u is 1-based: 1 moves mk1 and 2 moves mk2. Any other value is out of range for mkObjList and
    /// throws.
    /// </summary>
    public void mkHaichi(int u)
    {
        int number = mkPosList.Count;

        if (number == 0)
        {
            return;
        }

        // The int overload excludes the maximum, so randum runs from 0 to number - 1. Example:
        // with three candidates, mkHaichi(1) takes one and leaves two for mkHaichi(2), so the
        // clones never share an entry.
        int randum = Random.Range(0, number);

        mkObjList[u - 1].transform.position = new Vector3(mkPosList[randum][0], mkPosList[randum][1], mkPosList[randum][2]);
        mkObjList[u - 1].transform.eulerAngles = new Vector3(mkPosList[randum][3], mkPosList[randum][4], mkPosList[randum][5]);

        // Removing the used entry keeps later calls off it. Once the list is empty, calls return
        // early until SetENposList refills it.
        mkPosList.RemoveAt(randum);
    }
}
