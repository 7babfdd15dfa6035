/*
 * Spawns the player character at scene start and places it. Start finds the Global_Null object and
 * caches its components. It then instantiates one of two prefabs, chosen by whether
 * GlobalSet.joutaiList contains "shisyou_PC", and passes the clone to clonePC. clonePC switches
 * renderers on the clone's children and writes a four-float entry {x, y, z, yaw} into the shared
 * GlobalSet.stList, chosen mainly by GlobalSet.EVcamfrag. It then copies that entry onto the
 * clone's transform. Some cases also show a name card through CheckON, trigger Obj_kouka effects,
 * or schedule a delayed achievement unlock with Invoke.
 */
using System.Collections.Generic;
using UnityEngine;

public class PCsetUp : MonoBehaviour {

    /// <summary>
    /// Filled in Start from components on Global_Null, so clonePC depends on Start having run
    /// first.
    /// </summary>
    private GlobalSet GlobalSetScript;
    private CheckON CheckONScript;
    private Obj_kouka Obj_koukaScript;
    private SaveLoad SaveLoadScript;
    
    /// <summary>
    /// PC_prfb is spawned when joutaiList lacks "shisyou_PC" and siPC_prfb when it contains it.
    /// clonePC expects different child counts from the two prefabs.
    /// </summary>
    public GameObject PC_prfb;
    public GameObject siPC_prfb;
    /// <summary>
    /// The spawned clone that clonePC toggles and positions.
    /// </summary>
    private GameObject PC;



    // Use this for initialization
    void Start () {

        // Global_Null must exist and carry all four components when Start runs, otherwise the
        // GetComponent calls or the later field accesses fail.
        GameObject globalnul = GameObject.Find("Global_Null");
        GlobalSetScript = globalnul.GetComponent<GlobalSet>();
        CheckONScript = globalnul.GetComponent<CheckON>();
        Obj_koukaScript = globalnul.GetComponent<Obj_kouka>();
        SaveLoadScript = globalnul.GetComponent<SaveLoad>();

        

        if (!(GlobalSetScript.joutaiList.Contains("shisyou_PC")))
        {
            PC = Instantiate(PC_prfb);
            // Instantiate appends "(Clone)" to the name by default. Renaming keeps the prefab's
            // own name, while the siPC_prfb clone is named "PC" instead.
            PC.name = (PC_prfb.name);
        }
        else
        {
            PC = Instantiate(siPC_prfb);
            PC.name = "PC";
        }

        // Runs only after PC has been assigned, because every step in clonePC reads from the
        // clone.
        clonePC();

    }





