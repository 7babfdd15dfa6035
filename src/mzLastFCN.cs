/*
 * Each fixed step holds this object at a fixed x and y while matching the z of col_mz under "mz",
 * and aims it 1.7 units above PC.
 */
using UnityEngine;
public class mzLastFCN : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        PC = GameObject.Find("PC");
        var mzGO = GameObject.Find("mz");
        col_mz = mzGO.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/col_mz").gameObject;
        Null2 = transform.Find("mzCamNull_2").gameObject;
        BossCam03 = transform.Find("mzCamNull_2/BossCam03").gameObject;
    }
    GameObject PC;
    GameObject col_mz;
    GameObject Null2;
    GameObject BossCam03;

    void FixedUpdate()
    {
        var FCNz = col_mz.transform.position.z;
        transform.position = new Vector3(-7.33f, -14.5f, FCNz);
        transform.LookAt(PC.transform.position + new Vector3(0, 1.7f, 0));

        var PCpos = PC.transform.position;
        var mznullpos = transform.position;
        float mznullPCdis = Vector3.Distance(mznullpos, PCpos);

        // Pushing the child forward by the distance to PC puts it near where PC stands; BossCam03
        // then rises and its z shrinks as distance grows, so distance 20 gives y 1.6 and z 2.8.
        Null2.transform.localPosition = new Vector3(0, 0, mznullPCdis);

        var BossCam03Pos = BossCam03.transform.localPosition;
        BossCam03Pos.y = mznullPCdis * 0.2f - 2.4f;
        BossCam03Pos.z = 3.8f + mznullPCdis * -0.05f;
        BossCam03.transform.localPosition = BossCam03Pos;
    }

}
