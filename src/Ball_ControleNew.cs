/*
 * Turns a touch swipe into a launch of a ball that rolls along a lane and up a ramp, with optional
 * phone tilt steering it sideways. Update reads the touch each frame and picks one of two schemes:
 * screen-pixel swipes go to checkInput and flickBall, and world-space raycast swipes go to
 * checkInput2 and flickBall2. Either launch runs only while ballState is HOLD; it places the ball,
 * pushes it and sets ROLLING. FixedUpdate applies the tilt force and, once the ball passes
 * passBox, calls MoveBall to set it on the ramp and mark it FLYING. startFlag and flickEndTime are
 * shared by both input paths and gate when a new swipe may start.
 */
using UnityEngine;
using System;

public class Ball_ControleNew : MonoBehaviour
{
    /// <summary>
    /// Multipliers that turn a swipe speed in pixels per second into a force in flickBall; x is
    /// sideways, z is forward.
    /// </summary>
    public static float PRESS_X_SENSIVITY = 0.15f;
    public static float PRESS_Z_SENSIVITY = 0.45f;
    public static float FLY_Z_SENSIVITY = 0.75f;

    /// <summary>
    /// Bounds for the forward force after the banding in flickBall; every band except the first
    /// clamps into this range.
    /// </summary>
    public static float MIN_PRESS_FORCE_Z = 250;
    public static float MAX_PRESS_FORCE_Z = 465;

    public static float MIN_PRESS_FORCE_X = -85;
    public static float MAX_PRESS_FORCE_X = 85;

    /// <summary>
    /// Values of ballState; FixedUpdate switches on the literals 1 and 2, so these numbers must
    /// stay in step with its case labels.
    /// </summary>
    private static int BALL_STATE_ROLLING = 1;
    private static int BALL_STATE_FLYING = 2;
    private static int BALL_STATE_HOLD = -1;


    /// <summary>
    /// A new touch may only arm a swipe once DELTA_END_TIME seconds have passed since flickEndTime.
    /// FLICK_DELTA_LENGTH uses integer division of the screen height taken when the class first
    /// loads, so an 800 pixel screen gives 200.
    /// </summary>
    private static float FLICK_DELTA_TIME = 0.03f;
    private static float FLICK_DELTA_LENGTH = Screen.height / 4;
    private static float flickEndTime = 0;
    private static float DELTA_END_TIME = 0.3f;

    private Transform zeroPoint;

    private Transform passBox;
    private Transform railWay;

    private Transform ballInitPosLeft;
    private Transform ballInitPosRight;

    private float lastFrameTime;
    private Transform lastFramePos;

    private float curFrameTime;
    private Transform curFramePos;

    [SerializeField]
    public int ballState;

    public static float GRAVITY_SENSIVITY = 1.5f;

    private const float BALL_RADIUS = 0.045f;

    private const float GOAL_PLANE = 1f;

    private bool startFlag;
    private float startTime;
    private float endTime;
    private Vector2 startPoint;
    private Vector2 endPoint;

    private Vector3 startPosition;
    private Vector3 endPosition;

    public bool useGravity;
    public int gravityLevel;

    /// <summary>
    /// Fixed from Screen.height once, when the class is first used, and later read by getAlpha.
    /// </summary>
    private static float STANDARD_DELTA_Y = 435 * Screen.height / GlobalDefine.STANDARD_SCREEN_HEIGHT;

    private TrailRenderer trail;

    /// <summary>
    /// Thresholds on the negated accelerometer x that FixedUpdate uses to split the tilt into five
    /// levels.
    /// </summary>
    public float LEFT_LIMITE_1 = 0.3f;
    public float LEFT_LIMITE_2 = 0.6f;
    public float RIGHT_LIMITE_1 = -0.3f;
    public float RIGHT_LIMITE_2 = -0.6f;

    private bool playOnce = true;
    private void Awake()
    {
        // Only touches[0] is ever read, so extra fingers are turned off.
        Input.multiTouchEnabled = false;
    }
    // Use this for initialization
    void Start()
    {
        initGame();
    }

