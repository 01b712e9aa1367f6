/*
 * Sets the SmokePlume's ConstantForce from the game state. The force is zero when Start runs in
 * Ready, (-0.5, 0.25, 0) each frame while Playing, and zero once the state is End.
 */
using UnityEngine;

public class TrailController : MonoBehaviour
{
    float launchRate = 0.2f;
    float timeSinceLastLaunch;

    // Start is called before the first frame update
    void Start()
    {
        if(GameController.playingState == GameController.PlayingState.Ready)
        {
            GetComponent<PigeonCoopToolkit.Effects.Trails.SmokePlume>().ConstantForce = Vector3.zero;
           
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The timer wraps back to 0 after passing 0.2 s.
        timeSinceLastLaunch += Time.deltaTime;

        if (timeSinceLastLaunch > launchRate)
        {
            timeSinceLastLaunch = 0;
        }

        if (GameController.playingState == GameController.PlayingState.Playing)
        {
            // GetComponent runs every frame, so the SmokePlume component must stay on this
            // GameObject.
            GetComponent<PigeonCoopToolkit.Effects.Trails.SmokePlume>().ConstantForce = new Vector3(-0.5f, 0.25f, 0f);
        }

        if (GameController.playingState == GameController.PlayingState.End)
        {
            GetComponent<PigeonCoopToolkit.Effects.Trails.SmokePlume>().ConstantForce = Vector3.zero;
        }
   
    }
}
