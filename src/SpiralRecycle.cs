/*
 * Each spiral piece watches the object named Sphere. Once the ball sits 1.5 units or more below
 * the piece, the piece drops by three times objectHeight, so the pieces move under the ball again.
 * On the first Playing frame, the piece shifts once by startOffset.
 */
using UnityEngine;

public class SpiralRecycle : MonoBehaviour
{
    public static SpiralRecycle instance;

    public float objectHeight;

    public int objectNumber;

    private bool isStartMoving;

    private Transform sphereTransform;

    Vector3 startOffset = new Vector3(0, 0.083f, 0.23f);

    float enoughHeight = -1.5f;


    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // GameObject.Find returns null when no object is named Sphere, and Update would then throw
        // on every frame.
        sphereTransform = GameObject.Find("Sphere").transform;
    }

    void Update()
    {
        // The check runs every frame, so a large gap can trigger several recycles on successive
        // frames until the piece is below the threshold.
        if(sphereTransform.position.y <= transform.position.y + enoughHeight)
        {
            Recycle(objectHeight);
        }

        if (GameController.playingState == GameController.PlayingState.Playing && !isStartMoving)
        {
            //Player刚刚开始跳时初始化位置
            MoveToPlayingPosition();
        }
    }


    void MoveToPlayingPosition()
    {
        transform.position += startOffset;
        isStartMoving = true;
    }
    /// <summary>
    /// 回收利用
    /// </summary>
    void Recycle(float height)
    {
        // For example, objectHeight 2 drops the piece by 6 units.
        transform.position -= new Vector3(0, height * 3, 0);
    }
}
