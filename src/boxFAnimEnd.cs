using UnityEngine;

public class boxFAnimEnd : MonoBehaviour
{
    private uoControl uoControlScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Looks up "uo" by name on each call and switches its unari state off. It throws if no such
    /// object exists.
    /// </summary>
    public void boxFafter_Rev()
    {
        GameObject temp_uo = GameObject.Find("uo");
        uoControlScript = temp_uo.GetComponent<uoControl>();
        uoControlScript.uoUnariOFF();


    }
}
