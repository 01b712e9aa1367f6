/*
 * Drives a ball from a touch swipe to a physics launch. Start caches scene objects by name and
 * holds the body kinematic, and each FixedUpdate reads the tilt into gravityLevel before stepping
 * Ball_gamestate. OnGamePrepare turns a valid upward swipe into start and end points, JudgeBall
 * snaps the start x and places the ball, and flickBall turns the swipe into a clamped force and
 * torque. Once the ball passes passbox in z, Change_Pos_Velo moves it and redirects its velocity
 * using railway's tilt. Static fields in Global_Script and loading_Script carry settings and
 * results between this and other scripts.
 */
using UnityEngine;

/// <summary>
/// Ball state machine, moving from Prepare through JudgeBall, FlickBall and DuringRuning to Flying.
/// It runs in FixedUpdate so that forces are applied in physics steps.
/// </summary>
public class Player_Script : MonoBehaviour {

	/// <summary>
	/// Current launch step; only FixedUpdate and OnGamePrepare change it, and after a launch it
	/// never goes back to Prepare.
	/// </summary>
	private int Ball_gamestate;
	private const int gamestate_Prepare = 1;
	private const int gamestate_JudgeBall = 2;
	private const int gamestate_FlickBall = 3;
	private const int gamestate_DuringRuning = 4;
	private const int gamestate_Flying = 5;
	private TrailRenderer trail;
	private Transform ballInitPosLeft;
	private Transform ballInitPosRight;
	private static float FLICK_DELTA_TIME = 0.03f;
	/// <summary>
	/// The integer division happens before the float conversion, so an 800-pixel-tall screen needs
	/// 200 pixels of upward travel to end a swipe early.
	/// </summary>
	private static float FLICK_DELTA_LENGTH = Screen.height/4;
	/// <summary>
	/// Static, so the cooldown is shared by every instance; OnGamePrepare ignores a touch that
	/// begins within DELTA_END_TIME of the last flick or of Start.
	/// </summary>
	private static float flickEndTime = 0f;
	private static float DELTA_END_TIME = 0.3f;
	public static float PRESS_X_SENSIVITY = 0.08f;
	public static float PRESS_Z_SENSIVITY = 0.25f;
	public static float FLY_Z_SENSIVITY = 0.8f;
	public static float MIN_PRESS_FORCE_Z = 150f;
	public static float MAX_PRESS_FORCE_Z = 410f;
	public static float MIN_PRESS_FORCE_X = -100f;
	public static float MAX_PRESS_FORCE_X = 100f;
	public static float MIN_DELTA_X = 20f*GlobalDefine.SCREEN_SCALE_WIDTH;
	public static float GRAVITY_SENSIVITY = 1.5f;
	/// <summary>
	/// Tilt thresholds on acceleration y; together they split readings into the five gravityLevel
	/// bands in FixedUpdate.
	/// </summary>
	public float LEFT_LIMITE_1 = 0.3f;
	public float LEFT_LIMITE_2 = 0.6f;
	public float RIGHT_LIMITE_1 = -0.3f;
	public float RIGHT_LIMITE_2 = -0.6f;
	private static float STANDARD_DELTA_Y = 435 * Screen.height / GlobalDefine.STANDARD_SCREEN_HEIGHT;

	private Touch touch;
	private Vector2 v;
	private Vector2 Start_pos;
	private float fingerStartTimeTic;
	private Vector2 End_pos;
	private float fingerEndTimeTic;
	private bool startFlag;
	private float Fmove_X;
	public int gravityLevel;
	GameObject passbox;
	GameObject railway;

