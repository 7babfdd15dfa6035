/*
 * Places this effect at the PC when it starts, sometimes pushed ahead in the PC's facing. Objects
 * with the two names below get a random yaw, and the effect removes itself after 1.9 seconds.
 */
using UnityEngine;

public class PTpara : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        var gameObject = GameObject.Find("PC");
        var PCmoveScript = gameObject.GetComponent<PCmove>();
        var position = gameObject.transform.position;
        transform.position = position;
        // For these two motion values the effect copies the PC's rotation and moves 2 units along
        // that forward axis before any name-based yaw is applied.
        if (PCmoveScript.nowMotion == -827840423 || PCmoveScript.nowMotion == -1527898105)
        {
            var eulerAngles = gameObject.transform.eulerAngles;
            transform.eulerAngles = eulerAngles;
            transform.Translate(0f, 0f, 2f, Space.Self);
        }
        // Only the rotation is replaced here. Any forward shift from above stays, and other names
        // keep the rotation they already had.
        switch (transform.name)
        {
            case "Para_oya1":
                {
                    // The integer Random.Range leaves out the upper bound, so this picks 0 to 179
                    // degrees and the next case picks -180 to -1, splitting the circle between the
                    // two objects.
                    var rdmAngle1 = Random.Range(0, 180);
                    transform.eulerAngles = new Vector3(0f, rdmAngle1, 0f);
                    break;
                }
            case "Para_oya2":
                {
                    var rdmAngle2 = Random.Range(-180, 0);
                    transform.eulerAngles = new Vector3(0f, rdmAngle2, 0f);
                    break;
                }
        }
        Invoke("Del_Para", 1.9f);
    }

    private void Del_Para()
    {
        Destroy(gameObject);
    }
}
