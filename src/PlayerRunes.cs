/*
 * Tracks rune collection. RegisterRune adds to the total and the pending list. CollectRune removes
 * a rune, briefly shows a collected/total counter, and sends RuneCollected to the object's other
 * components.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PlayerRunes : MonoBehaviour
{
    public TextMesh ProgressText;

    private int runeCount = 0;
    private List<Rune> RunesToCollect = new List<Rune>();

    public void RegisterRune(Rune rune)
    {
        runeCount++;
        RunesToCollect.Add(rune);
    }

    public void CollectRune(Rune rune)
    {
        // Removing a rune that is not in the list does nothing. Registering the same rune twice
        // counts it twice, and one collection removes only one entry.
        RunesToCollect.Remove(rune);
        StartCoroutine("ShowText");
        SendMessage("RuneCollected");
        
        if (CheckWin())
        {
            Debug.Log("Win!");
        }
    }

    IEnumerator ShowText()
    {
        // For example, 5 registered runes with 2 still pending shows 3/5.
        ProgressText.text = (runeCount - RunesToCollect.Count).ToString() + "/" + runeCount.ToString();
        ProgressText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        ProgressText.gameObject.SetActive(false);
    }

    public bool CheckWin()
    {
        return RunesToCollect.Count == 0;
    }

    public int NumCollected
    {
        get { return runeCount - RunesToCollect.Count; }
    }

    public int NumTotal
    {
        get { return runeCount; }
    }
}
