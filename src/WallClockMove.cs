/*
 * Two seconds of gaze, started only while copyExist is false, hides this object and shows its
 * parent's second child. It then sets copyExist and asks VrPlayerControl to show every wall clock
 * copy whose holder is inactive; leaving cancels and resets the count.
 */
using UnityEngine;

public class WallClockMove : MonoBehaviour {


    int maxTime = 2;

    bool isCopyExist;

	public WallClockMove()
    {

    }


    void TimeCountFor2Second()
    {

        maxTime--;

        if (maxTime <= 0)
        {

            maxTime = 2;

            CancelInvoke("TimeCountFor2Second");

            GvrReticle2.MyInstance.FuncColorSetForDefault();

            GameObject parentNode = gameObject.transform.parent.gameObject;
            GameObject showObject = parentNode.transform.GetChild(1).gameObject;

            gameObject.SetActive(false);
            showObject.SetActive(true);

            VrPlayerControl.MyInstance.copyExist = true;

            VrPlayerControl.MyInstance.FuncWallClockShow();
        }

    }

    public void FuncMouseEnter()
    {

        GvrReticle2.MyInstance.FuncColorSetForClickable();

        // Read only on entry, so a copy placed during a running countdown does not cancel it.
        isCopyExist = VrPlayerControl.MyInstance.copyExist;

        if (isCopyExist == false)
        {
            InvokeRepeating("TimeCountFor2Second", 1f, 1f);
        }

    }

    public void FuncMouseExit()
    {
        maxTime = 2;
        GvrReticle2.MyInstance.FuncColorSetForDefault();
        CancelInvoke("TimeCountFor2Second");
    }
}
