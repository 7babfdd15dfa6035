/*
 * Every frame, keeps this object 1.5 units above the position of NullhmKoshi.
 */
using UnityEngine;

public class KagePos_hm : MonoBehaviour
{
    [HeaderAttribute("位置")]
    public GameObject NullhmKoshi;

    void Start()
    {

    }

    void Update()
    {
        transform.position = NullhmKoshi.transform.position +
                             new Vector3(0.0f, 1.5f, 0.0f);
    }
}
