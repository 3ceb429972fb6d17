/*
 * Finds TVScreen and hides it in Start; one second of gaze shows it, and leaving hides it again
 * and resets the timer.
 */
using UnityEngine;

public class TVControl : MonoBehaviour
{

    GameObject tvScreen;
    bool alreadyPlay;
    int maxTime = 1;

    void Start()
    {

        tvScreen = GameObject.Find("TVScreen");
        tvScreen.SetActive(false);
        alreadyPlay = false;

    }

    void TimeCountFor2Second()
    {

        maxTime--;

        if (maxTime <= 0)
        {

            // Reset here so the next gaze again waits a full tick.
            maxTime = 1;

            CancelInvoke("TimeCountFor2Second");

            tvScreen.SetActive(true);
            alreadyPlay = true;

        }

    }

    public void FuncMouseEnter()
    {

        // alreadyPlay stops a second countdown while the screen is already on.
        if (!alreadyPlay)
        {
            InvokeRepeating("TimeCountFor2Second", 1f, 1f);
        }

    }

    public void FuncMouseExit()
    {
        maxTime = 1;
        CancelInvoke("TimeCountFor2Second");
        tvScreen.SetActive(false);
        alreadyPlay = false;
    }

}
