/*
 * Prints each name in OutCom twice at startup, then fills nijigenList with two two-item string
 * lists, and every frame prints "oku" or "temae" depending on the sign of the mouse scroll wheel
 * axis.
 */
using System.Collections.Generic;
using UnityEngine;

public class MSWtes : MonoBehaviour {

    private List<string> OutCom = new List<string>{"cam_Main", "cam_yuka10" };

    private List<List<string>> nijigenList;//jyouhougata‚í‘½ŽŸŒ³‚É‚µ‚½‚à‚Ì

	// Use this for initialization
	void Start () {
        for (int i = 0; i < OutCom.Count; i++)
        {
            print( OutCom[i]);
        }
        //‚·‚Î‚â‚­”‚¦‚é
        for (int i = 0; i < OutCom.Count; i++)
        {
            print( OutCom[i]);
        }

        List<string> map_setteiList = new List<string> { "map", "namae1" };
        List<string> eki_setteiList = new List<string> { "obj", "namae2" };

        nijigenList = new List<List<string>>();

        // The loop body runs once, so nijigenList ends with exactly two entries, which are the
        // same list objects as the two locals above.
        for (int j = 0; j < 1; j++)//2ŽŸŒ³‚Ì”
        {
            nijigenList.Add(map_setteiList);
            nijigenList.Add(eki_setteiList);
        }

    }
	
	void Update (){



        float a = Input.GetAxis("Mouse ScrollWheel");

        if (a > 0) // foward
        {
            print( "oku");
        }
        if (a < 0) // back
        {
            print("temae");
        }
    }

}