    /// <summary>
    /// Sets child visibility and then placement. Every branch stores a new list into
    /// GlobalSet.stList, and the last two lines read indices 0 to 3 from that list.
    /// </summary>
    private void clonePC()
    {

        // The PC_prfb layout needs at least seven children (0 to 6) and the siPC_prfb layout needs
        // at least eight (0 to 7), because GetChild with a missing index throws.
        if (!(GlobalSetScript.joutaiList.Contains("shisyou_PC")))
        {

            // With "kamen_ON" present, children 0 to 5 are shown and child 6 is hidden. Otherwise
            // child 0 is hidden and children 1 to 6 are shown. Children 1 to 5 are visible either
            // way, and exactly one of child 0 and child 6 is on.
            if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
            {

                for(int i = 0; i <= 5; i++)
                {
                    GameObject PCbody = PC.gameObject.transform.GetChild(i).gameObject;
                    PCbody.GetComponent<Renderer>().enabled = true;
                }
                
                GameObject PCbody6 = PC.gameObject.transform.GetChild(6).gameObject;
                PCbody6.GetComponent<Renderer>().enabled = false;

            }
            else
            {
                GameObject PCbody = PC.gameObject.transform.GetChild(0).gameObject;
                PCbody.GetComponent<Renderer>().enabled = false;
                for(int i = 1; i <= 6; i++)
                {
                    GameObject PCbody1 = PC.gameObject.transform.GetChild(i).gameObject;
                    PCbody1.GetComponent<Renderer>().enabled = true;
                }
            }



        }
        else
        {
            // In the siPC_prfb layout all eight children are shown, with no "kamen_ON" check.
            for (int i = 0; i <= 7; i++)
            {
                GameObject PCbody1 = PC.gameObject.transform.GetChild(i).gameObject;
                PCbody1.GetComponent<Renderer>().enabled = true;
            }

        }


        // Empties the shared list before a case below replaces it with a fresh four-element list.
        GlobalSetScript.stList.Clear();



        // Each case stores {x, y, z, yaw in degrees}. Index 3 becomes the Y Euler angle.
        switch (GlobalSetScript.EVcamfrag)
        {

            case 0:

                // When EVcamfrag is 0, the spawn point is chosen by SaveLoad.savePos instead, from
                // values 0 to 5. For example, savePos 1 places the clone at (0, -1.16, -6.8)
                // facing 180 degrees.
                switch (SaveLoadScript.savePos)
                {

                    case 0:
                        GlobalSetScript.stList = new List<float> { 0, 0, 0, 0 };
                        break;

                    case 1:
                        GlobalSetScript.stList = new List<float> { 0, -1.16f, -6.8f, 180 };
                        break;

                    case 2:
                        GlobalSetScript.stList = new List<float> { -3.81f, 0.01f, 11.5f, 5 };
                        break;

                    case 3:
                        GlobalSetScript.stList = new List<float> { 12.91f, 6.45f, -5.69f, -90 };
                        break;

                    case 4:
                        GlobalSetScript.stList = new List<float> { 49, -19.42f, 25.87f, -10 };
                        break;

                    case 5:
                        GlobalSetScript.stList = new List<float> { 10.6f, -3.56f, -16.54f, -180 };
                        break;
                }



                break;


            case 2:
                GlobalSetScript.stList = new List<float> { 7.14f, 0.238f, -8.425f, 90 };
                break;



            case 3:
                GlobalSetScript.stList = new List<float> { 5.8f, 0.44f, -8.246f, -90 };
                break;



            case 4:
                GlobalSetScript.stList = new List<float> { 9.54f, 4.45f, -11, 90 };
                break;



            case 5:
                GlobalSetScript.stList = new List<float> { 8.5f, 4.45f, -11.4f, -90 };
                break;

            case 6:
                GlobalSetScript.stList = new List<float> { 16.2f, 4.45f, -11, -90 };
                break;

            case 7:
                GlobalSetScript.stList = new List<float> { 17.2f, 4.45f, -10.56f, 90 };
                break;

            case 8:
                GlobalSetScript.stList = new List<float> { 13.04f, 4.45f, -25.65f, -90 };
                break;

            case 9:
                GlobalSetScript.stList = new List<float> { 13.95f, 4.45f, -26.1f, 90 };
                break;

            case 10:
                GlobalSetScript.stList = new List<float> { 12.9f, 11.74f, -24.02f, 180 };
                break;

            case 11:
                GlobalSetScript.stList = new List<float> { 12.9f, 11.50f, -22.71f, 0 };
                break;

            case 12:
                GlobalSetScript.stList = new List<float> { -11.86f, 1.98f, -20.33f, -90 };
                break;

            case 13:
                GlobalSetScript.stList = new List<float> { -10.9f, 2.05f, -20.53f, 90 };
                break;

            case 14:
                GlobalSetScript.stList = new List<float> { 5.6f, 1.96f, 19.96f, 0 };
                break;

            case 15:
                GlobalSetScript.stList = new List<float> { 5.4f, 2.05f, 18.94f, 180 };
                break;

            case 16:
                GlobalSetScript.stList = new List<float> { -11.91f, 2, -19.92f, 30 };
                break;

            case 17:
                GlobalSetScript.stList = new List<float> { -11.57f, 2.35f, -17.71f, 0 };
                break;



            case 19:
                GlobalSetScript.stList = new List<float> { 9.33f, -3.58f, -21.95f, 0 };
                break;



            case 22:
                GlobalSetScript.stList = new List<float> { -13.387f, 2.47f, -17.77f, -90 };
                break;



            case 24:
                GlobalSetScript.stList = new List<float> { 9.24f, -3.58f, -22.76f, -155 };
                break;



            case 25:
                GlobalSetScript.stList = new List<float> { 8.42f, 0.44f, -15.84f, -90 };
                break;



            case 26:
                GlobalSetScript.stList = new List<float> { 8.42f, 0.44f, -15.84f, -90 };
                break;



            case 27:
                GlobalSetScript.stList = new List<float> { 9.48f, 4.45f, -5.99f, 0 };
                break;



            case 28:
                GlobalSetScript.stList = new List<float> { 8.63f, -3.58f, -22.76f, -140 };
                break;

            case 29:
                GlobalSetScript.stList = new List<float> { 6.35f, -3.58f, -19.45f, -90 };

                // LangN picks the name-card key: 0 gives no suffix, 1 gives "_E", 2 gives "_H" and
                // 3 gives "_C". Any other value shows no card.
                switch (GlobalSetScript.LangN)
                {
                    case 0:
                        CheckONScript.nafudahyouji("nafuda_05");
                        break;
                    case 1:
                        CheckONScript.nafudahyouji("nafuda_05_E");
                        break;
                    case 2:
                        CheckONScript.nafudahyouji("nafuda_05_H");
                        break;
                    case 3:
                        CheckONScript.nafudahyouji("nafuda_05_C");
                        break;
                }


                // Invoke resolves the method by its string name, so renaming GetDazeAchieve4
                // without changing this string stops the unlock. The unlock fires 9 seconds after
                // spawning.
                Invoke("GetDazeAchieve4", 9f);
                break;

            case 30:
                GlobalSetScript.stList = new List<float> { 6.35f, -3.58f, -19.45f, -90 };

                break;

            case 31:
                GlobalSetScript.stList = new List<float> { 7.85f, -3.58f, -19.58f, 90 };

                break;

            case 32:
                GlobalSetScript.stList = new List<float> { 13.47f, -3.58f, -15.37f, -43.3f };
                // Besides positioning, this case starts an Obj_kouka effect. Case 33 starts its B
                // counterpart.
                Obj_koukaScript.saneKikanA_yobu();
                break;

            case 33:
                GlobalSetScript.stList = new List<float> { 8.62f, -3.58f, -14.63f, -175 };
                Obj_koukaScript.saneKikanB_yobu();
                break;



            // EVcamfrag 40, 41 and 42 share the origin spawn with zero yaw.
            case 40:
            case 41:
            case 42:
                GlobalSetScript.stList = new List<float> { 0, 0, 0, 0 };
                break;



            case 50:
                GlobalSetScript.stList = new List<float> { -11.86f, 3.96f, -24.07f, -90 };
                break;



            case 51:
                GlobalSetScript.stList = new List<float> { -11.86f, 1.98f, -21.83f, -90 };
                break;



            case 52:
                GlobalSetScript.stList = new List<float> { 1.81f, 3.96f, 22.20f, 180 };
                break;

            case 53:
                GlobalSetScript.stList = new List<float> { 3.93f, 2.32f, 22.67f, 90 };
                break;

            case 54:
                GlobalSetScript.stList = new List<float> { 16.32f, 4.45f, -23.55f, 180 };
                break;

            case 55:
                GlobalSetScript.stList = new List<float> { 16.32f, 0.44f, -18.98f, 0 };
                break;

            case 56:
                GlobalSetScript.stList = new List<float> { 12.95f, 0.44f, -26.85f, 90 };
                break;

            case 57:
                GlobalSetScript.stList = new List<float> { 8.45f, -3.58f, -26.85f, -90 };
                break;

            case 58:
                GlobalSetScript.stList = new List<float> { 13.15f, 6.45f, -5.65f, -90 };
                break;

            case 59:
                GlobalSetScript.stList = new List<float> { 15.99f, 4.447f, -5.65f, 90 };
                break;

            case 60:
                GlobalSetScript.stList = new List<float> { 12.905f, 8.648f, -8.85f, 180 };
                break;

            case 61:
                GlobalSetScript.stList = new List<float> { 12.905f, 6.45f, -5.75f, 0 };
                break;

            case 62:
                GlobalSetScript.stList = new List<float> { 0, 0, 0, 0 };
                break;

            case 63:
                GlobalSetScript.stList = new List<float> { 0, 0.02f, -18.54f, 45 };

                // Unlike case 29, only LangN 1 gets a suffixed key; 0, 2 and 3 share the base
                // "nafuda_03".
                switch (GlobalSetScript.LangN)
                {
                    case 0:
                    case 2:
                    case 3:
                        CheckONScript.nafudahyouji("nafuda_03");
                        break;
                    case 1:
                        CheckONScript.nafudahyouji("nafuda_03_E");
                        break;
                }

                Invoke("GetDazeAchieve2", 1.5f);
                break;

            case 64:
                // The position comes from setPosIkemawari, which also removes the last joutaiList
                // entry. Case 66 uses the same lookup without the name card.
                setPosIkemawari();

                switch (GlobalSetScript.LangN)
                {
                    case 0:
                    case 2:
                    case 3:
                        CheckONScript.nafudahyouji("nafuda_04");
                        break;
                    case 1:
                        CheckONScript.nafudahyouji("nafuda_04_E");
                        break;
                }

                Invoke("GetDazeAchieve3", 1.5f);
                break;

            case 65:
                GlobalSetScript.stList = new List<float> { 58.97f, -15.7f, -13.11f, 0 };
                break;

            case 66:
                setPosIkemawari();
                break;



            case 70:
                GlobalSetScript.stList = new List<float> { 14.14f, -3.58f, -16.128f, -40.37f };
                Obj_koukaScript.inBedRoom_yobu();

                break;

            case 71:
                GlobalSetScript.stList = new List<float> { 8.62f, -3.585f, -14.63f, -175 };
                break;



            case 80:
                // Reuses a position stored on GlobalSet. Only the Y component of kusabiPCrot is
                // kept, because the transform receives yaw alone.
                float kx = GlobalSetScript.kusabiPCpos.x;
                float ky = GlobalSetScript.kusabiPCpos.y;
                float kz = GlobalSetScript.kusabiPCpos.z;
                float kry = GlobalSetScript.kusabiPCrot.y;
                GlobalSetScript.stList = new List<float> { kx, ky, kz, kry };
                break;



            case 81:
                GlobalSetScript.stList = new List<float> { 8.467f, 4.45f, -8.367f, -90 };
                break;

            case 82:
                GlobalSetScript.stList = new List<float> { 8.0324f, 4.445f, -7.48260f, 180 };
                break;

            case 83:
                GlobalSetScript.stList = new List<float> { 8.72f, -3.585f, -15.06f, 45 };
                break;

            case 84:
                GlobalSetScript.stList = new List<float> { 42.39f, -19.593f, 16.043f, -145 };
                break;

            case 85:
                GlobalSetScript.stList = new List<float> { 30.85f, -11.6f, 12.61f, 0 };
                break;

            case 86:
                GlobalSetScript.stList = new List<float> { 42.65f, -19.58f, 15.90f, -160 };
                break;

            case 87:
                GlobalSetScript.stList = new List<float> { 40, -11.64f, 4.82f, 0 };
                break;

            case 88:
                GlobalSetScript.stList = new List<float> { -2.75f, -14.68f, 24, -90 };
                break;

            case 89:
                GlobalSetScript.stList = new List<float> { 39.55f ,-11.63f, 10.84f , 0 };
                break;



            case 100:
                GlobalSetScript.stList = new List<float> { -17.45f, 2.08f, -8f, 90 };
                break;



            case 101:
                GlobalSetScript.stList = new List<float> { 67.28f, 1.99f, 5.73f, -90 };
                break;






        }

        // Applies the chosen entry. X and Z rotation are forced to 0, so any tilt in the prefab's
        // root rotation is discarded.
        PC.transform.position = new Vector3(GlobalSetScript.stList[0], GlobalSetScript.stList[1], GlobalSetScript.stList[2]);
        PC.transform.eulerAngles = new Vector3(0, GlobalSetScript.stList[3], 0);


    }



