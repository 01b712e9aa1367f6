/*
 * Recolours the level and the player's ball. Start picks a random colour index that differs from
 * the previous pick. AddColor then applies the matching texture or material to three cylinders,
 * six helix pieces, optional block and coin objects, the background and two fog overlays.
 * SphereGetNewMat afterwards applies the saved ball and trail materials. One colour index drives
 * every array, so the helix, block, coin and background arrays must be at least as long as
 * helixMaterials. AddColor is public, so calling it again rerolls the colours and rereads the
 * saved cylinder texture group.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PigeonCoopToolkit.Effects.Trails;
public class ColorController : MonoBehaviour
{

    #region Public member
    /// <summary>
    /// 获得颜色单例
    /// </summary>
    public static ColorController instance;
    #endregion

    #region 材质控制
    /// <summary>
    /// 柱体材质控制
    /// </summary>
    int cylinderTexturesSetNumber;
    #endregion

    #region 表示材质UI，贴图，金币面板显示价格
    /// <summary>
    /// 按钮
    /// </summary>
    public Button[] cylinderButtons;
    /// <summary>
    /// 表示材质UI，贴图
    /// </summary>
    public Sprite[] cylinderButtonSprites;
    /// <summary>
    /// 锁定物体
    /// </summary>
    public Sprite lockSprite;
    /// <summary>
    /// 选择过的柱子
    /// </summary>
    public Sprite[] selectedCylinderButtonSprites;
    /// <summary>
    /// 金币标志
    /// </summary>
    public Text coinsNumberText;
    /// <summary>
    /// 价格面板
    /// </summary>
    public Text[] priceTexts;
    /// <summary>
    /// 模块选择框
    /// </summary>
    public Image cylinderSelectionImage;
    #endregion

    #region 获取模型
    /// <summary>
    /// 球体模型
    /// </summary>
    public GameObject sphere;
    /// <summary>
    /// 柱子一模型
    /// </summary>
    public GameObject cylinder1;
    /// <summary>
    /// 柱子二模型
    /// </summary>
    public GameObject cylinder2;
    /// <summary>
    /// 柱子三模型
    /// </summary>
    public GameObject cylinder3;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix1;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix101;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix2;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix201;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix3;
    /// <summary>
    /// 螺旋模型
    /// </summary>
    public GameObject helix301;
    /// <summary>
    /// 模型
    /// </summary>
    public GameObject blocks1;
    /// <summary>
    /// 模型
    /// </summary>
    public GameObject blocks2;
    /// <summary>
    /// 模型
    /// </summary>
    public GameObject blocks3;
    /// <summary>
    /// 模型
    /// </summary>
    public GameObject blocksPref;
    /// <summary>
    /// 金币
    /// </summary>
    public GameObject coins1;
    /// <summary>
    /// 金币
    /// </summary>
    public GameObject coins2;
    /// <summary>
    /// 金币
    /// </summary>
    public GameObject coinsPref;
    /// <summary>
    /// 背景
    /// </summary>
    public GameObject backGround;
    /// <summary>
    /// 渐变体特效
    /// </summary>
    public Image fogImage;
    /// <summary>
    /// 游戏渐变体特效
    /// </summary>
    public Image gameFogImage;
    #endregion

    #region 获取材质
    /// <summary>
    /// 球体材质
    /// </summary>
    public Material[] sphereMaterials;
    /// <summary>
    /// 拖尾材质
    /// </summary>
    public Material[] trailMaterials;
    /// <summary>
    /// 柱子纹理
    /// </summary>
    public Texture[] cylinderTextures;
    /// <summary>
    /// 螺旋材质
    /// </summary>
    public Material[] helixMaterials;
    /// <summary>
    /// 模块材质
    /// </summary>
    public Material[] blocksMaterials;
    /// <summary>
    /// 金币材质
    /// </summary>
    public Material[] coinsMaterials;
    /// <summary>
    /// 背景材质
    /// </summary>
    public Material[] backGroundMaterials;
    #endregion

    #region 颜色控制
    /// <summary>
    /// 当前颜色
    /// </summary>
    private int currentColorSet;
    /// <summary>
    /// 上次颜色
    /// </summary>
    private int lastColorSet;
    #endregion

    #region 设置颜色
    /// <summary>
    /// 接口，获取颜色信息
    /// </summary>
    void Awake()
    {
        // Static reference for other components; the last instance to wake wins.
        instance = this;
    }
    #endregion

    #region 参数赋值
    /// <summary>
    /// 参数赋值
    /// </summary>
    void Start()
    {
        // This start value is replaced by the first SetColorNumber call and never reaches a
        // renderer.
        currentColorSet = 1;
        // Random.Range never returns -1, so the first pick may be any index.
        lastColorSet = -1;
        AddColor();
        // Runs after AddColor but reads a separate key, so the ball's look does not depend on the
        // random colour.
        SphereGetNewMat();
    }
    #endregion

    #region 设置参数接口
    /// <summary> 
    /// 设置参数接口
    /// </summary>
    void Update()
    {
        // Holding B writes these keys on every frame it is held: texture group 0, first shop
        // button unlocked, the other three locked. Cylinders keep their current textures until
        // AddColor runs again.
        if (Input.GetKey(KeyCode.B))
        {
            cylinderTexturesSetNumber = 0;
            PlayerPrefs.SetInt("CylinderTexIndex", cylinderTexturesSetNumber);
            PlayerPrefs.SetString("ButtonOne", "Unlock");
            PlayerPrefs.SetString("ButtonTwo", "Lock");
            PlayerPrefs.SetString("ButtonThree", "Lock");
            PlayerPrefs.SetString("ButtonFour", "Lock");
        }
    }
    #endregion

    #region 计算颜色
    /// <summary>
    /// 计算颜色
    /// </summary>
    void SetColorNumber()
    {
        do
        {
            // Integer Random.Range excludes its upper bound, giving 0 to Length-1. The loop
            // redraws until the result differs from the previous pick, so after the first call it
            // needs at least two helix materials to finish.
            currentColorSet = UnityEngine.Random.Range(0, helixMaterials.Length);
        } while (currentColorSet == lastColorSet);
        // Remembering the pick makes the next call choose a different colour.
        lastColorSet = currentColorSet;
    }
    #endregion

    #region 获取材质
    /// <summary>
    /// 获取材质
    /// </summary>
    public void AddColor()
    {
        SetColorNumber();
        // GetInt returns 0 when the key is missing, so a fresh install uses the first texture
        // group.
        cylinderTexturesSetNumber = PlayerPrefs.GetInt("CylinderTexIndex");
        // cylinderTextures 这个较多不需要修改
        cylinder1.GetComponent<Renderer>().materials[0].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder1.GetComponent<Renderer>().materials[1].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder1.GetComponent<Renderer>().materials[2].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder2.GetComponent<Renderer>().materials[0].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder2.GetComponent<Renderer>().materials[1].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder2.GetComponent<Renderer>().materials[2].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder3.GetComponent<Renderer>().materials[0].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder3.GetComponent<Renderer>().materials[1].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        cylinder3.GetComponent<Renderer>().materials[2].mainTexture = cylinderTextures[currentColorSet + cylinderTexturesSetNumber * helixMaterials.Length];
        // helixMaterials 对应1 2 3个4种材质，很重要
        helix1.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        helix101.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        helix2.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        helix201.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        helix3.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        helix301.GetComponent<Renderer>().material = helixMaterials[currentColorSet];
        // blocksMaterials和helixMaterials一样，不需要更改
        if (blocks1 != null)
        {
            // Block and coin objects may be unassigned, so each is recoloured only when present.
            // They use the same colour index as the helix.
            blocks1.GetComponent<Renderer>().material = blocksMaterials[currentColorSet];
        }
        if (blocks2 != null)
        {
            blocks2.GetComponent<Renderer>().material = blocksMaterials[currentColorSet];
        }
        if (blocks3 != null)
        {
            blocks3.GetComponent<Renderer>().material = blocksMaterials[currentColorSet];
        }
        if (blocksPref != null)
        {
            blocksPref.GetComponent<Renderer>().material = blocksMaterials[currentColorSet];
        }
        if (coins1 != null)
        {
            coins1.GetComponent<Renderer>().material = coinsMaterials[currentColorSet];
        }
        if (coins2 != null)
        {
            coins2.GetComponent<Renderer>().material = coinsMaterials[currentColorSet];
        }
        if (coinsPref != null)
        {
            coinsPref.GetComponent<Renderer>().material = coinsMaterials[currentColorSet];
        }
        // Unlike the blocks and coins, the background has no null check. Both fog overlays then
        // copy the background material's colour, so they match it.
        backGround.GetComponent<Renderer>().material = backGroundMaterials[currentColorSet];
        if (fogImage != null)
        {
            fogImage.color = backGroundMaterials[currentColorSet].color;
        }
        if (gameFogImage != null)
        {
            gameFogImage.color = backGroundMaterials[currentColorSet].color;
        }
    }
    #endregion

    #region 切换球体材质获取
    /// <summary>
    /// 切换球体材质
    /// </summary>
    public void SphereGetNewMat()
    {
        // 更改球体的材质
        int sphereMatNumber = PlayerPrefs.GetInt("SphereMatIndex");
        // A missing key reads as 0. The same index selects the ball material, the trail material
        // and the trail force, so trailMaterials needs an entry at every index sphereMaterials
        // uses.
        sphere.GetComponent<Renderer>().material = sphereMaterials[sphereMatNumber];
        sphere.GetComponent<SmokePlume>().TrailData.TrailMaterial = trailMaterials[sphereMatNumber];// set trail's material

        // change trail nunmber
        // Integer division: indices 0–3 give 0, 4–7 give 0.02, and 8–11 give 0.04.
        sphere.GetComponent<SmokePlume>().RandomForceScale = sphereMatNumber / 4 * 0.02f;
    }
    #endregion

}
