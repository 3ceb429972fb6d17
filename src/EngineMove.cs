/*
 * Lets the viewer select the engine by gazing at it, and return it by gazing again. Gaze enter
 * starts a one-second tick. With no part selected, the second tick sets the shared CarGameControl
 * flag, shows this part's information text and names it "engin" for colouring, which
 * FuncColorChange maps to motorEngin only. Update then spins the part and pulls it toward the
 * TargetPosition object. A three-tick gaze while it is out restores the home pose and clears the
 * flag. Exit cancels and refills both counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EngineMove : MonoBehaviour
{

    private float journyTime;
    private bool isSinglePartActive;
    /// <summary>
    /// Set when the engine is taken out. It drives the motion in Update and allows the return
    /// countdown in FuncMouseEnter.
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
    /// Two ticks, with the first one second after enter, so selection needs about two seconds of
    /// gaze.
    /// </summary>
    int maxTime = 2;
    int max2Time = 3;  
    /// <summary>
    /// Degrees per second about world Y; 30 is one full turn every 12 seconds.
    /// </summary>
    float speed = 30.0f;
    // Use this for initialization
    void Start()
    {
        isRoated = false;
        targetObject = GameObject.Find("TargetPosition");
        tempObject = this.gameObject;
        audioS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isRoated == true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.World);
            // Moves a Time.deltaTime fraction of the remaining gap per frame, which is an easing
            // approach. At 60 fps that is about 1.7% per frame, or roughly 63% closed after one
            // second.
            transform.position = Vector3.Lerp(gameObject.transform.position, targetObject.transform.position, Time.deltaTime);
        }
    }
    void FuncCountTime()
    {
        maxTime--;
        if (maxTime <= 0)
        {
            maxTime = 2;      
            CancelInvoke("FuncCountTime");
            GvrReticle2.MyInstance.FuncColorSetForDefault();
            CarGameControl.MyInstance.isSinglePartActive = true;
            CarGameControl.MyInstance.inforshow.text = information.ToString();
            // This string must match the "engin" branch in FuncColorChange exactly, or colour
            // buttons will tint nothing.
            CarGameControl.MyInstance.animationObject = "engin";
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
            // Home pose for the engine. It differs from the body's only in x (-0.4 versus -0.1).
            gameObject.transform.position = new Vector3(-0.4f, 0.5f, 3.7f);
            transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
            CarGameControl.MyInstance.isSinglePartActive = false;
        }
    }
    public void FuncMouseEnter()
    {
        // Snapshot of the shared flag. When another part is out and this one is not, no countdown
        // starts.
        isSinglePartActive = CarGameControl.MyInstance.isSinglePartActive;
        GvrReticle2.MyInstance.FuncColorSetForClickable();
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
        // Refilled so an interrupted gaze has to start its count over.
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
        gameObject.transform.position = new Vector3(-0.4f, 0.5f, 3.7f);
        transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
        CarGameControl.MyInstance.isSinglePartActive = false;
    }
}