    /// <summary>
    /// Reads the character at index 15 (the 16th character) of the last joutaiList entry and looks
    /// it up in a table chosen by EVcamfrag (64 or 66). For example, under 64 the digit "3" gives
    /// (-2.18, -0.37, 7.0) with yaw 20. joutaiList must be non-empty and its last entry at least 16
    /// characters long, or the index or the Substring call throws.
    /// </summary>
    private void setPosIkemawari()
    {
        int num = GlobalSetScript.joutaiList.Count;
        string tmpStr = GlobalSetScript.joutaiList[num - 1];
        string idou = tmpStr.Substring(15, 1);

        if (GlobalSetScript.EVcamfrag == 64)
        {
            switch (idou)
            {
                case "1":
                    GlobalSetScript.stList = new List<float> { 7.02f, -0.5f, -0.3542f, -20 };
                    break;

                case "2":
                    GlobalSetScript.stList = new List<float> { 9.23f, -0.4f, 9.25f, -45 };
                    break;

                case "3":
                    GlobalSetScript.stList = new List<float> { -2.18f, -0.37f, 7.0f, 20 };
                    break;

                case "5":
                    GlobalSetScript.stList = new List<float> { 10.6f, -0.26f, 5.516f, -35 };
                    break;

                // Under EVcamfrag 64, digits "4" and "6" share one spot. Under 66, each digit 1 to
                // 6 has its own spot.
                case "6":
                case "4":
                    GlobalSetScript.stList = new List<float> { 4.215f, -0.3f, 10.7f, -45 };
                    break;

                case "7":
                    GlobalSetScript.stList = new List<float> { 3.632f, -0.6f, 1.766f, -10 };
                    break;
            }

        }
        if (GlobalSetScript.EVcamfrag == 66)
        {
            switch (idou)
            {
                case "1":
                    GlobalSetScript.stList = new List<float> { 29.62f, -19.54f, 30.66f, 30 };
                    break;

                case "2":
                    GlobalSetScript.stList = new List<float> { 31.73f, -19.55f, 27.81f, 30 };
                    break;

                case "3":
                    GlobalSetScript.stList = new List<float> { 35.6f, -19.55f, 25.07f, 10 };
                    break;

                case "4":
                    GlobalSetScript.stList = new List<float> { 40, -18.76f, 22, 0 };
                    break;

                case "5":
                    GlobalSetScript.stList = new List<float> { 44.05f, -19.55f, 24.95f, -10 };
                    break;

                case "6":
                    GlobalSetScript.stList = new List<float> { 47.16f, -19.52f, 26.53f, -20 };
                    break;
            }
        }

        // The last entry is removed whether or not its digit matched, so it is consumed by this
        // one spawn.
        GlobalSetScript.joutaiList.RemoveAt(num - 1);

    }







    /// <summary>
    /// These three methods are reached only through the Invoke strings in clonePC.
    /// </summary>
    private void GetDazeAchieve2()
    {
        GlobalSetScript.UnlockAchieve("acv02");
    }

    private void GetDazeAchieve3()
    {
        GlobalSetScript.UnlockAchieve("acv03");
    }

    private void GetDazeAchieve4()
    {
        GlobalSetScript.UnlockAchieve("acv04");
    }


}
