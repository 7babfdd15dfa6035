/*
 * While this particle effect is alive it calls skControl.offSKatPT every frame, then destroys its
 * object once all its particles are gone.
 */
using UnityEngine;

public class sk_PTautoD : MonoBehaviour
{

    private skControl skControlScript;

    void Start()
    {
        var gameObject = GameObject.Find("sk");
        skControlScript = gameObject.GetComponent<skControl>();
    }

    void Update()
    {
        skControlScript.offSKatPT();
        // IsAlive stays true while particles remain, so the object lives until the last one dies.
        if (!GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
