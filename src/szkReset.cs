/*
 * Lets other scripts restart this object's particle system from its beginning.
 */
using UnityEngine;

public class szkReset : MonoBehaviour
{
    private ParticleSystem sizukuPTS;

    // Use this for initialization
    private void Start()
    {
        sizukuPTS = GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Stop followed by Play restarts the system's cycle, so the effect plays again from its start.
    /// </summary>
    public void shizuku_Reset()
    {
        sizukuPTS.Stop();
        sizukuPTS.Play();
    }
}