    public void initGame()
    {
        // Looks up each scene object by name only while its field is still null, so a second call
        // keeps the references it already has. Each lookup throws if its object is missing.
        trail = transform.GetComponent<TrailRenderer>();

        if (zeroPoint == null)
            zeroPoint = GameObject.Find("InitPoint_Zero").transform;
        if (passBox == null)
            passBox = GameObject.Find("passbox").transform;
        if (railWay == null)
            railWay = GameObject.Find("xiepo").transform;
        if (ballInitPosLeft == null)
            ballInitPosLeft = GameObject.Find("InitPoint_Left").transform;
        if (ballInitPosRight == null)
            ballInitPosRight = GameObject.Find("InitPoint_Right").transform;

        ballState = BALL_STATE_HOLD;
        // The ball stays kinematic while held, so physics cannot move it until initPosition or
        // initPosition2 turns this off.
        this.transform.GetComponent<Rigidbody>().isKinematic = true;
        startFlag = false;
        // Starting the cooldown here means no swipe can arm within the first DELTA_END_TIME
        // seconds after a reset.
        flickEndTime = Time.time;
    }

    void FixedUpdate()
    {
        if (loading_Script.GravityOn)
        {
            // Negated, so a reading of x = -0.7 gives 0.7, which is above 0.6 and gives level 1.
            // Level 3 is the dead band from -0.3 to 0.3.
            float gravity = -Input.acceleration.x;
            if (gravity > LEFT_LIMITE_2)
            {
                gravityLevel = 1;
            }
            else if (gravity > LEFT_LIMITE_1)
            {
                gravityLevel = 2;
            }
            else if (gravity > RIGHT_LIMITE_1)
            {
                gravityLevel = 3;
            }
            else if (gravity > RIGHT_LIMITE_2)
            {
                gravityLevel = 4;
            }
            else
            {
                gravityLevel = 5;
            }
        }

        switch (ballState)
        {
            case 1:
                if (loading_Script.GravityOn)
                {
                    // The push along x is (level - 3) * 1.5, so level 1 gives -3, level 3 gives 0
                    // and level 5 gives +3.
                    transform.GetComponent<Rigidbody>().AddForce(Vector3.right * (gravityLevel - 3) * GRAVITY_SENSIVITY);
                }
                // This stores a reference to the live transform, not a copy, so curFramePos and
                // lastFramePos always point at the current position.
                curFramePos = transform;
                curFrameTime = Time.time;

                // Sets the shared sound flags once, the first time the ball's local x goes past
                // -0.5 while rolling.
                if (transform.localPosition.x > -0.5f && playOnce)
                {
                    Global_Script.Play_Zhuangji = true;
                    Global_Script.Play_Once = false;
                    playOnce = false;
                }
                // Once the ball crosses passBox in z, MoveBall puts it on the ramp, and the state
                // change stops this branch from running again.
                if (PassSlope())
                {
                    MoveBall();
                    ballState = BALL_STATE_FLYING;
                }
                break;
            case 2:
                if (loading_Script.GravityOn)
                {
                    transform.GetComponent<Rigidbody>().AddForce(Vector3.right * (gravityLevel - 3) * GRAVITY_SENSIVITY);
                }
                break;
            default:
                break;
        }
    }

    private float test_initX;

    void Update()
    {
        // Input is handled only while EscapeCount is even; otherwise any half-made swipe is
        // dropped.
        if (Global_Script.EscapeCount % 2 == 0)
        {
            // With the trail option off, the screen-space scheme runs. With it on, the raycast
            // scheme runs, and that method checks the touch count itself.
            if (!loading_Script.ShowTrailOn)
            {
                if (Input.touchCount > 0)
                    checkInput();
                else
                    startFlag = false;
            }
            else
            {
                checkInput2();
            }
        }
        else
        {
            startFlag = false;
        }
    }

    void LateUpdate()
    {
        if (ballState == BALL_STATE_ROLLING)
        {
            lastFramePos = transform;
            lastFrameTime = Time.time;
        }
    }

