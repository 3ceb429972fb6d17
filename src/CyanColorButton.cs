/*
 * Applies cyan to the selected part after about two seconds of gaze. Enter starts a one-second
 * tick, and the second tick calls FuncColorset("cyan").
 */
using UnityEngine;

public class CyanColorButton : MonoBehaviour {
    int maxTime = 2;
    private void FuncTimeCount()
    {
        maxTime--;
        if (maxTime<=0)
        {
            maxTime = 2;
            CancelInvoke("FuncTimeCount");
            GvrReticle2.MyInstance.FuncColorSetForDefault();
            CarGameControl.MyInstance.FuncColorset("cyan");
        }
    }

    public void FuncMouseExit()
    {
        // Exit refills the counter so the next gaze again needs two full ticks.
        maxTime = 2;
        CancelInvoke("FuncTimeCount");
        GvrReticle2.MyInstance.FuncColorSetForDefault();
    }

    public void FuncMouseEnter()
    {
        InvokeRepeating("FuncTimeCount", 1.0f, 1.0f);
        GvrReticle2.MyInstance.FuncColorSetForClickable();
    }
}
