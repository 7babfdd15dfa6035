/*
 * Drives the player character: Update plays footstep sounds and FixedUpdate moves a
 * CharacterController from Rewired player 0 input. Update casts a ray straight down each frame and
 * stores the hit object's name and height in bokoName and bokoY. FixedUpdate reads these to choose
 * sliding, falling or normal movement. A "soutaiIDOU" entry in GlobalSet.joutaiList selects the
 * control scheme: without it, input moves the character along its own facing (tank style); with
 * it, movement is relative to NowCam's current camera. Falling onto certain named ground fades the
 * screen and calls PCcollide.gameover. Start must run first, because every other method uses the
 * references it caches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using System.Linq;

public class PCmove : MonoBehaviour
{
    private GameObject Global_Null;
    private GlobalSet GlobalSetScript;
    private NowCam NowCamScript;
    private Fade FadeScript;
    private Image fadePanel;
    private PCmotion PCmotionScript;
    private PCcollide PCcollideScript;
    private Animator animator;
    /// <summary>
    /// Holds the Animator fullPathHash of layer 0 seen on the last change, so Update reacts only
    /// when the state or the floor surface changes.
    /// </summary>
    public int nowMotion;

    /// <summary>
    /// Last zaishitu value read from the floor's SetPropaty. It starts as "nashi", so the first
    /// floor with any other value counts as a change.
    /// </summary>
    private string boko_zaishitu;
    private GameObject ef_kagami;
    /// <summary>
    /// Movement speeds in units per second, before multiplying by Time.deltaTime: walk (Fspeed),
    /// run while "Run/Turn" is held (Dspeed) and backward (Bspeed).
    /// </summary>
    public float Fspeed = 2f;
    public float Dspeed = 4f;
    public float Bspeed = 1.5f;
    private RaycastHit bokoUnder;
    /// <summary>
    /// Name of the object hit by the downward ray in Update. FixedUpdate switches on it while
    /// airborne, and it keeps its old value on frames where the ray misses.
    /// </summary>
    public string bokoName;
    private float bokoY;

    /// <summary>
    /// Kept across FixedUpdate calls. Branches that don't reassign it let gravity keep building up
    /// its y component.
    /// </summary>
    private Vector3 moveDirection;
    private CharacterController controller;

    public float Rspeed = 100;
    /// <summary>
    /// Downward acceleration subtracted from moveDirection.y each step. Branches set it to 20, 15
    /// or 200 depending on ground contact and camera.
    /// </summary>
    private float gravity = 20;

    public AudioClip SE_ishiWalk, SE_itaWalk, SE_hashiWalk, SE_ishiRun, SE_itaRun, SE_hashiRun, SE_sakebi;

    private GameObject imaCam;
    private Transform CamPos;
    private Vector3 Camforward;
    private Vector3 ido;
    private Vector3 newDir;
    private Vector3 maeDir;
    /// <summary>
    /// Camera-relative input already scaled for walk, run and carry. These are stored while camera
    /// input is live and replayed while NowCam.InputSonomamaFrag is set.
    /// </summary>
    private Vector3 maeDirectionF;
    private Vector3 maeDirectionD;
    private Vector3 maeDirectionK;
    /// <summary>
    /// Scales stick input into ido, the vector used only to decide which way to face, not how far
    /// to move.
    /// </summary>
    private float runspeed = 0.2f;
    private Player player0;
    static Dictionary<string, int> fw;
    static Dictionary<string, int> fx;
    void Start()
    {
        // Rewired player 0 supplies every axis and button read below.
        player0 = ReInput.players.GetPlayer(0);             //ReWired読み込み
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        NowCamScript = Global_Null.GetComponent<NowCam>();
        FadeScript = Global_Null.GetComponent<Fade>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        PCmotionScript = this.GetComponent<PCmotion>();
        PCcollideScript = this.GetComponent<PCcollide>();
        animator = this.GetComponentInChildren<Animator>();

        controller = GetComponent<CharacterController>();
        nowMotion = 0;
        boko_zaishitu = "nashi";
        ef_kagami = GameObject.Find("ef_kagami");
    }

    void Update()
    {
        // An EVcamfrag of 1000 skips the whole frame, including the ground ray, so bokoName and
        // bokoY keep their last values.
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            return;
        }

        Vector3 start = this.transform.position;
        RaycastHit hit = new RaycastHit();
        // The ray starts at the character's pivot and has no length limit. A miss ends the frame
        // before anything else runs.
        if (Physics.Raycast(start, Vector3.down, out hit))
        {
            bokoName = hit.transform.name;
            bokoY = hit.point.y;
        }
        else
        {
            return;
        }

        // Only floors carrying SetPropaty with category "yuka" can change footstep sounds; any
        // other hit object ends the frame here.
        if (hit.transform.GetComponent<SetPropaty>() == null)
        {
            return;
        }

        SetPropaty info = hit.transform.GetComponent<SetPropaty>();
        if (info.category != "yuka")
        {
            return;
        }

        // EVcamfrag from 50 through 61 inclusive also suppresses footstep changes.
        if (GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 61)
        {
            return;
        }


        // Sound is touched only when the animator state hash or the floor surface differs from the
        // stored pair, so playSE_pc1 runs once per change instead of every frame.
        if (animator.GetCurrentAnimatorStateInfo(0).fullPathHash == nowMotion && info.zaishitu == boko_zaishitu)
        {
            return;
        }
        else
        {
            // Both values are stored before the switch, so each new state and surface pair is
            // handled exactly once, even when no clip matches.
            nowMotion = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
            boko_zaishitu = info.zaishitu;

            // The seven hashes listed first choose the walk clip set, the single next hash chooses
            // the run clip set, and every other state stops the sound. For the walk or run states,
            // a surface other than the three named ones plays nothing and leaves the current sound
            // as it was.
            switch (nowMotion)
            {
                case 780189661:
                case 2104927455:
                case -1878564551:
                case -1527898105:
                case -1341365474:
                case -728792386:
                case -455947031:
                    switch (boko_zaishitu)
                    {
                        case "ishi":
                            PCmotionScript.playSE_pc1("ON", SE_ishiWalk, 0.85f);
                            break;
                        case "ita":
                            PCmotionScript.playSE_pc1("ON", SE_itaWalk, 0.85f);
                            break;
                        case "hashi":
                            PCmotionScript.playSE_pc1("ON", SE_hashiWalk, 0.85f);
                            break;
                        default:
                            break;
                    }
                    break;
                case -827840423:
                    switch (boko_zaishitu)
                    {
                        case "ishi":
                            PCmotionScript.playSE_pc1("ON", SE_ishiRun, 0.85f);
                            break;
                        case "ita":
                            PCmotionScript.playSE_pc1("ON", SE_itaRun, 0.85f);
                            break;
                        case "hashi":
                            PCmotionScript.playSE_pc1("ON", SE_hashiRun, 0.85f);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // The clip passed with "Stop" is SE_ishiWalk whatever the surface is.
                    PCmotionScript.playSE_pc1("Stop", SE_ishiWalk, 0.85f);
                    break;
            }
        }
    }

    /// <summary>
    /// Each check below that returns does so before controller.Move, so on that step the character
    /// gets neither movement nor gravity.
    /// </summary>
    void FixedUpdate()
    {
        // Any EVcamfrag of 1 or more freezes movement. The fall branch sets it to 1, which halts
        // this method after game over.
        if (GlobalSetScript.EVcamfrag >= 1)
        {
            return;
        }
        // Over "kabe_fall_dead" or "tani", the attack check is skipped so a fall can't be stopped
        // by ATfrag. PCmotion.efKGModosu is then called whenever ef_kagami is anywhere other than
        // (0, 100, 0).
        if (bokoName != "kabe_fall_dead" && bokoName != "tani")
        {
            //攻撃中True
            if (PCmotionScript.ATfrag >= 1)
            {
                return;
            }
        }
        else
        {
            if (ef_kagami.transform.position != new Vector3(0, 100, 0))
            {
                PCmotionScript.efKGModosu();
            }
        }

        // Movement is also skipped while joutaiList has "hashigo_Up", while "FirstPersonViewing"
        // is held, or while the CharacterController is disabled.
        if (GlobalSetScript.joutaiList.Contains("hashigo_Up"))
        {
            return;
        }
        //一人称ビューモード
        if (player0.GetButton("FirstPersonViewing"))
        {
            return;
        }
        //コライダー
        if (!controller.enabled)
        {
            return;
        }

        // Without "soutaiIDOU", the stick's vertical axis moves the character along its own
        // forward and the horizontal axis turns it. The else branch moves relative to the camera
        // instead.
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            // isGrounded reflects the previous controller.Move call, so the first step after
            // landing still takes the airborne path.
            if (controller.isGrounded)
            {
                //isGroundedはだいたい地上にいるときtrue
                //画面遷移絡みはゲームスタート直後なのでしない
                //フェードパネルでフェードが行われた数字を見てるからいじらない
                if (fadePanel.color.a != 0)
                {
                    // Any non-zero fade alpha blocks movement, including partial alpha during a
                    // fade.
                    return;
                }
                if (player0.GetButton("CheckObject"))           //十字キー長押し//OK
                {
                    return;
                }
                //リフトにしがみついているときは移動しない
                if (!GlobalSetScript.joutaiList.Contains("Rift_ON"))
                {
                    //前移動
                    if (player0.GetAxis("Vertical") > 0.5f)
                    {
                        //担いでいると遅い
                        if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                        {
                            // Carrying ("jocyu_Katsugi" or "hashigo_Katsugi") fixes the multiplier
                            // at 1.1 and ignores the run button. With the axis at 1, that is 1.1
                            // units per second against Fspeed's 2 or Dspeed's 4.
                            moveDirection = this.transform.forward * player0.GetAxis("Vertical") * 1.1f;
                        }
                        //等倍歩き
                        else if (!player0.GetButton("Run/Turn"))
                        {
                            moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Fspeed;
                        }
                        //長押し完走
                        else
                        {
                            moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Dspeed;
                        }
                    }
                    //後ろ移動
                    else if (player0.GetAxis("Vertical") < 0.5f)
                    {
                        // This branch takes every axis value at or below 0.5, so a value of 0.3
                        // gives 0.3 × Bspeed = 0.45 units per second forward, and a value of -1
                        // gives 1.5 backward.
                        moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Bspeed;
                    }
                }
                //リフトにしがみついて移動できない
                else
                {
                    // While "Rift_ON" is set, horizontal movement is zeroed, but the character can
                    // still turn and gravity still applies.
                    moveDirection = this.transform.forward * 0;
                }

                //向く
                this.transform.Rotate(0, player0.GetAxis("Horizontal") * Rspeed * Time.deltaTime, 0);


                // The turn above is Rspeed degrees per second: a full Horizontal of 1 with a 0.02
                // s step turns 100 × 0.02 = 2 degrees. Gravity goes back to 20 here after the
                // airborne value of 15.
                gravity = 20;

            }
            //空中にいる
            else
            {
                // While airborne, only named ground under the character changes behavior. Any
                // other name leaves moveDirection as it was, so its y keeps falling by gravity ×
                // deltaTime each step.
                switch (bokoName)
                {
                    //上から滑るとき
                    case "tsuribashi_01":
                    case "tsuribashi_02":
                    case "tsuribashi_03":
                    case "tsuribashi_04":
                    case "tsuribashi_05":
                    case "tsuribashi_06":
                    case "kabe_fall_suberi":
                    case "kabe_fall_suberi2":
                        // Sliding surfaces snap the character to 0.1 above the hit point and nudge
                        // it along its local -x. At a 0.02 s step that is 0.55 × 0.02 = 0.011
                        // units sideways, on top of normal input movement.
                        Vector3 positipon = this.transform.position;
                        positipon.y = bokoY + 0.1f;
                        this.transform.position = positipon;
                        this.transform.Translate(-(0.55f) * Time.deltaTime, 0f, 0f);

                        if (player0.GetAxis("Vertical") > 0.5f)
                        {
                            if (!player0.GetButton("Run/Turn"))
                            {
                                moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Fspeed;
                            }
                            else
                            {
                                moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Dspeed;

                            }

                        }
                        else if (player0.GetAxis("Vertical") < 0.5f)
                        {
                            moveDirection = this.transform.forward * player0.GetAxis("Vertical") * Bspeed;
                        }

                        //向く
                        this.transform.Rotate(0, player0.GetAxis("Horizontal") * Rspeed * Time.deltaTime, 0);

                        break;
                    //壁から落ちるとき，谷から落ちるとき
                    case "kabe_fall_dead":
                    case "tani":
                        // The fall branch runs every airborne step over these names, so the
                        // trigger and the scream call repeat until the character is below the
                        // limits.
                        animator.SetTrigger("goFall");

                        //音とかしぬ
                        PCmotionScript.playSE_pc2("OFF", SE_sakebi, 0.85f);
                        // A fixed -5 on y, minus gravity 15 × 0.02 = 0.3, gives -5.3. Move then
                        // scales by deltaTime again, for about 0.106 units of drop per 0.02 s
                        // step.
                        moveDirection = this.transform.up * -5;  //移動
                        this.transform.Rotate(0, player0.GetAxis("Horizontal") * 0 * Time.deltaTime, 0);

                        // The fade starts at y ≤ -9 and is called again each step until y reaches
                        // -10, where game over fires once because EVcamfrag = 1 stops the next
                        // FixedUpdate.
                        if (this.transform.position.y <= -9f)
                        {
                            FadeScript.gamenFadeStart("OUT", "Black");
                        }
                        if (this.transform.position.y <= -10f)
                        {
                            GlobalSetScript.EVcamfrag = 1;
                            PCcollideScript.gameover();
                        }

                        break;
                    default:
                        break;
                }
                // Airborne gravity is 15. It accumulates in moveDirection.y: after ten 0.02 s
                // steps with no reassignment, y has dropped by 3.
                gravity = 15;

            }
            // deltaTime is applied twice: once here to grow velocity, and once in Move to turn
            // velocity into distance. With gravity 20 and a 0.02 s step, y becomes -0.4 and the
            // drop is 0.008 units.
            moveDirection.y -= (gravity * Time.deltaTime);
            controller.Move(moveDirection * Time.deltaTime);
        }
        else
        {

            if (controller.isGrounded)
            {
                //isGroundedはだいたい地上にいるときtrue
                //画面遷移絡みはゲームスタート直後なのでしない
                //フェードパネルでフェードが行われた数字を見てるからいじらない
                if (fadePanel.color.a != 0)
                {
                    return;
                }
                if (player0.GetButton("CheckObject"))           //十字キー長押し//OK
                {
                    return;

                }

                // CamPosの値を更新
                if (NowCamScript.NowCamera != null)
                {
                    // imaCam and CamPos are refreshed only while NowCamera is set; otherwise they
                    // keep the previous camera's values.
                    imaCam = Global_Null.GetComponent<NowCam>().NowCamera;
                    CamPos = imaCam.transform;
                }

                // Grounded gravity is 200 to press the character onto the ground: 200 × 0.02 = 4,
                // so about 0.08 units down per step. The one exception is camera "cam_Mori_yuka01"
                // with x at or beyond 25.45, where it drops to 15.
                if (imaCam.name == "cam_Mori_yuka01")                               //リフトからのカメラ時のみ
                {
                    if (this.transform.position.x >= 25.45f)                      //落ちる
                    {
                        gravity = 15;
                    }
                    else
                    {
                        gravity = 200;
                    }
                }
                else
                {
                    gravity = 200;
                }

                if (NowCamScript.NowCamera != null)
                {
                    // Holding "ResetCam" skips movement entirely for that step.
                    if (player0.GetButton("ResetCam"))
                    {
                        return;
                    }

                    if (!GlobalSetScript.joutaiList.Contains("Rift_ON"))
                    {
                        //カメラの向きを基準に移動
                        if (!Global_Null.GetComponent<NowCam>().InputSonomamaFrag)
                        {
                            Vector3 camForward = imaCam.transform.TransformDirection(Vector3.forward);
                            Vector3 camRight = imaCam.transform.TransformDirection(Vector3.right);
                            moveDirection = player0.GetAxis("Horizontal_stick") * camRight + player0.GetAxis("Vertical_stick") * camForward;
                            // The stored vectors let input keep its last camera-relative meaning
                            // while InputSonomamaFrag is set. For example, a stick at (0, 1) with
                            // Fspeed 2 stores camForward × 1.8 in maeDirectionF.
                            maeDirectionF = moveDirection * Fspeed * 0.9f;
                            maeDirectionD = moveDirection * Dspeed * 0.9f;
                            maeDirectionK = moveDirection * 1.1f;

                            if (!GlobalSetScript.joutaiList.Contains("Rift_ON"))
                            {
                                //担いでいると遅い
                                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                                {
                                    moveDirection *= 1.1f;
                                }
                                //等倍歩き
                                else if (!player0.GetButton("Run/Turn"))
                                {
                                    // In camera-relative mode, walk and run are scaled by 0.9:
                                    // with the defaults that is 1.8 and 3.6 units per second,
                                    // while carrying uses 1.1.
                                    moveDirection *= Fspeed * 0.9f;
                                }
                                //長押し完走
                                else
                                {
                                    moveDirection *= Dspeed * 0.9f;
                                }
                            }
                            else
                            {
                                moveDirection *= 0;
                            }
                        }
                        //入力をそのまま使うときは前回の移動方向
                        else if (!GlobalSetScript.joutaiList.Contains("Rift_ON"))
                        {
                            if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                            {
                                moveDirection = maeDirectionK;
                            }
                            else if (!player0.GetButton("Run/Turn"))
                            {
                                moveDirection = maeDirectionF;
                            }
                            else
                            {
                                moveDirection = maeDirectionD;
                            }
                        }
                        else
                        {
                            moveDirection *= 0;
                        }

                        if (GlobalSetScript.joutaiList.Contains("escape_ON"))
                        {
                            // "escape_ON" adds 8.5 percent: a walk of 1.8 becomes 1.953.
                            moveDirection *= 1.085f;
                        }

                        //後ろ移動
                        if (player0.GetAxis("Vertical") < 0f)
                        {
                            // The "Vertical" axis, not the stick, triggers backing up. It
                            // overrides everything above: the character moves straight back along
                            // its forward at Bspeed and the method returns before any turning.
                            moveDirection = this.transform.forward * -1 * Bspeed;
                            moveDirection.y -= (gravity * Time.deltaTime);
                            controller.Move(moveDirection * Time.deltaTime);
                            return;
                        }

                        float x = player0.GetAxis("Horizontal_stick");
                        float y = player0.GetAxis("Vertical_stick");
                        //スティックの遊び
                        if (x != 0 || y != 0)
                        {
                            // Dead zone: a stick that is off centre but has both axes under 0.1,
                            // such as (0.05, 0), zeroes movement and returns without calling Move,
                            // so no gravity is applied that step. An exact (0, 0) passes on.
                            if (Mathf.Abs(x) < 0.1f && Mathf.Abs(y) < 0.1f)
                            {
                                moveDirection *= 0;
                                return;
                            }
                        }

                        if (CamPos != null)
                        {
                            // Camera forward is flattened to the XZ plane and normalized. ido = y
                            // × Camforward × 0.2 + x × right × 0.2, so a stick at (0, 1) gives an
                            // ido of length 0.2.
                            Camforward = Vector3.Scale(CamPos.forward, new Vector3(1, 0, 1)).normalized;
                            ido = y * Camforward * runspeed + x * CamPos.right * runspeed;
                        }

                        //移動した向きによって向かせる
                        if (!Global_Null.GetComponent<NowCam>().InputSonomamaFrag)
                        {
                            Vector3 idoFlat = ido;
                            idoFlat.y = 0;
                            // The 0.01 threshold on squared length decides fast or slow turning. A
                            // stick at (0, 1) gives 0.04 and turns fast. A stick at (0.3, 0.3)
                            // gives about 0.06² + 0.06² = 0.0072, which falls to the slow branch.
                            if (idoFlat.sqrMagnitude > 0.01)
                            {
                                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                                {
                                    // RotateTowards caps the turn per step. At 0.02 s that is 0.08
                                    // radians when carrying and 0.2 radians otherwise.
                                    newDir = Vector3.RotateTowards(this.transform.forward, idoFlat, 4f * Time.deltaTime, 0f);
                                }
                                else
                                {
                                    newDir = Vector3.RotateTowards(this.transform.forward, idoFlat, 10f * Time.deltaTime, 0f);
                                }
                                this.transform.rotation = Quaternion.LookRotation(newDir);
                                // maeDir records the last flat facing target so the
                                // InputSonomamaFrag branch can keep turning toward it.
                                maeDir = idoFlat;
                            }
                            else
                            {
                                newDir = Vector3.RotateTowards(this.transform.forward, idoFlat, 1f * Time.deltaTime, 0f);
                                this.transform.rotation = Quaternion.LookRotation(newDir);
                                maeDir = idoFlat;
                            }
                        }
                        else
                        {
                            // Unlike the other turns, this step is capped at 1 radian per call and
                            // is not scaled by deltaTime.
                            newDir = Vector3.RotateTowards(this.transform.forward, maeDir, 1f, 0f);
                            this.transform.rotation = Quaternion.LookRotation(newDir);
                        }
                    }
                    else
                    {
                        //リフトにしがみついてなければ移動する
                        if (!GlobalSetScript.joutaiList.Contains("Rift_ON"))
                        {
                            //前移動
                            if (player0.GetAxis("Vertical_stick") > 0.5f)
                            {
                                //担いでいると遅い
                                if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
                                {
                                    moveDirection = this.transform.forward * player0.GetAxis("Vertical_stick") * 1.1f;
                                }
                                //等倍歩き
                                else if (!player0.GetButton("Run/Turn"))
                                {
                                    moveDirection = this.transform.forward * player0.GetAxis("Vertical_stick") * Fspeed;
                                }
                                //長押し完走
                                else
                                {
                                    moveDirection = this.transform.forward * player0.GetAxis("Vertical_stick") * Dspeed;
                                }
                            }
                            //後ろ移動
                            else if (player0.GetAxis("Vertical_stick") < 0.5f)
                            {
                                moveDirection = this.transform.forward * player0.GetAxis("Vertical_stick") * Bspeed;
                            }
                        }
                        //リフトにしがみついて移動できない
                        else
                        {
                            moveDirection = this.transform.forward * 0;
                        }

                        //向く
                        this.transform.Rotate(0, player0.GetAxis("Horizontal_stick") * Rspeed * Time.deltaTime, 0);


                        // With no current camera, the stick axes drive the same tank-style
                        // movement as the first scheme. Gravity is set to 20, overriding the 200
                        // or 15 chosen above.
                        gravity = 20;
                    }
                }


            }
            else
            {
                // Airborne in camera-relative mode, the same ground names are handled as in the
                // first scheme, with different sliding offsets and input scaling.
                switch (bokoName)
                {
                    //上から滑るとき
                    case "tsuribashi_01":
                    case "tsuribashi_02":
                    case "tsuribashi_03":
                    case "tsuribashi_04":
                    case "tsuribashi_05":
                    case "tsuribashi_06":
                    case "kabe_fall_suberi":
                    case "kabe_fall_suberi2":
                        // Here the snap is 0.2 above the hit point and the sideways drift is 0.1 ×
                        // deltaTime. imaCam must already be set from a grounded step, because it
                        // is read below without a check.
                        Vector3 positipon = this.transform.position;
                        positipon.y = bokoY + 0.2f;
                        this.transform.position = positipon;
                        this.transform.Translate(-(0.1f) * Time.deltaTime, 0f, 0f);

                        // Sliding input has no 0.9 factor and no carry check, so walk is a full
                        // Fspeed. The stored vectors are overwritten with these unscaled values.
                        if (!Global_Null.GetComponent<NowCam>().InputSonomamaFrag)
                        {
                            Vector3 camForward = imaCam.transform.TransformDirection(Vector3.forward);
                            Vector3 camRight = imaCam.transform.TransformDirection(Vector3.right);
                            moveDirection = player0.GetAxis("Horizontal_stick") * camRight + player0.GetAxis("Vertical_stick") * camForward;
                            maeDirectionF = moveDirection * Fspeed;
                            maeDirectionD = moveDirection * Dspeed;
                            maeDirectionK = moveDirection * 1.1f;
                            //等倍歩き
                            if (!player0.GetButton("Run/Turn"))
                            {
                                moveDirection *= Fspeed;
                            }
                            //長押し完走
                            else
                            {
                                moveDirection *= Dspeed;
                            }
                        }
                        else if (!player0.GetButton("Run/Turn"))
                        {
                            moveDirection = maeDirectionF;
                        }
                        else
                        {
                            moveDirection = maeDirectionD;
                        }

                        //後ろ移動
                        if (player0.GetAxis("Vertical") < 0f)
                        {
                            // As on the ground, a negative "Vertical" axis replaces the slide
                            // input with a straight backward move and ends the step.
                            moveDirection = this.transform.forward * -1 * Bspeed;
                            moveDirection.y -= (gravity * Time.deltaTime);
                            controller.Move(moveDirection * Time.deltaTime);
                            return;
                        }

                        float stickX = player0.GetAxis("Horizontal_stick");
                        float stickY = player0.GetAxis("Vertical_stick");
                        // The sliding branch has no stick dead zone, so small stick values still
                        // feed ido and the facing logic.
                        if (CamPos != null)
                        {
                            Camforward = Vector3.Scale(CamPos.forward, new Vector3(1, 0, 1)).normalized;
                            ido = stickY * Camforward * runspeed + stickX * CamPos.right * runspeed;
                        }

                        //移動した向きによって向かせる
                        if (!Global_Null.GetComponent<NowCam>().InputSonomamaFrag)
                        {
                            Vector3 idoFlat = ido;
                            idoFlat.y = 0;
                            if (idoFlat.sqrMagnitude > 0.01)
                            {
                                // Turning while sliding always uses the 10 radians-per-second cap,
                                // whether or not the character is carrying.
                                newDir = Vector3.RotateTowards(this.transform.forward, idoFlat, 10f * Time.deltaTime, 0f);
                                this.transform.rotation = Quaternion.LookRotation(newDir);
                                maeDir = idoFlat;
                            }
                            else
                            {
                                newDir = Vector3.RotateTowards(this.transform.forward, idoFlat, 1f * Time.deltaTime, 0f);
                                this.transform.rotation = Quaternion.LookRotation(newDir);
                                maeDir = idoFlat;
                            }
                        }
                        else
                        {
                            newDir = Vector3.RotateTowards(this.transform.forward, maeDir, 1f, 0f);
                            this.transform.rotation = Quaternion.LookRotation(newDir);
                        }
                        break;

                    //壁から落ちるとき，谷から落ちるとき
                    case "kabe_fall_dead":
                    case "tani":
                        // The fall logic matches the first scheme: it triggers "goFall", forces y
                        // to -5, fades at y -9, and calls game over at y -10.
                        animator.SetTrigger("goFall");

                        //音とかしぬ
                        PCmotionScript.playSE_pc2("OFF", SE_sakebi, 0.85f);
                        moveDirection = this.transform.up * -5;  //移動
                        this.transform.Rotate(0, player0.GetAxis("Horizontal_stick") * 0 * Time.deltaTime, 0);

                        if (this.transform.position.y <= -9f)
                        {
                            FadeScript.gamenFadeStart("OUT", "Black");
                        }
                        if (this.transform.position.y <= -10f)
                        {
                            GlobalSetScript.EVcamfrag = 1;
                            PCcollideScript.gameover();
                        }

                        break;
                    default:
                        break;
                }
                // Gravity 15 is set after the switch, so it applies from the next step. This step
                // uses whatever value was left before.
                gravity = 15;
            }
            // Every path that reaches here applies gravity and moves once, and the result feeds
            // isGrounded for the next FixedUpdate.
            moveDirection.y -= (gravity * Time.deltaTime);
            controller.Move(moveDirection * Time.deltaTime);
        }
    }
}