    private void checkInput()
    {
        // A touch that begins inside the cooldown is ignored, and startFlag stays as it was.
        if (Input.touches[0].phase == TouchPhase.Began)
        {
            if (Time.time - flickEndTime > DELTA_END_TIME)
            {
                startFlag = true;
                startPoint = Input.touches[0].position;
                startTime = Time.time;
                return;
            }
        }
        else if (startFlag)
        {
            // The flick fires as soon as the finger has gone far enough up the screen, or when the
            // touch lifts or is cancelled. On screens under 300 pixels wide, a swipe of 0.03
            // seconds or less is dropped.
            if (Input.touches[0].position.y - startPoint.y > FLICK_DELTA_LENGTH
                || Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                if (Screen.width < 300)
                {
                    if (Time.time - startTime > FLICK_DELTA_TIME)
                    {
                        flickBall();
                    }
                    else
                    {
                        startFlag = false;
                    }
                    return;
                }
                flickBall();
            }
        }
    }

    void flickBall()
    {
        endPoint = Input.touches[0].position;
        endTime = Time.time;

        // The speeds below divide by this value; the Began frame always returns before a flick, so
        // it comes from at least one frame of elapsed time.
        float deltaTime = endTime - startTime;
        float deltaX = endPoint.x - startPoint.x;
        float deltaY = endPoint.y - startPoint.y;

        // A swipe must go more than 10 pixels up; otherwise nothing happens and startFlag stays
        // set.
        if (ballState == BALL_STATE_HOLD && deltaY > 10)
        {
            // Example: 20 pixels across and 300 up over 0.2 seconds gives forceX 15 and forceZ
            // 675, and the 1.1 factor below raises forceZ to 742.5.
            float forceX = deltaX * PRESS_X_SENSIVITY / deltaTime;
            float forceZ = deltaY * PRESS_Z_SENSIVITY / deltaTime;

            if (Screen.width != GlobalDefine.STANDARD_SCREEN_WIDTH || Screen.height != GlobalDefine.STANDARD_SCREEN_HEIGHT)
            {
                forceX = forceX * GlobalDefine.SCREEN_SCALE_WIDTH_REC;
                forceZ = forceZ * GlobalDefine.SCREEN_SCALE_HEIGHT_REC;
            }

            Vector2 newForce = new Vector2(forceX, forceZ);
            newForce = RotateV2(newForce, getAlpha(startPoint));
            forceX = newForce.x;
            forceZ = newForce.y * 1.1f;

            // Nearly straight swipes have their side force cut by 2.5 and their forward force
            // snapped to bands: 742.5 becomes 410. Values from 250 up to 400 are kept as they are.
            if (Mathf.Abs(forceX) <= 35)
            {
                forceX /= 2.5f;

                if (forceZ >= 800)
                {
                    forceZ = 455;
                }
                else if (forceZ >= 600 && forceZ < 800)
                {
                    forceZ = 410;
                }
                else if (forceZ >= 400 && forceZ < 600)
                {
                    forceZ = 365;
                }
                else if (forceZ <= MIN_PRESS_FORCE_Z)
                {
                    forceZ = MIN_PRESS_FORCE_Z;
                }
            }
            else if (Mathf.Abs(forceX) <= 45)
            {
                if (forceX > 0)
                {
                    forceX = 10 + (forceX - 35) * 3;
                }
                else if (forceX < 0)
                {
                    forceX = -10 + (forceX + 35) * 3;
                }

                if (forceZ > MAX_PRESS_FORCE_Z)
                {
                    forceZ = MAX_PRESS_FORCE_Z;
                }

                if (forceZ < MIN_PRESS_FORCE_Z)
                {
                    forceZ = MIN_PRESS_FORCE_Z;
                }
            }
            else if (Mathf.Abs(forceX) <= 110)
            {
                if (forceX > 0)
                {
                    forceX = 42 + (forceX - 45) / 16;
                }
                else if (forceX < 0)
                {
                    forceX = -42 + (forceX + 45) / 16;
                }

                if (forceZ > MAX_PRESS_FORCE_Z)
                {
                    forceZ = MAX_PRESS_FORCE_Z;
                }

                if (forceZ < MIN_PRESS_FORCE_Z)
                {
                    forceZ = MIN_PRESS_FORCE_Z;
                }
            }
            else
            {
                //　同maxforce.  
                if (forceX > 0)
                {
                    // Above 110 the force grows by 1.9 per unit from 47 and is then capped at ±85,
                    // so 130 gives 85.
                    forceX = 47 + (forceX - 110) * 38 / 20;
                }
                else if (forceX < 0)
                {
                    forceX = -47 + (forceX + 110) * 38 / 20;
                }

                if (forceX > MAX_PRESS_FORCE_X)
                {
                    forceX = MAX_PRESS_FORCE_X;
                }
                if (forceX < MIN_PRESS_FORCE_X)
                {
                    forceX = MIN_PRESS_FORCE_X;
                }

                if (forceZ > MAX_PRESS_FORCE_Z)
                {
                    forceZ = MAX_PRESS_FORCE_Z;
                }
                if (forceZ < MIN_PRESS_FORCE_Z)
                {
                    forceZ = MIN_PRESS_FORCE_Z;
                }
            }

            tmpX = forceX;
            tmpZ = forceZ;

            lastFramePos = transform;
            lastFrameTime = Time.time;

            // The ball is placed and made non-kinematic first, so the force and torque below act
            // on a free body at the launch point.
            initPosition();

            flickEndTime = Time.time;

            // The axis (forceZ, 0, -forceX) is at right angles to the push (forceX, 0, forceZ) in
            // the ground plane, so the ball spins as if rolling forward. Torque runs from 30 at
            // the minimum forward force to 50 at the maximum.
            Vector3 dir = new Vector3(forceZ, 0, -forceX);

            Global_Script.RollerBallCount--;

            if (!loading_Script.ShowTrailOn)
                trail.enabled = false;

            // When this throw brings the count to zero, the camera animation plays and the force
            // is divided by Time.timeScale, so a time scale of 0.5 doubles it.
            if (Global_Script.RollerBallCount == 0)
            {
                Camera.main.GetComponent<Animation>().Play("MoveForward");
                transform.GetComponent<Rigidbody>().AddForce(forceX / Time.timeScale, 0, forceZ / Time.timeScale);
                transform.GetComponent<Rigidbody>().maxAngularVelocity = 15;
                transform.GetComponent<Rigidbody>().AddTorque(dir.normalized * (30 + (forceZ - MIN_PRESS_FORCE_Z) * 20 / (MAX_PRESS_FORCE_Z - MIN_PRESS_FORCE_Z)));
            }
            else
            {
                transform.GetComponent<Rigidbody>().AddForce(forceX, 0, forceZ);
                transform.GetComponent<Rigidbody>().maxAngularVelocity = 15;
                transform.GetComponent<Rigidbody>().AddTorque(dir.normalized * (30 + (forceZ - MIN_PRESS_FORCE_Z) * 20 / (MAX_PRESS_FORCE_Z - MIN_PRESS_FORCE_Z)));
            }

            ballState = BALL_STATE_ROLLING;
            startFlag = false;
        }
    }

