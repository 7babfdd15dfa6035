/*
 * Turns the character in place on the Y axis until it faces a target object, playing a turn
 * animation during the turn. turnPC aims a helper object named gengonPC at the target, sets
 * PCmotion.ATfrag to 6 and sets the animator turn states. Update then rotates the character each
 * frame toward the helper's yaw. When the character is within 3 degrees of that yaw, Update resets
 * ATfrag to 0 and sets the animators to their finishing states. While joutaiList marks something
 * as carried ("jocyu_Katsugi" or "hashigo_Katsugi"), the turn is slower and the carried object's
 * animator is driven along with the player's.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class Turn : MonoBehaviour {

    private GlobalSet GlobalSetScript;
    private PCmotion PCmotionScript;
    private GameObject gengonPC;
    private Vector3 targetP;
    private Animator animator;

    private string sceneName;
    private GameObject jc;
    private Animator animatorJC;
    private GameObject mn;
    private Animator animatorMN;
    private GameObject hsgSkin;
    private Animator animatorHSG;

    /// <summary>
    /// Rewired player 0, read in turnPC for the "FirstPersonViewing" button.
    /// </summary>
    private Player player0;

    // Use this for initialization
    void Start () {
        player0 = ReInput.players.GetPlayer(0);

        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
        PCmotionScript = gameObject.GetComponent<PCmotion>();
        gengonPC = GameObject.Find("gengonPC");
        animator = gameObject.GetComponent<Animator>();

    }


    /// <summary>
    /// Ignored while "FirstPersonViewing" is held or "hashigo_Up" is in joutaiList, leaving ATfrag
    /// and animations unchanged.
    /// </summary>
    private void turnPC(GameObject hit)
    {
        if (player0.GetButton("FirstPersonViewing"))
        {
            return;
        }

        if (GlobalSetScript.joutaiList.Contains("hashigo_Up"))
        {
            return;
        }

        targetP = hit.transform.position;
        // Flattens the target to the character's own height so that LookAt yields a pure yaw with
        // no pitch.
        targetP.y = gameObject.transform.position.y;

        // gengonPC acts as a heading probe: it is moved onto the character and aimed at the
        // target, and Update compares its yaw with the character's.
        gengonPC.transform.position = gameObject.transform.position;
        gengonPC.transform.LookAt(targetP);

        // ATfrag is shared with PCmotion; the value 6 is what makes Update perform the turn.
        PCmotionScript.ATfrag = 6;

        if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
        {

            animator.SetInteger("nowKey", 11);

            if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
            {
                // The scene name is cached here because Update uses it, together with the
                // animators looked up below, when it ends the turn.
                sceneName = SceneManager.GetActiveScene().name;

                switch (sceneName)
                {
                    case "Scene_IN":
                        jc = GameObject.Find("jc");
                        animatorJC = jc.GetComponent<Animator>();
                        animatorJC.SetInteger("jc_Now", 11);
                        break;

                    case "Scene_Dou":
                        mn = GameObject.Find("mn");
                        animatorMN = mn.GetComponent<Animator>();
                        animatorMN.SetInteger("mn_Now", 11);
                        break;
                }
            }


            if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
            {
                hsgSkin = GameObject.Find("hsgSkin");
                animatorHSG = hsgSkin.GetComponent<Animator>();
                animatorHSG.SetInteger("hsg_Now", 11);
            }

        }
        else
        {

            animator.SetInteger("nowKey", 1);

        }

    }





    void Update () {
        // DeltaAngle returns the signed shortest difference in the range -180 to 180. For example,
        // a current yaw of 10 and a target of 350 gives -20, so the character turns negatively at
        // 150 degrees per second. It enters the 3-degree band after about 0.11 seconds.
        if(PCmotionScript.ATfrag == 6)
        {
            float delta = Mathf.DeltaAngle(gameObject.transform.eulerAngles.y, gengonPC.transform.eulerAngles.y);



            if (Mathf.Abs(delta) < 3)
            {
                // Ending the turn hands control back by setting ATfrag to 0. The animators move
                // from their turning states (11 or 1) to finishing states (10 or 0).
                PCmotionScript.ATfrag = 0;

                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                {
                    animator.SetInteger("nowKey", 10);

                    if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
                    {

                        switch (sceneName)
                        {
                            case "Scene_IN":
                                animatorJC.SetInteger("jc_Now", 10);
                                break;

                            case "Scene_Dou":
                                animatorMN.SetInteger("mn_Now", 10);
                                break;
                        }
                    }

                    if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                    {
                        animatorHSG.SetInteger("hsg_Now", 10);
                    }

                }
                else
                {
                    animator.SetInteger("nowKey", 0);
                }
                
                




            }
            else if (delta > 0)
            {

                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                {
                    // While carrying, the turn runs at 100 degrees per second instead of 150. The
                    // step scales with Time.deltaTime, so the speed does not depend on frame rate.
                    gameObject.transform.Rotate(new Vector3(0, 100 * Time.deltaTime, 0));
                }
                else
                {
                    gameObject.transform.Rotate(new Vector3(0, 150 * Time.deltaTime, 0));
                }

            }
            else
            {
                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                {
                    gameObject.transform.Rotate(new Vector3(0, -100 * Time.deltaTime, 0));
                }
                else
                {
                    gameObject.transform.Rotate(new Vector3(0, -150 * Time.deltaTime, 0));
                }
            }

        }



    }


}
