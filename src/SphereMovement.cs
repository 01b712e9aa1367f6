/*
 * Drives the ball. In Ready it bounces: it sets gravity to bounceGravity and pushes up by
 * bounceForce once per landing. In Playing it sets global gravity to jumpGravityY every frame,
 * spins the ball, and jumps on F or a single touch. Entering the BounceQuad trigger clears both
 * flags and stops the body, which re-arms the next bounce or jump.
 */
using UnityEngine;

public class SphereMovement : MonoBehaviour
{
    public static SphereMovement instance;
    //滚珠旋转速度
    public float sphereRotateSpeed = 5f;
    //下落重力
    public Vector3 bounceGravity = new Vector3(0, -1f, 0);
    //滚珠物理组件
    private Rigidbody rgbd;
    //滚珠反弹力
    public float bounceForce;
    //滚珠跳圈给的力
    public float jumpForce = 1f;
    public float jumpGravityY;
    private bool isJumping;
    private bool isBouncing;
    private void Awake()
    {
        instance = this;
        rgbd = gameObject.GetComponent<Rigidbody>();
    }
    void Update()
    {
        //判断滚珠处于准备中且非反弹状态，滚珠碰撞底部区域
        if (GameController.playingState == GameController.PlayingState.Ready && isBouncing == false)
        {
            isBouncing = true;
            SphereBounce();
        }
        //如果在游戏中，施加下坠力
        if (GameController.playingState == GameController.PlayingState.Playing)
        {
            // Physics.gravity is global, so this setting affects every rigidbody in the scene, not
            // just the ball.
            Physics.gravity = new Vector3(0, jumpGravityY, 0);
            //滚珠旋转
            SphereRotate();
        }
        //如果在游戏中，且不在跳跃中，当点击f或单指点击屏幕
        if (GameController.playingState == GameController.PlayingState.Playing && isJumping == false && 
            (Input.GetKeyDown(KeyCode.F) ||
            Input.touchCount == 1 && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Stationary)))
        {
            isJumping = true;
            //站着跳
            StandingJump();
        }
    }

    void SphereBounce()
    {
        //滚珠下落重力
        Physics.gravity = bounceGravity;
        // AddForce uses the default ForceMode.Force, applied during a single frame, so bounceForce
        // must be large for a visible push.
        rgbd.AddForce(Vector3.up * bounceForce);
    }

    //滚珠旋转
    void SphereRotate()
    {
        transform.Rotate(Vector3.forward, sphereRotateSpeed * Time.deltaTime);
    }
    //站着跳
    public void StandingJump()
    {
        rgbd.AddForce(Vector3.up * jumpForce);
    }
    //碰撞的时候应该停下于y轴的滑动
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "BounceQuad")
        {
            Debug.Log("反弹几次");
            isJumping = false;
            isBouncing = false;
            // Zeroing the velocity makes each new bounce or jump start from rest, so its height
            // depends only on the force.
            rgbd.velocity = Vector3.zero;
        }
    }







}
