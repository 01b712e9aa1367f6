using UnityEngine;

public class ParticleTrail : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        transform.rotation = ParticleRotation();
    }

    private float jumpHeight = 0.12f;

    /// <summary>
    /// Tilts the trail with the ball's height: at y = 0.12 it is 20 degrees, at y = 0 it is -20.
    /// Lerp clamps, so heights outside 0 to 0.12 stay at the limits.
    /// </summary>
    Quaternion ParticleRotation()
    {
        //粒子的角度
        Quaternion particleRotation = Quaternion.identity;
        //y轴最大拉伸角度为20，缩短角度为-20，缩放跟随Sphere的高度
        float currentDegree = (jumpHeight - transform.position.y) / jumpHeight;
        float currentRotation = Mathf.Lerp(20f, -20f, currentDegree);
        particleRotation.eulerAngles = new Vector3(currentRotation, 270f, 0);

        return particleRotation;
    }

}
