/*
 * Each physics step, turns this rig toward a point 1.55 units above the player and moves its child
 * nulls by the distance between them, so the boss camera's framing changes as the player comes
 * closer or moves away.
 */
using UnityEngine;

public class mzFCN : MonoBehaviour
{
    private GameObject PC;

    private GameObject Null2;
    private GameObject BossCam00;


    void Start()
    {
        PC = GameObject.Find("PC");

        Null2 = this.transform.Find("mzCamNull_2").gameObject;
        BossCam00 = this.transform.Find("mzCamNull_2/BossCam00").gameObject;

    }

    void FixedUpdate()
    {
        transform.LookAt(PC.transform.position + new Vector3(0, 1.55f, 0));       //プレイヤーを注視

        Vector3 PCpos = PC.transform.position;
        Vector3 thispos = this.transform.position;
        float kyori = Vector3.Distance(thispos, PCpos);

        Null2.transform.localPosition = new Vector3(0, 0, kyori);

        Vector3 BC00Pos;
        BC00Pos = BossCam00.transform.localPosition;
        // For a distance of 20, BossCam00 sits at local y -0.4 and z 3.2. Closer players lower it
        // and push it forward.
        BC00Pos.y = kyori * 0.01f - 0.6f;
        BC00Pos.z = 4.2f + kyori * (-0.05f);

        BossCam00.transform.localPosition = BC00Pos;
    }
}
