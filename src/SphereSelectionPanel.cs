/*
 * Each sphere shop button takes its index from its own GameObject name. On Start it seeds the
 * PlayerPrefs keys for its unlock flag, the selected sphere and the material index. On click it
 * either selects an owned sphere, or deducts 200 coins times its index and unlocks it. In both
 * cases it writes the selection keys before asking UIController to redraw the icons and
 * ColorController to apply the new material.
 */
using System.Collections.Generic;
using UnityEngine;

public class SphereSelectionPanel : MonoBehaviour
{
    public static SphereSelectionPanel instance;

    private void Awake()
    {
        instance = this;
    }

    private int sphereBtnIndex;

    private int spherePrice = 200;
    // Start is called before the first frame update
    void Start()
    {
        // Drops the first 6 characters of the object name and parses the rest. A non-numeric
        // remainder throws FormatException, and a name shorter than 6 characters throws
        // ArgumentOutOfRangeException.
        sphereBtnIndex = int.Parse(transform.name.Remove(0, 6));

        //控制玩家title为0的滚珠默认已经解锁；其他默认为未解锁
        if (!PlayerPrefs.HasKey("isLockedSphere" + sphereBtnIndex))
        {
            // A stored 1 means owned and 0 means locked; only index 0 is owned from the start.
            if(sphereBtnIndex == 0)
            {
                PlayerPrefs.SetInt("isLockedSphere" + sphereBtnIndex, 1);
            }
            else
            {
                PlayerPrefs.SetInt("isLockedSphere" + sphereBtnIndex, 0);
            }
        }

        //控制玩家当前应该选中的滚珠;初始的índex为0；
        if (!PlayerPrefs.HasKey("SelectedSphereIndex"))
        {
            PlayerPrefs.SetInt("SelectedSphereIndex", 0);
        }

        //默认滚珠的材质;初始mat应为0；
        if (!PlayerPrefs.HasKey("SphereMatIndex")){
            PlayerPrefs.SetInt("SphereMatIndex", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //按下A键重置解锁状态，用于测试
        if (Input.GetKey(KeyCode.A))
        {
            if(sphereBtnIndex== 0)
            {
                //第一块为原始配色的珠子，设置为永久解锁状态
                PlayerPrefs.SetInt("isLockedSphere" + sphereBtnIndex, 1);
            }
            else
            {
                //全部恢复为未解锁状态
                PlayerPrefs.SetInt("isLockedSphere" + sphereBtnIndex, 0);
            }
           
        }


    }
    //Sphere选择UI中的那些自定义滚珠的按钮被点击时
    public void OnSphereButtonClick()
    {
        AudioManager.instance.ButtonAudio();//按钮音效

        // The value read is the ownership flag, where 1 means the sphere is already bought.
        var selectedSphere = PlayerPrefs.GetInt("isLockedSphere" + sphereBtnIndex);
        var points = PlayerPrefs.GetInt("CoinsNumber");
        if (selectedSphere == 1)
        {
            PlayerPrefs.SetInt("SelectedSphereIndex", sphereBtnIndex);
            UIController.instance.CheckOnSelectedSphere(); //更新自定义面板选中的滚珠是哪一个
            // The material index is kept equal to the selected index and is written before
            // SphereGetNewMat runs.
            PlayerPrefs.SetInt("SphereMatIndex", sphereBtnIndex);
            ColorController.instance.SphereGetNewMat();     //更新材质
        }
        else if (points < spherePrice * sphereBtnIndex)//点击的是还未解锁的滚珠，金币不够
        {
        }
        else
        //pay for this sphere
        {
            // For example, 500 coins buying index 2 costs 400 and leaves 100. If the coins are
            // below the price, the empty branch runs and nothing is saved.
            points = points - spherePrice * sphereBtnIndex;
            PlayerPrefs.SetInt("CoinsNumber", points);
            GameData.instance.ShowCurrentCoins();

            // The flag is written before SphereLockManage so that this sphere's lock icon is
            // hidden on this refresh.
            PlayerPrefs.SetInt("isLockedSphere" + sphereBtnIndex, 1);
            UIController.instance.SphereLockManage();

            //播放购买成功音乐
            AudioManager.instance.PlayAudio(1);

            //给予玩家选中的珠子
            PlayerPrefs.SetInt("SelectedSphereIndex", sphereBtnIndex);
            UIController.instance.CheckOnSelectedSphere();

            //更新材质
            PlayerPrefs.SetInt("SphereMatIndex", sphereBtnIndex);
            ColorController.instance.SphereGetNewMat();
        }
    }



}