	//Change to Falling from Rolling
	public float lastFrameTime;
	GameObject lastFramePos;
	public float curFrameTime;
	GameObject curFramePos;
	const float BALL_RADIUS = 0.045f;
	private float test_deltTime;
	private float test_deltax;
	private float test_deltaz;
	private float test_xforce;
	private float test_zforce;
	private Vector3 pos;
	private Vector3 velo;
	private bool zhixing;
	void Start(){
		trail=transform.GetComponent<TrailRenderer>();
		if(passbox == null){
			passbox=GameObject.Find("passbox");
		}
		if(railway == null){
			railway=GameObject.Find("xiepo"); 
		}
		if(ballInitPosLeft == null){
			ballInitPosLeft = GameObject.Find ("InitPoint_Left").transform;
		}
		if(ballInitPosRight == null){
			ballInitPosRight = GameObject.Find ("InitPoint_Right").transform;
		}
		Ball_gamestate = gamestate_Prepare;
		// The ball stays kinematic until JudgeBall, so it doesn't move while the player swipes.
		transform.GetComponent<Rigidbody>().isKinematic = true;
		flickEndTime = Time.time;
	}
	void FixedUpdate(){
		Fmove_X = Input.acceleration.y;
		if (Input.touchCount > 0) {
			touch=Input.GetTouch(0);
			v=touch.position;
		}

		// Maps tilt to a band: above 0.6 gives 1, above 0.3 gives 2, above -0.3 gives 3, above
		// -0.6 gives 4, and anything else gives 5; e.g. 0.45 gives 2. With gravity off, the last
		// level is kept.
		if(loading_Script.GravityOn){
			float tempAcce=Input.acceleration.y;
			if (tempAcce>LEFT_LIMITE_2) {
				gravityLevel = 1;
			}else if(tempAcce > LEFT_LIMITE_1){
				gravityLevel = 2;
			}else if(tempAcce > RIGHT_LIMITE_1){
				gravityLevel = 3;
			}else if(tempAcce > RIGHT_LIMITE_2){
				gravityLevel = 4;
			}else{
				gravityLevel = 5;
			}
		}
		
		switch(Ball_gamestate){
		case gamestate_Prepare:
			if(Input.touchCount>0){
				OnGamePrepare();
			}
			break;
		case gamestate_JudgeBall:
			// Narrow screens round the start x to the nearest multiple of 120, e.g. 170 becomes
			// (int)(230/120)*120 = 120. Wider screens snap to the centre only when the start lies
			// within a twelfth of the width of it, e.g. 210 becomes 240 on a 480-wide screen, and
			// the end snaps only in that case.
			if(Screen.width<300){
				Start_pos.x=(int)((Start_pos.x+60f)/120f)*120;
			}else {
				if(Mathf.Abs(Screen.width/2-Start_pos.x)<(Screen.width/12)){
					Start_pos.x = (Screen.width/2);
					if(Mathf.Abs(Screen.width/2 - End_pos.x)<(Screen.width/12)){
						End_pos.x = (Screen.width/2);
					}
				}
			}
			// Places the ball at the snapped swipe x and keeps its y and z.
			transform.localPosition = new Vector3(getPosX2(Screen.width>300?Start_pos.x:((int)((Start_pos.x+60)/120)*120)),transform.localPosition.y, transform.localPosition.z);
			// The ball is handed to physics here so that the next step's flick force takes effect.
			transform.GetComponent<Rigidbody>().isKinematic = false;
			Ball_gamestate = gamestate_FlickBall;
			break;
		case gamestate_FlickBall:
			if(!loading_Script.ShowTrailOn){
				trail.enabled = false;
			}
			Global_Script.Play_Gundong=true;
			Global_Script.Play_Once=false;
			flickBall(Start_pos,End_pos);
			// Each launch uses one ball from the shared count, and reaching exactly zero plays the
			// camera's MoveForward animation.
			Global_Script.RollerBallCount --;
			if(Global_Script.RollerBallCount == 0){
				Camera.main.GetComponent<Animation>().Play ("MoveForward");
			}
			Ball_gamestate = gamestate_DuringRuning;
			break;
		case gamestate_DuringRuning:
			// This is a reference to this same object, not a copy, so Change_Pos_Velo reads the
			// live position through it.
			curFramePos = this.gameObject;
			curFrameTime = Time.time;
			if(loading_Script.GravityOn){
				// Levels 1 to 5 give (level-3)*1.5 along x; e.g. level 1 pushes -3, and level 3
				// pushes nothing.
				GetComponent<Rigidbody>().AddForce(Vector3.right*(gravityLevel-3)*GRAVITY_SENSIVITY);
			}
			// Crossing passbox's z runs the reposition once, and the ball then moves to Flying,
			// which only applies tilt force.
			if(transform.position.z > passbox.transform.position.z){
				Change_Pos_Velo();
				Ball_gamestate = gamestate_Flying;
			}
			break;
		case gamestate_Flying:
			if(loading_Script.GravityOn){
				GetComponent<Rigidbody>().AddForce(Vector3.right*(gravityLevel-3)*GRAVITY_SENSIVITY);
			}
			break;
		}
		
		return;
	}
	void LateUpdate(){
		// Stamps the time after each frame while rolling; Change_Pos_Velo subtracts this from
		// curFrameTime to get deltTot.
		if (Ball_gamestate == gamestate_DuringRuning) {
			lastFramePos = this.gameObject;
			lastFrameTime = Time.time;
			
		}
	}
	/// <summary>
	/// A Began touch starts a swipe only when more than DELTA_END_TIME has passed since the last
	/// flick. Later phases end the swipe once the finger has risen more than FLICK_DELTA_LENGTH, or
	/// has lifted, or was cancelled.
	/// </summary>
	private void OnGamePrepare(){
		if (Input.GetTouch (0).phase == TouchPhase.Began) {
			if(Time.time - flickEndTime>DELTA_END_TIME){
				startFlag = true;
				Start_pos = Input.GetTouch (0).position;
				fingerStartTimeTic = Time.time;
			}
		} else if (startFlag) {
			if (Input.GetTouch (0).position.y - Start_pos.y > FLICK_DELTA_LENGTH||Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				// Narrow screens also reject swipes of 0.03 seconds or less. In every case the end
				// must be more than 10 pixels above the start, or the swipe is dropped and a new
				// Began is needed.
				if(Screen.width<300){
					if(Time.time - fingerStartTimeTic>FLICK_DELTA_TIME){
						End_pos = Input.GetTouch (0).position;
						fingerEndTimeTic = Time.time;
						if(End_pos.y-Start_pos.y>10){
							Ball_gamestate = gamestate_JudgeBall;
						}else{
							startFlag = false;
							Ball_gamestate = gamestate_Prepare;
						}
					}else{
						startFlag = false;
						Ball_gamestate = gamestate_Prepare;
					}
				}else{
					End_pos = Input.GetTouch (0).position;
					fingerEndTimeTic = Time.time;
					if(End_pos.y-Start_pos.y>10){
						Ball_gamestate = gamestate_JudgeBall;
					}else{
						startFlag = false;
						Ball_gamestate = gamestate_Prepare;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Snaps x to one of 13 integer-width columns and interpolates between the two init points.
	/// E.g. on a 480-wide screen the column is 36, so 250 gives (int)6.94*36 = 216, and 216/480 =
	/// 0.45 of the way from left to right.
	/// </summary>
	private float getPosX2(float posX){
		posX=(int)(posX / (Screen.width / 13)) * (Screen.width/13);
		return ballInitPosLeft.position.x + (ballInitPosRight.position.x - ballInitPosLeft.position.x) * (posX / Screen.width);
	}
	/// <summary>
	/// The force on each axis is pixel travel times sensitivity over swipe seconds, rescaled to the
	/// reference screen and then clamped. E.g. 400 pixels up in 0.2 seconds on a 480x800 screen
	/// gives 400*0.25/0.2 = 500, clamped to 410, and 40 pixels right gives 16.
	/// </summary>
	private void flickBall(Vector2 start,Vector2 end){

		Global_Script.Start_pos=start;
		Global_Script.End_pos=end;

		float flickTimeDelta = fingerEndTimeTic - fingerStartTimeTic;
		float deltaX = end.x - start.x;
		float deltaY = end.y - start.y;
		test_deltTime = flickTimeDelta;
		test_deltax = deltaX;
		test_deltaz = deltaY;
		float press_X = deltaX * PRESS_X_SENSIVITY / flickTimeDelta;
		float press_Z = deltaY * PRESS_Z_SENSIVITY / flickTimeDelta;
		if(Screen.width!=GlobalDefine.STANDARD_SCREEN_WIDTH||Screen.height!=GlobalDefine.STANDARD_SCREEN_HEIGHT){
			press_X = press_X*GlobalDefine.SCREEN_SCALE_WIDTH_REC;
			press_Z = press_Z*GlobalDefine.SCREEN_SCALE_HEIGHT_REC;
			zhixing=true;
		}
		if (press_X > MAX_PRESS_FORCE_X) {
			press_X = MAX_PRESS_FORCE_X;
		} else if (press_X < MIN_PRESS_FORCE_X) {
			press_X = MIN_PRESS_FORCE_X;
		}
		// The z floor of 150 means even a slow swipe launches the ball forward.
		if (press_Z > MAX_PRESS_FORCE_Z) {
			press_Z = MAX_PRESS_FORCE_Z;
		} else if (press_Z < MIN_PRESS_FORCE_Z) {
			press_Z = MIN_PRESS_FORCE_Z;
		}
		lastFramePos = this.gameObject;
		lastFrameTime = Time.time;
		test_xforce = press_X;
		test_zforce = press_Z;
		// Starts the cooldown that OnGamePrepare checks against DELTA_END_TIME.
		flickEndTime = Time.time;
		GetComponent<Rigidbody>().AddForce(press_X,0,press_Z);
		// The torque axis is the force direction crossed with up, so the spin matches rolling
		// along the push. Its size runs from 30 at the minimum z force to 50 at the maximum.
		Vector3 dir=new Vector3(press_Z,0,-press_X);
		GetComponent<Rigidbody>().maxAngularVelocity = 20;
		GetComponent<Rigidbody>().AddTorque (dir.normalized*(30+(press_Z-MIN_PRESS_FORCE_Z)*20/(MAX_PRESS_FORCE_Z-MIN_PRESS_FORCE_Z)));            
		
		startFlag = false;
	}
	
	private float getAlpha(Vector2 startP){
		int posX;
		posX = (int)startP.x;
		if(Screen.width>400){
			return Mathf.Atan ((Screen.width / 2 - startP.x) / (STANDARD_DELTA_Y - startP.y));
		}else if(Screen.width <300){
			if(startP.x < 60){
				posX = 0;
			}else if(startP.x < 180){
				posX = 120;
			}
		}
		return Mathf.Atan ((Screen.width / 2 - posX) / STANDARD_DELTA_Y);
	}
	
	private Vector2 RotateV2(Vector2 orgVector,float alpha){
		return orgVector;
	}
	
	private void Change_Pos_Velo(){
		float deltTot = curFrameTime - lastFrameTime;
		float vel_z;
		
		vel_z = GetComponent<Rigidbody>().velocity.z;
		float boxHeight = passbox.transform.position.z - lastFramePos.transform.position.z;
		// Divides by the forward speed, so a zero z speed would give an infinite or NaN time.
		// lastFramePos is this live object, already past the box, so the step's time is added back.
		float t_Elapsed = deltTot + boxHeight / vel_z;
		// This works out to -boxHeight / vel_z, the time since the ball crossed passbox; e.g. a
		// ball 0.02 past it at 2 units per second gives 0.01.
		float Timespan = deltTot - t_Elapsed;
		
		// Cosine and sine of railway's x tilt split the motion; e.g. a 30 degree tilt gives 0.866
		// and 0.5.
		float normalX = Mathf.Abs (Mathf.Cos (Mathf.Deg2Rad * railway.transform.rotation.eulerAngles.x));
		float normalZ = Mathf.Abs (Mathf.Sin (Mathf.Deg2Rad * railway.transform.rotation.eulerAngles.x));
		// Gravity y is negative, so the second term adds to the distance covered in Timespan.
		float rampDistance = vel_z*Timespan - Physics.gravity.y*normalX*Timespan*Timespan*0.5f;
		//Change Position
		transform.position = new Vector3 (curFramePos.transform.position.x, lastFramePos.transform.position.y+ rampDistance*normalZ + BALL_RADIUS*normalX, passbox.transform.position.z+rampDistance*normalX - BALL_RADIUS*normalZ);
		pos = transform.position;
		//Change Velocity
		GetComponent<Rigidbody>().velocity = new Vector3 (GetComponent<Rigidbody>().velocity.x, (vel_z - Physics.gravity.y*normalZ*Timespan)*normalZ*FLY_Z_SENSIVITY, (vel_z - Physics.gravity.y*normalZ*Timespan)*normalX*FLY_Z_SENSIVITY);
		velo = GetComponent<Rigidbody>().velocity;
	}
	
	/// <summary>
	/// Only a collider named exactly Plane sets the shared flags.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if(collision.transform.name.CompareTo("Plane")==0){
			Global_Script.Play_DiaoLuo=true;
			Global_Script.Play_Once=false;
		}
	}
}
