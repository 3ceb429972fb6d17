/*
 * Gaze menu for a small sofa: entering switches GvrReticle2 to its clickable color and starts a
 * once-per-second countdown. After two ticks it shows the parent's first child, hides its second,
 * clears copyExist and hides all small sofa copies.
 */
using UnityEngine;

public class SmallSofaPopUpMenu : MonoBehaviour
{

    int maxTime = 2;

    public SmallSofaPopUpMenu()
    {

    }

    void TimeCountFor2Second()
    {

        // Ticks come at 1 s and 2 s, so the count of 2 reaches 0 after two seconds of steady gaze.
        maxTime--;

        if (maxTime <= 0)
        {

            maxTime = 2;

            CancelInvoke("TimeCountFor2Second");

            GvrReticle2.MyInstance.FuncColorSetForDefault();

            GameObject parentNode = gameObject.transform.parent.gameObject;
            GameObject showObject = parentNode.transform.GetChild(0).gameObject;
            GameObject hideObject = parentNode.transform.GetChild(1).gameObject;

            showObject.SetActive(true);
            hideObject.SetActive(false);
            VrPlayerControl.MyInstance.copyExist = false;
            VrPlayerControl.MyInstance.FuncSmallSofaNotShow();
        }

    }

    public void FuncMouseEnter()
    {

        GvrReticle2.MyInstance.FuncColorSetForClickable();
        InvokeRepeating("TimeCountFor2Second", 1f, 1f);
    }

    public void FuncMouseExit()
    {
        maxTime = 2;
        GvrReticle2.MyInstance.FuncColorSetForDefault();
        CancelInvoke("TimeCountFor2Second");
    }

}
