/*
 * Puts an effect at one of five fixed spots picked at random, using a different set of spots for
 * each of two object names, and removes it after 1.9 seconds.
 */
using UnityEngine;

public class PTparaL : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        switch (transform.name)
        {
            case "PT_ParaL1":
                int rdmPos;
                // The integer Random.Range leaves out the upper bound, so this gives 1 to 5 and
                // each case below can be hit. For example, a roll of 3 places it at (8.78, -5.76,
                // 29.4).
                rdmPos = Random.Range(1, 6);
                switch (rdmPos)
                {
                    case 1:
                        transform.position = new Vector3(8.92f, -5.49f, 20f);
                        break;
                    case 2:
                        transform.position = new Vector3(11.4f, -6.81f, 24f);
                        break;
                    case 3:
                        transform.position = new Vector3(8.78f, -5.76f, 29.4f);
                        break;
                    case 4:
                        transform.position = new Vector3(4.91f, -5.47f, 18.58f);
                        break;
                    case 5:
                        transform.position = new Vector3(2.44f, -4.64f, 22.73f);
                        break;
                }
                break;
            case "PT_ParaL2":
                // Gives 6 to 10, matching the second set of five spots.
                rdmPos = Random.Range(6, 11);
                switch (rdmPos)
                {
                    case 6:
                        transform.position = new Vector3(4f, -5.86f, 30.35f);
                        break;
                    case 7:
                        transform.position = new Vector3(6.74f, -4.81f, 24.87f);
                        break;
                    case 8:
                        transform.position = new Vector3(-2f, -5.84f, 18f);
                        break;
                    case 9:
                        transform.position = new Vector3(-3f, -6.11f, 24f);
                        break;
                    case 10:
                        transform.position = new Vector3(-1.11f, -6.66f, 31.2f);
                        break;
                }
                // Other names keep their placed position but are still destroyed on the timer.
                break;
        }
        Invoke("Del_ParaL", 1.9f);
    }

    private void Del_ParaL()
    {
        Destroy(gameObject);
    }
}
