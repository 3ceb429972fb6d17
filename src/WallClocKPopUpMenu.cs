/*
 * Two seconds of gaze shows the parent's first child, hides its second, clears copyExist and hides
 * every wall clock copy. Leaving cancels the countdown, resets it to 2 and calls GvrReticle2's
 * default color method.
 */
using UnityEngine;

public class WallClocKPopUpMenu : MonoBehaviour
{

    int maxTime = 2;

	// Use this for initialization
	void Start () {
		
	}
    
    void TimeCountFor2Second()
    {

        maxTime--;

        if (maxTime <= 0)
        {

            maxTime = 2;

            // Cancelled before the work below so no further tick runs; with the reset above, the
            // next gaze again needs two full seconds.
            CancelInvoke("TimeCountFor2Second");

            GvrReticle2.MyInstance.FuncColorSetForDefault();

            GameObject parentNode = gameObject.transform.parent.gameObject;
            GameObject showObject = parentNode.transform.GetChild(0).gameObject;
            GameObject hideObject = parentNode.transform.GetChild(1).gameObject;

            showObject.SetActive(true);
            hideObject.SetActive(false);
            VrPlayerControl.MyInstance.copyExist = false;
            VrPlayerControl.MyInstance.FuncWallClockNotShow();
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
