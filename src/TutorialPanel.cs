/*
 * Plays a scripted tutorial animation on the panel's child objects, each found by name in
 * gameObjects. OnEnable puts every object back in its starting state and restarts the coroutine.
 * The coroutine uses timed waits together with DOTween fades and moves to show a hand picking up
 * an item and dropping it on the scene object. When the last move ends, the enter button appears,
 * and pressing it saves the key that stops UIGameManager.LoadLevel from showing the tutorial
 * again.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    public GameObject[] gameObjects;
    public Text text;
    public GameObject GetGameObject(string name)
    {
        // This is a linear search by exact object name that returns null when no name matches, so
        // a missing name makes the calling SetActive throw.
        foreach (GameObject gameObject in gameObjects)
        {
            if (gameObject.name == name)
            {
                return gameObject;
            }
        }
        return null;
    }

    public void OnEnable()
    {
        GetGameObject("badBeer").SetActive(false);
        GetGameObject("EnterBtn").SetActive(false);
        GetGameObject("beer").SetActive(true);
        GetGameObject("JianDao").SetActive(true);
        GetGameObject("Item").SetActive(true);
        GetGameObject("HandItem").SetActive(false);
        // Stopping by name before starting means enabling the panel again never leaves two copies
        // of the sequence running.
        StopCoroutine("StartTuTorialPanel");
        StartCoroutine("StartTuTorialPanel");
        text.gameObject.SetActive(false);
    }

    IEnumerator StartTuTorialPanel()
    {
        yield return new WaitForSeconds(0.5f);
        GetGameObject("bg").SetActive(true);
        yield return new WaitForSeconds(1.0f);
        text.text = Singleton<LocalizationManager>.Instance.GetValue("游戏介绍");
        // The text starts fully transparent so that the following DOFade goes from 0 to 1 alpha
        // over one second.
        text.color = new Color(1, 1, 1, 0);
        text.gameObject.SetActive(true);
        text.DOFade(1, 1).OnComplete(() =>
        {
            text.text = Singleton<LocalizationManager>.Instance.GetValue("点击特别的物品");
            GetGameObject("Quan").SetActive(true);
        });
        yield return new WaitForSeconds(1.0f);
        GetGameObject("Quan").SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(false);

        GetGameObject("Hand").transform.position = GetGameObject("position1").transform.position;
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.DOMove(GetGameObject("JianDao").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("JianDao").SetActive(false);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("itemPack").SetActive(true);
        });
        // Waiting 3.2 seconds is longer than the 2-second move, so that move's OnComplete has
        // already hidden the scissors and shown the item pack.
        yield return new WaitForSeconds(3.2f);
        text.text = Singleton<LocalizationManager>.Instance.GetValue("选中道具栏中道具");
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.position = GetGameObject("position2").transform.position;
        GetGameObject("Hand").transform.DOMove(GetGameObject("Item").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("Item").SetActive(false);
            GetGameObject("HandItem").SetActive(true);
        });
        yield return new WaitForSeconds(3.2f);
        text.text = Singleton<LocalizationManager>.Instance.GetValue("将道具拖到场景中的物品中");
        // No wait follows this last move; the enter button becomes visible only in its OnComplete.
        GetGameObject("Hand").transform.DOMove(GetGameObject("beer").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("beer").SetActive(false);
            GetGameObject("badBeer").SetActive(true);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("EnterBtn").SetActive(true);
            GetGameObject("itemPack").SetActive(false);

        });

    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void OnEnterBtn()
    {
        // LoadLevel checks only whether the key exists, so the stored value 0 has no effect.
        PlayerPrefs.SetInt("TZSTutorial", 0);
        gameObject.SetActive(false);
    }
}
