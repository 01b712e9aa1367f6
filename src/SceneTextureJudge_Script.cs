/*
 * In Awake, reads the saved SceneTexture int (default 0) and picks one of five texture sets. It
 * assigns that set's first six textures to the six materials, sets the star colour and picks the
 * pause button texture. The materials are referenced objects, so every renderer using them changes
 * too. A value outside 0 to 5 leaves everything as it is. Each texture array and SceneMat needs at
 * least six entries, and pausebtn_tex needs five.
 */
using UnityEngine;

public class SceneTextureJudge_Script : MonoBehaviour {
	public Texture[] SceneTexs_01;
	public Texture[] SceneTexs_02;
	public Texture[] SceneTexs_03;
	public Texture[] SceneTexs_04;
	public Texture[] SceneTexs_05;
	public Material[] SceneMat;
	public Material star;
	public UITexture pausebtn;
	public Texture[] pausebtn_tex;

	void Awake(){
		// The saved value and the set number don't match one to one: 1 uses set 03 and 2 uses set
		// 02.
		switch(PlayerPrefs.GetInt("SceneTexture",0)){
		case 0:
			SceneMat[0].mainTexture = SceneTexs_01[0];
			SceneMat[1].mainTexture = SceneTexs_01[1];
			SceneMat[2].mainTexture = SceneTexs_01[2];
			SceneMat[3].mainTexture = SceneTexs_01[3];
			SceneMat[4].mainTexture = SceneTexs_01[4];
			SceneMat[5].mainTexture = SceneTexs_01[5];
			star.color = new Color(0.9372549f,0.9372549f,0f);
			pausebtn.mainTexture = pausebtn_tex[2];
			break;
		case 1:
			SceneMat[0].mainTexture = SceneTexs_03[0];
			SceneMat[1].mainTexture = SceneTexs_03[1];
			SceneMat[2].mainTexture = SceneTexs_03[2];
			SceneMat[3].mainTexture = SceneTexs_03[3];
			SceneMat[4].mainTexture = SceneTexs_03[4];
			SceneMat[5].mainTexture = SceneTexs_03[5];
			star.color = new Color(0.4392157f,0.9372549f,0f);
			pausebtn.mainTexture = pausebtn_tex[0];
			break;
		case 2:
			SceneMat[0].mainTexture = SceneTexs_02[0];
			SceneMat[1].mainTexture = SceneTexs_02[1];
			SceneMat[2].mainTexture = SceneTexs_02[2];
			SceneMat[3].mainTexture = SceneTexs_02[3];
			SceneMat[4].mainTexture = SceneTexs_02[4];
			SceneMat[5].mainTexture = SceneTexs_02[5];
			star.color = new Color(0f,0.3764706f,0.9372549f);
			pausebtn.mainTexture = pausebtn_tex[1];
			break;
		// Same as case 0: set 01, the same star colour and pause texture 2.
		case 3:
			SceneMat[0].mainTexture = SceneTexs_01[0];
			SceneMat[1].mainTexture = SceneTexs_01[1];
			SceneMat[2].mainTexture = SceneTexs_01[2];
			SceneMat[3].mainTexture = SceneTexs_01[3];
			SceneMat[4].mainTexture = SceneTexs_01[4];
			SceneMat[5].mainTexture = SceneTexs_01[5];
			star.color = new Color(0.9372549f,0.9372549f,0f);
			pausebtn.mainTexture = pausebtn_tex[2];
			break;
		case 4:
			SceneMat[0].mainTexture = SceneTexs_04[0];
			SceneMat[1].mainTexture = SceneTexs_04[1];
			SceneMat[2].mainTexture = SceneTexs_04[2];
			SceneMat[3].mainTexture = SceneTexs_04[3];
			SceneMat[4].mainTexture = SceneTexs_04[4];
			SceneMat[5].mainTexture = SceneTexs_04[5];
			star.color = new Color(0f,0.5607843f,0.9372549f);
			pausebtn.mainTexture = pausebtn_tex[3];
			break;
		case 5:
			SceneMat[0].mainTexture = SceneTexs_05[0];
			SceneMat[1].mainTexture = SceneTexs_05[1];
			SceneMat[2].mainTexture = SceneTexs_05[2];
			SceneMat[3].mainTexture = SceneTexs_05[3];
			SceneMat[4].mainTexture = SceneTexs_05[4];
			SceneMat[5].mainTexture = SceneTexs_05[5];
			star.color = new Color(0.6862745f,0f,0.9372549f);
			pausebtn.mainTexture = pausebtn_tex[4];
			break;
		}
	}
}
