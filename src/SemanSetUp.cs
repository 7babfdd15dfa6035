/*
 * Tints this object's shared material half grey and half transparent, then each frame makes it
 * light grey and opaque while PC's bokoName is "doman".
 */
using UnityEngine;

public class SemanSetUp : MonoBehaviour
{
    MeshRenderer semanRend;
    GameObject PC;
    PCmove PCmoveScript;

    void Awake()
    {
        semanRend = GetComponent<MeshRenderer>();
        // Changing sharedMaterial changes every renderer that uses this material.
        semanRend.sharedMaterial.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 0.5f));
    }

    void Start()
    {
        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PCmoveScript.bokoName == "doman")
        {
            semanRend.sharedMaterial.SetColor("_Color", new Color(0.8f, 0.8f, 0.8f, 1));
        }
        else
        {
            semanRend.sharedMaterial.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
    }

    private void OnDestroy()
    {
        // Sets the shared material back to opaque white.
        semanRend.sharedMaterial.SetColor("_Color", new Color(1, 1, 1, 1));
    }
}
