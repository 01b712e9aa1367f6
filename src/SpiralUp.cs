using UnityEngine;

public class SpiralUp : MonoBehaviour
{
    public static float spiralRotateSpeed = 240f;

    float spiralGoUpSpeed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        // Climbs a quarter of objectHeight per full turn. For example, height 4 at 240 deg/s gives
        // 4/4/360*240 ≈ 0.667 units/s. Needs SpiralRecycle.instance set in an earlier Awake.
        spiralGoUpSpeed = SpiralRecycle.instance.objectHeight/4/360f * spiralRotateSpeed; 
    }

    // Update is called once per frame
    void Update()
    {
        //仅在游戏进行的过程中，旋转滚珠柱子
        if(GameController.playingState == GameController.PlayingState.Playing)
        {
            SpiralGoUp();
            SpiralRotate();
        }
    }

    void SpiralRotate()
    {
        transform.Rotate(Vector3.up, spiralRotateSpeed * Time.deltaTime);
    }

    void SpiralGoUp()
    {
        transform.Translate(Vector3.up * spiralGoUpSpeed * Time.deltaTime);
    }
}
