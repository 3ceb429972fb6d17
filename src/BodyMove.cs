/*
 * Lets the viewer select this body part by gazing at it, and put it back by gazing again. Gaze
 * enter starts a one-second tick. If no part is selected, the second tick sets the shared
 * CarGameControl flag, shows this part's information text and names it "body" for colouring.
 * Update then spins the part and draws it toward the TargetPosition object. Gazing again while it
 * is out takes three ticks and snaps it back to a fixed home pose, clearing the shared flag. Gaze
 * exit cancels both countdowns and resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BodyMove : MonoBehaviour {

    private float journyTime;
    private bool isSinglePartActive;
    /// <summary>
    /// True while the part is out of place. Update moves the part only while this is set, and
    /// FuncMouseEnter starts the return countdown only while it is set.
    /// </summary>
    private bool isRoated;
    private GameObject targetObject;
    private Transform firstPosition;
    private GameObject tempObject;
    public string information;
    public AudioClip motorSound;
    private AudioSource audioS;
    private int timeWait;
    /// <summary>
    /// The first tick comes one second after enter and then one per second, so counting down from 2
    /// takes about two seconds of steady gaze.
    /// </summary>
    private int maxTime = 2;
    private int max2Time = 3;
    /// <summary>
    /// Spin rate in degrees per second about world Y; 30 gives a full turn every 12 seconds.
    /// </summary>
    private float speed = 30.0f;
    // Use this for initialization
    void Start () {
        isRoated = false;
        targetObject = GameObject.Find("TargetPosition");
        tempObject = this.gameObject;
        audioS = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        if (isRoated==true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.World);
            // Each frame the part moves a Time.deltaTime fraction of the remaining gap, so the
            // approach slows as it nears. At 60 fps that is about 1.7% per frame, or roughly 63%
            // of the gap after one second.
            transform.position = Vector3.Lerp(gameObject.transform.position, targetObject.transform.position, Time.deltaTime);
        }
    }

    void FuncCountTime()
    {
        maxTime--;
        if (maxTime <= 0)
        {
            // The counter is refilled here so the next selection again needs a full two-tick gaze.
            maxTime = 2;      
            CancelInvoke("FuncCountTime");
            GvrReticle2.MyInstance.FuncColorSetForDefault();
            CarGameControl.MyInstance.isSinglePartActive = true;
            CarGameControl.MyInstance.inforshow.text = information.ToString();
            CarGameControl.MyInstance.animationObject = "body";
            isRoated = true;
        } 
    }
    void FuncCountTime2()
    {
        max2Time--;
        if (max2Time <= 0)
        {
            max2Time = 3;
            CancelInvoke("FuncCountTime2");
            GvrReticle2.MyInstance.FuncColorSetForDefault();
            isRoated = false;
            // Snaps straight to the home pose. With isRoated false, Update no longer spins or
            // pulls the part.
            gameObject.transform.position = new Vector3(-0.1f, 0.5f, 3.7f);
            transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
            CarGameControl.MyInstance.isSinglePartActive = false;
        }
    }
    public void FuncMouseEnter()
    {
        GvrReticle2.MyInstance.FuncColorSetForClickable();
        // Copies the shared flag at enter time. If another part is already out and this one is
        // not, neither countdown starts.
        isSinglePartActive = CarGameControl.MyInstance.isSinglePartActive;
        if (isSinglePartActive == false)
        {
            InvokeRepeating("FuncCountTime", 1.0f, 1.0f);
        }
        else if (isRoated)
        {
            InvokeRepeating("FuncCountTime2", 1.0f, 1.0f);
        }
    }
    public void FuncMouseExit()
    {
        // Both counters are refilled so a broken gaze gives no partial credit next time.
        maxTime = 2;
        max2Time = 3;
        GvrReticle2.MyInstance.FuncColorSetForDefault();
        CancelInvoke("FuncCountTime");
        CancelInvoke("FuncCountTime2");
    }
    IEnumerator FuncWait10Seconds()
    {
        timeWait = CarGameControl.MyInstance.waitForAutoBackObject;
        yield return new WaitForSeconds(timeWait);
        max2Time = 3;
        InvokeRepeating("FuncCountTime2", 1.0f, 1.0f);
        GvrReticle2.MyInstance.FuncColorSetForDefault();
        isRoated = false;
        gameObject.transform.position = new Vector3(-0.1f, 0.5f, 3.7f);
        transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
        CarGameControl.MyInstance.isSinglePartActive = false;
    }
}
