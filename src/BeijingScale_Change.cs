/*
 * Scales this object in x and y in steps by camera aspect: above 0.7 gives 1.3, falling in 0.05
 * steps down to 1 at 0.55 or less.
 */
using UnityEngine;

public class BeijingScale_Change : MonoBehaviour {

	private float aspect;

	void Start () 
	{
		aspect = Camera.main.aspect;
		if(aspect > 0.7f)
		{
			transform.localScale = new Vector3(1.3f,1.3f,1);
		}
		else if(aspect > 0.65f)
		{
			transform.localScale = new Vector3(1.25f,1.25f,1);
		}
		else if(aspect > 0.6f)
		{
			transform.localScale = new Vector3(1.2f,1.2f,1);
		}
		else if(aspect > 0.55f)
		{
			transform.localScale = new Vector3(1.15f,1.15f,1);
		}
		else
		{
			transform.localScale = new Vector3(1,1,1);
		}
	}
}
