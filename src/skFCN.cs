/*
 * Keeps this rig on the object named "sk" every physics step, aims it at "PC" with a per-scene
 * height offset, and uses their distance to place two child camera points, found once in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class skFCN : MonoBehaviour
{
    private GameObject PC;
    private GameObject sk;
    private GameObject Null2;
    private GameObject BossCam02;
    private string sceneName;

    // Start is called before the first frame update
    void Start()
    {
        PC = GameObject.Find("PC");
        sk = GameObject.Find("sk");

        Null2 = transform.Find("skCamNull_2").gameObject;
        BossCam02 = transform.Find("skCamNull_2/BossCam02").gameObject;
        sceneName = SceneManager.GetActiveScene().name;
    }

    void FixedUpdate()
    {


        transform.position = sk.transform.position;

        switch (sceneName)
        {
            case "Scene":
                // Aims above PC's pivot, 1.65 in "Scene" and 1.7 in "Scene_Dou"; in any other
                // scene the rotation is left unchanged.
                transform.LookAt(PC.transform.position + new Vector3(0.0f, 1.65f, 0.0f));
                break;
            case "Scene_Dou":
                transform.LookAt(PC.transform.position + new Vector3(0.0f, 1.7f, 0.0f));
                break;


        }


        Vector3 position1 = PC.transform.position; // PC
        Vector3 position2 = transform.position;
        float distance = Vector3.Distance(position2, position1);

        Null2.transform.localPosition = new Vector3(0.0f, 0.0f, distance);
        Vector3 temp = BossCam02.transform.localPosition;
        // The camera rises and moves in as distance grows: at 12 units y = 0 and z = 2.2, at 20
        // units y = 1.6 and z = 1.8.
        temp.y = (distance * 0.2f) - 2.4f;
        temp.z = 2.8f + (distance * -0.05f);

        BossCam02.transform.localPosition = temp;


    }
}
