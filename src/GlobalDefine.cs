/*
 * Holds a 480x800 reference screen size and the ratios between it and the real screen, computed
 * once when the class is first used.
 */
using UnityEngine;

public class GlobalDefine{

	public static int STANDARD_SCREEN_WIDTH = 480;
	public static int STANDARD_SCREEN_HEIGHT = 800;
	public static float SCREEN_SCALE_WIDTH = (float)Screen.width / STANDARD_SCREEN_WIDTH;
	public static float SCREEN_SCALE_HEIGHT = (float)Screen.height / STANDARD_SCREEN_HEIGHT;
	/// <summary>
	/// Reciprocals of the two ratios above; e.g. a 960-pixel-wide screen gives 2 for the width
	/// scale and 0.5 here.
	/// </summary>
	public static float SCREEN_SCALE_WIDTH_REC = (float)STANDARD_SCREEN_WIDTH / Screen.width;
	public static float SCREEN_SCALE_HEIGHT_REC = (float)STANDARD_SCREEN_HEIGHT / Screen.height;
}
