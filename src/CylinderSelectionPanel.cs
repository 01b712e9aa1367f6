/*
 * Each cylinder shop button takes its index from its own GameObject name. On Start it seeds the
 * PlayerPrefs keys for its unlock flag, the selected cylinder and the texture index. On click it
 * either selects a cylinder the player already owns, or buys it for 200 coins times its index.
 * Both paths write PlayerPrefs first and then call UIController and ColorController to refresh, so
 * each key must be written before its refresh call.
 */
using System.Collections.Generic;
using UnityEngine;

public class CylinderSelectionPanel : MonoBehaviour
{
    public static CylinderSelectionPanel instance;

    private int cylinderBtnIndex;

    private int cylinderPrice = 200;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Drops the first 11 characters of the object name and parses the rest as the index. If
        // the remainder is not digits, int.Parse throws FormatException; if the name is shorter
        // than 11 characters, Remove throws ArgumentOutOfRangeException.
        cylinderBtnIndex = int.Parse(transform.name.Remove(0, 11));
        //控制玩家title为0的滚珠默认已经解锁；其他默认为未解锁
        if (!PlayerPrefs.HasKey("isLockedCylinder" + cylinderBtnIndex))
        {
            // Despite the key name, a stored 1 means owned and 0 means locked, so only index 0
            // starts free.
            if (cylinderBtnIndex == 0)
            {
                PlayerPrefs.SetInt("isLockedCylinder" + cylinderBtnIndex, 1);
          
            }
            else
            {
                PlayerPrefs.SetInt("isLockedCylinder" + cylinderBtnIndex, 0);
            }
        }

        //控制玩家当前应该选中的滚珠;初始的índex为0；
        if (!PlayerPrefs.HasKey("SelectedCylinderIndex"))
        {
            PlayerPrefs.SetInt("SelectedCylinderIndex", 0);
        }

        //默认滚珠的材质;初始mat应为0；
        if (!PlayerPrefs.HasKey("CylinderTexIndex"))
        {
            PlayerPrefs.SetInt("CylinderTexIndex", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While A is held, every button rewrites its flag each frame, so all cylinders except
        // index 0 become locked again.
        if (Input.GetKey(KeyCode.A))
        {
            if (cylinderBtnIndex == 0)
            {
                PlayerPrefs.SetInt("isLockedCylinder" + cylinderBtnIndex, 1);
            }
            else
            {
                //全部恢复为未解锁状态
                PlayerPrefs.SetInt("isLockedCylinder" + cylinderBtnIndex, 0);
            }

        }
    }
    //cylinder选择UI中的那些自定义滚珠的按钮被点击时
    public void OnCylinderButtonClick()
    {
        AudioManager.instance.ButtonAudio();//按钮音效

        // A value of 1 here means the cylinder is owned, so the first branch only switches the
        // selection.
        var selectedCylinder = PlayerPrefs.GetInt("isLockedCylinder" + cylinderBtnIndex);
        var points = PlayerPrefs.GetInt("CoinsNumber");
        if (selectedCylinder == 1)
        {
            PlayerPrefs.SetInt("SelectedCylinderIndex", cylinderBtnIndex);
            UIController.instance.CheckOnSelectedCylinder(); //更新自定义面板选中的cylinder是哪一个
            // The texture index always mirrors the selected index, and it is written before
            // AddColor runs.
            PlayerPrefs.SetInt("CylinderTexIndex", cylinderBtnIndex);
            ColorController.instance.AddColor();     //更新材质
        }
        else if (points < cylinderPrice * cylinderBtnIndex)//点击的是还未解锁的cylinder，金币不够
        {
        }
        else
        //pay for this cylinder
        {
            // The price grows with the index. For example, 750 coins buying index 3 costs 600 and
            // leaves 150. A player below the price falls into the empty branch, and nothing
            // changes.
            points = points - cylinderPrice * cylinderBtnIndex;
            PlayerPrefs.SetInt("CoinsNumber", points);
            GameData.instance.ShowCurrentCoins();

            // The flag is set before CylinderLockManage so that the lock icon for this index is
            // hidden on this refresh.
            PlayerPrefs.SetInt("isLockedCylinder" + cylinderBtnIndex,1);
            UIController.instance.CylinderLockManage();

            //播放购买成功音乐
            AudioManager.instance.PlayAudio(1);

            //给予玩家选中的cylinder
            PlayerPrefs.SetInt("SelectedCylinderIndex", cylinderBtnIndex);
            UIController.instance.CheckOnSelectedCylinder();

            //更新材质
            PlayerPrefs.SetInt("CylinderTexIndex", cylinderBtnIndex);
            ColorController.instance.AddColor();
        }
    }


}