    private float tmpX;
    private float tmpZ;

    private void initPosition()
    {
        if (Screen.width < 300)
        {
            // On narrow screens the touch x is snapped to the nearest multiple of 120: 170 becomes
            // 120 and 190 becomes 240.
            startPoint.x = (int)((startPoint.x + 60.0f) / 120.0f) * 120;
        }
        // getPosX2 maps this x onto the lane between the two start points; y and z come from
        // zeroPoint. Velocity is zeroed so no leftover motion adds to the launch.
        transform.position = new Vector3(getPosX2(Screen.width > 300 ? startPoint.x : (int)((startPoint.x + 60.0f) / 120.0f) * 120), zeroPoint.position.y, zeroPoint.position.z);
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    private void checkInput2()
    {
        if (Input.touchCount > 0)
        {
            // The touch is traced into the scene up to 100 units, and the swipe is tracked on
            // whatever surface the ray hits.
            Touch PlayerTouch = Input.touches[0];
            Ray ray = Camera.main.ScreenPointToRay(PlayerTouch.position);
            RaycastHit hit;

            if (Physics.Raycast(ray.origin, ray.direction, out hit, 100)) //如果碰撞到OBJECT。  
            {
                // The first hit after the cooldown arms the swipe and records where and when it
                // started.
                if (Time.time - flickEndTime > DELTA_END_TIME && !startFlag)
                {
                    startFlag = true;
                    startPosition = hit.point;
                    startTime = Time.time;
                    return;
                }

                // If the finger moves back toward the player, the start is reset to that point, so
                // only the last forward stroke counts.
                if (hit.point.z < startPosition.z)
                {
                    startPosition = hit.point;
                    startTime = Time.time;
                    return;
                }

                endPosition = hit.point;
                endTime = Time.time;

                if (Input.touches[0].phase == (TouchPhase.Ended) || Input.touches[0].phase == TouchPhase.Canceled)
                {
                    // A lift or cancel after a stroke longer than 0.5 units launches; flickBall2
                    // applies its own stricter checks.
                    if (Vector3.Distance(startPosition, endPosition) > 0.5f)
                    {
                        flickBall2();
                        return;
                    }
                    else
                    {
                        startFlag = false;
                    }
                    return;
                }
            }
            else
            {
                // If the ray misses while a swipe is armed, the last recorded hit is taken as the
                // end, and the swipe launches or is dropped at once.
                if (startFlag)
                {
                    if (startTime < endTime && Vector3.Distance(startPosition, endPosition) > 0.5f)
                    {
                        flickBall2();
                        return;
                    }
                    else
                    {
                        startFlag = false;
                    }
                    return;
                }
            }
        }
        else
        {
            startFlag = false;
        }
    }

    private float MoveBall_Vy;
    private float MoveBall_Vz;
    private void flickBall2()
    {
        // A launch needs a held ball, a forward stroke longer than 1 unit, and a positive time
        // span, so the division below never divides by zero.
        if (ballState == BALL_STATE_HOLD && Vector3.Distance(startPosition, endPosition) > 1.0f && endPosition.z > startPosition.z && startTime < endTime)
        {
            // Stroke speed is scaled by 0.8 and its x by a further quarter. Example: a stroke of
            // (0.2, 0, 3) over 0.25 seconds gives x 0.16 and z 9.6.
            Vector3 dv = (endPosition - startPosition) / (endTime - startTime) * 0.8f;

            dv.x = dv.x / 4.0f;

            // A side speed of 0.09 or less counts as straight: x becomes zero and z is banded, so
            // 12 becomes 8.5. Values from 5 up to 7 stay as they are.
            if (Mathf.Abs(dv.x) <= 0.09f)
            {
                if (Mathf.Abs(dv.z) >= 15)
                {
                    dv = new Vector3(0, dv.y, MAX_BALL_VELOCITY_Z - 0.1f);
                }
                else if (Mathf.Abs(dv.z) < 15 && Mathf.Abs(dv.z) >= 11)
                {
                    dv = new Vector3(0, dv.y, 8.5f);
                }
                else if (Mathf.Abs(dv.z) < 11 && Mathf.Abs(dv.z) >= 7)
                {
                    dv = new Vector3(0, dv.y, 7.2f);
                }
                else if (Mathf.Abs(dv.z) < MIN_BALL_VELOCITY_Z)
                {
                    dv.z = MIN_BALL_VELOCITY_Z;
                }

                dv = new Vector3(0, dv.y, dv.z);
            }
            else
            {
                // Bent strokes are scaled by 1.15 and then reshaped: 0.16 becomes 0.184, and then
                // (0.184 - 0.09) * 0.75 / 0.46 gives about 0.153. Its z of 9.6 is then capped at
                // 9.4.
                dv.x = dv.x * 1.15f;

                if (Mathf.Abs(dv.x) <= 0.55f)
                {
                    if (dv.x > 0)
                    {
                        dv.x = (dv.x - 0.09f) * 0.75f / 0.46f;
                    }
                    else if (dv.x < 0)
                    {
                        dv.x = (dv.x + 0.09f) * 0.75f / 0.46f;
                    }
                }
                else if (Mathf.Abs(dv.x) <= 0.87f)
                {
                    if (dv.x > 0)
                    {
                        dv.x = 0.75f + (dv.x - 0.55f) / 3;
                    }
                    else if (dv.x < 0)
                    {
                        dv.x = -0.75f + (dv.x + 0.55f) / 3;
                    }
                }

                if (dv.z >= MAX_BALL_VELOCITY_Z)
                {
                    dv.z = MAX_BALL_VELOCITY_Z;
                }
                if (dv.z <= MIN_BALL_VELOCITY_Z)
                {
                    dv.z = MIN_BALL_VELOCITY_Z;
                }
                if (dv.x > MAX_BALL_VELOCITY_X)
                {
                    dv.x = MAX_BALL_VELOCITY_X;
                }
                else if (dv.x < MIN_BALL_VELOCITY_X)
                {
                    dv.x = MIN_BALL_VELOCITY_X;
                }
            }

            tmpX = dv.x;
            tmpZ = dv.z;

            lastFramePos = transform;
            lastFrameTime = Time.time;

            initPosition2();

            // Spin about the x axis grows with forward speed, up to 5 at MAX_BALL_VELOCITY_Z.
            float torqueValue = dv.z / MAX_BALL_VELOCITY_Z * 5;

            flickEndTime = Time.time;

            Global_Script.RollerBallCount--;

            if (!loading_Script.ShowTrailOn)
                trail.enabled = false;

            if (Global_Script.RollerBallCount == 0)
            {
                Camera.main.GetComponent<Animation>().Play("MoveForward");
                // The velocity is set directly, with no y part. In the last-ball case only the
                // torque is divided by the time scale.
                transform.GetComponent<Rigidbody>().velocity = new Vector3(dv.x, 0, dv.z);
                transform.GetComponent<Rigidbody>().maxAngularVelocity = 20;
                transform.GetComponent<Rigidbody>().AddTorque(torqueValue / Time.timeScale, 0, 0);
            }
            else
            {
                transform.GetComponent<Rigidbody>().velocity = new Vector3(dv.x, 0, dv.z);
                transform.GetComponent<Rigidbody>().maxAngularVelocity = 20;
                transform.GetComponent<Rigidbody>().AddTorque(torqueValue, 0, 0);
            }

            ballState = BALL_STATE_ROLLING;
        }
        // This runs even when the checks above fail, so a rejected stroke also disarms the swipe.
        startFlag = false;
    }

    private void initPosition2()
    {
        // The start point of the stroke in world x, clamped to ±0.4, becomes the launch x.
        float posX = startPosition.x;

        if (posX < -0.4f)
        {
            posX = -0.4f;
        }
        if (posX > 0.4f)
        {
            posX = 0.4f;
        }

        transform.position = new Vector3(posX, zeroPoint.position.y, zeroPoint.position.z);

        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;

        test_initX = posX;
    }

    /// <summary>
    /// Gives the angle, in radians, from the touch to a point above the screen centre. Wide screens
    /// use both coordinates. Narrow ones first snap x below 60 to 0 and x below 180 to 120, then
    /// use x alone.
    /// </summary>
    private float getAlpha(Vector2 startP)
    {
        int startPX = (int)startP.x;

        if (Screen.width > 400)
        {
            return Mathf.Atan((Screen.width / 2 - startP.x) / (STANDARD_DELTA_Y - startP.y));
        }
        else if (Screen.width < 300)
        {
            if (startP.x < 60)
            {
                startPX = 0;
            }
            else if (startP.x < 180)
            {
                startPX = 120;
            }
        }

        return Mathf.Atan((Screen.width / 2 - startPX) / STANDARD_DELTA_Y);

    }

    private Vector2 RotateV2(Vector2 orgVector, float alpha)
    {
        return orgVector;
    }

    private float getPosX2(float posX)
    {
        // A linear map from screen x to world x: the left edge gives -0.4 and the right edge 0.4,
        // so 75% of the width gives 0.2. The result is then clamped between the left and right
        // start points.
        float initPosX = -0.4f + 0.8f * (posX / Screen.width);
        if (initPosX < ballInitPosLeft.position.x)
        {
            initPosX = ballInitPosLeft.position.x;
        }

        if (initPosX > ballInitPosRight.position.x)
        {
            initPosX = ballInitPosRight.position.x;
        }
        test_initX = initPosX;

        return initPosX;
    }

    private bool PassSlope()
    {
        return (transform.position.z > passBox.position.z);
    }

    private void MoveBall()
    {
        // t 等于当前帧与上一帧的时间差  
        float t = curFrameTime - lastFrameTime;

        // v0 等于上一帧速度  
        float v0 = transform.GetComponent<Rigidbody>().velocity.z;

        // 计算出小球第一次与滑道碰撞的时间  
        float tc = t - (lastFramePos.position.z - passBox.position.z) / v0;

        // 计算出小球在空中飞行的时间  
        float delta = t - tc;

        // Absolute values are taken, so the ramp's slope is used whichever way its x rotation is
        // signed.
        float cosValue = Mathf.Abs(Mathf.Cos(Mathf.Deg2Rad * railWay.transform.rotation.eulerAngles.x));

        float sinValue = Mathf.Abs(Mathf.Sin(Mathf.Deg2Rad * railWay.transform.rotation.eulerAngles.x));
        // lastFramePos is the same live transform, already past passBox, so tc above is counted
        // back from the current position.
        float rampDistance = v0 * delta - Physics.gravity.y * cosValue * delta * delta;

        // The ball is placed rampDistance along the incline from passBox, and lifted one radius
        // off the surface at right angles to it.
        transform.position = new Vector3(
            curFramePos.position.x,
            lastFramePos.position.y + rampDistance * sinValue + BALL_RADIUS * cosValue,
            passBox.position.z + rampDistance * cosValue - BALL_RADIUS * sinValue
        );

        // The y velocity gets the 0.95 factor and FLY_Z_SENSIVITY, z gets FLY_Z_SENSIVITY, and x
        // keeps its speed.
        transform.GetComponent<Rigidbody>().velocity = new Vector3(transform.GetComponent<Rigidbody>().velocity.x,
            (v0 - Physics.gravity.y * sinValue * delta) * sinValue * FLY_Z_SENSIVITY * 0.95f,
            (v0 - Physics.gravity.y * sinValue * delta) * cosValue * FLY_Z_SENSIVITY);

        MoveBall_Vy = transform.GetComponent<Rigidbody>().velocity.y;
        MoveBall_Vz = transform.GetComponent<Rigidbody>().velocity.z;

    }

    /// <summary>
    /// Hitting an object named left or right reverses and damps the sideways speed and boosts the
    /// forward speed. Example: vx 1 and vz 5 become -0.75 and 6 with the trail off, or -0.65 and
    /// 5.5 with it on.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        string hitName = collision.transform.name;
        if (hitName.CompareTo("left") == 0 || hitName.CompareTo("right") == 0)
        {
            if (!loading_Script.ShowTrailOn)
            {
                if (hitName.CompareTo("left") == 0 || hitName.CompareTo("right") == 0)
                {
                    transform.GetComponent<Rigidbody>().velocity = new Vector3(
                        -transform.GetComponent<Rigidbody>().velocity.x * 0.75f,
                        transform.GetComponent<Rigidbody>().velocity.y,
                        transform.GetComponent<Rigidbody>().velocity.z * 1.2f
                        );
                }
            }
            else if (loading_Script.ShowTrailOn)
            {
                if (hitName.CompareTo("left") == 0 || hitName.CompareTo("right") == 0)
                {
                    transform.GetComponent<Rigidbody>().velocity = new Vector3(
                        -transform.GetComponent<Rigidbody>().velocity.x * 0.65f,
                        transform.GetComponent<Rigidbody>().velocity.y,
                        transform.GetComponent<Rigidbody>().velocity.z * 1.1f
                        );
                }
            }
        }
    }

    /// <summary>
    /// Speed limits used only by flickBall2, in world units per second.
    /// </summary>
    private const float MAX_BALL_VELOCITY_Z = 9.4F;
    private const float MIN_BALL_VELOCITY_Z = 5F;
    private const float MAX_BALL_VELOCITY_X = 1.5F;
    private const float MIN_BALL_VELOCITY_X = -1.5F;

}
