/*
 * While the game state is Playing, Update adds up frame time. Each time the total passes the
 * current interval (0.7 s at first, then a random 1.1–1.4 s), it starts a coroutine. The coroutine
 * spawns a block, waits 0.5 s, and then spawns a coin with probability coinsPercent. Both objects
 * are parented to whichever cylinder CurrentCylinder picks from the heights of the three
 * cylinders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    public GameObject coin;
    public GameObject block;

    public Transform coinsTf;
    public Transform blocksTf;

    private float totalTime;

    public GameObject cylinder01;
    public GameObject cylinder02;
    public GameObject cylinder03;

    
    void Update()
    {
        if (GameController.playingState == GameController.PlayingState.Playing)
        {
            //创建方块和金币
            RepeatCreatingStuff();
        }
    }

    private void InstantiateBlocks()
    {
        // The spawn transforms' local position and rotation are passed as world values, and the
        // new object is then parented without keeping any offset from the spawn point.
        GameObject go_block = Instantiate(block, blocksTf.localPosition, blocksTf.localRotation);
        go_block.transform.SetParent(CurrentCylinder().transform);        
    }

    private float blocksInterval = 0.7f;
    private float coinsInterval = 0.5f;

    public float coinsPercent = 0.7f;

    private void InstantiateCoins()
    {
        // Random.value lies in [0,1], so with 0.7 about seven blocks in ten are followed by a
        // coin.
        if (Random.value < coinsPercent)
        {
            GameObject go_coin= Instantiate(coin, coinsTf.localPosition, coinsTf.localRotation);
            go_coin.transform.SetParent(CurrentCylinder().transform);
        }
    }


    /// <summary>
    /// Maps the highest cylinder to the next one in the order 01→03, 02→01, 03→02. For example,
    /// heights 5, 2 and 8 make cylinder03 the highest, so cylinder02 is returned. Ties go to the
    /// first matching check.
    /// </summary>
    GameObject CurrentCylinder()
    {
        if(cylinder01.transform.position.y== Mathf.Max(cylinder01.transform.position.y,
           cylinder02.transform.position.y,cylinder03.transform.position.y))
        {
            return cylinder03;
        }
        if (cylinder02.transform.position.y == Mathf.Max(cylinder01.transform.position.y,
           cylinder02.transform.position.y, cylinder03.transform.position.y))
        {
            return cylinder01;
        }
        if (cylinder03.transform.position.y == Mathf.Max(cylinder01.transform.position.y,
           cylinder02.transform.position.y, cylinder03.transform.position.y))
        {
            return cylinder02;
        }
        return cylinder01;
    }

    void RepeatCreatingStuff()
    {
        if(totalTime >= blocksInterval)
        {
            // The next interval is drawn before the timer resets, so each gap is random and
            // independent of frame rate.
            blocksInterval = Random.Range(1.1f, 1.4f);

            StartCoroutine("CreateStuff");

            totalTime = 0;
        }
        totalTime += Time.deltaTime;
    }

    IEnumerator CreateStuff()
    {
        //创建方块
        InstantiateBlocks();
        //等待一段时间创建硬币
        yield return new WaitForSeconds(coinsInterval);
        //创建硬币
        InstantiateCoins();
    }

}
