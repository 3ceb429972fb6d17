/*
 * Lets the viewer select the handle by gazing at it, and return it by gazing again. Gaze enter
 * starts a one-second tick. With no part selected, the second tick sets the shared CarGameControl
 * flag, shows this part's information text and names it "handle", which FuncColorChange maps to
 * all four tint slots. Update then spins the handle and eases it toward the TargetPosition object.
 * A three-tick gaze while it is out restores the home pose and clears the flag. Exit cancels and
 * refills both counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleMove : MonoBehaviour
{

    private float journyTime;
    private bool isSinglePartActive;
    /// <summary>
    /// Set while the handle is out. It gates the Update motion and the return countdown.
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
    /// Two one-second ticks, with the first one second after enter, so selection needs about two
    /// seconds of gaze.
    /// </summary>
    int maxTime = 2;
    int max2Time = 3;
    /// <summary>
    /// Degrees per second about world Y, which is one turn every 12 seconds.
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
            // Moves a Time.deltaTime share of the remaining distance each frame. At 60 fps that is
            // about 1.7% per frame, or roughly 63% of the gap after one second.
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
            // Has to match the "handle" branch in FuncColorChange exactly so that all four handle
            // pieces get tinted.
            CarGameControl.MyInstance.animationObject = "handle";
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
            // Home pose for the handle. It sits higher (y 1.07) than the body and engine at 0.5.
            gameObject.transform.position = new Vector3(0.9f, 1.07f, 3.7f);
            transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
            CarGameControl.MyInstance.isSinglePartActive = false;
        }
    }
    public void FuncMouseEnter()
    {
        GvrReticle2.MyInstance.FuncColorSetForClickable();
        // Reads the shared flag. With another part out and this one in place, no countdown starts.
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
        // Refilled so the next gaze needs the full two or three ticks again.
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
        gameObject.transform.position = new Vector3(0.9f, 1.07f, 3.7f);
        transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
        CarGameControl.MyInstance.isSinglePartActive = false;
    }
}
