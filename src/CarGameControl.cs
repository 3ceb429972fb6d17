/*
 * Central controller shared by the gaze-driven part and colour-button scripts, reached through the
 * lazily cached MyInstance. Part scripts write isSinglePartActive, the information text and
 * animationObject. A half-second poll then shows the colour buttons and the canvas window while a
 * part is selected, and the tick signs otherwise. Colour buttons call FuncColorset, which first
 * has FuncColorChange map animationObject to up to four part objects. It then tints each non-null
 * one with the named Unity colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarGameControl : MonoBehaviour
{

    /// <summary>
    /// Backing field for MyInstance, filled on first access.
    /// </summary>
    static CarGameControl myInstance;
    GameObject canvasWindow,tempGameObject, tempGameObjectPart02, tempGameObjectPart03, tempGameObjectPart04;
    /// <summary>
    /// Shared selection flag. Part scripts set and clear it, and MyUpdate polls it to swap the UI
    /// panels.
    /// </summary>
    public bool isSinglePartActive;
    public Text inforshow;
    public GameObject colorButtonGroup,frontCube,allTikSign, motorBody, motorBodyPart02,motorEngin, motorBackWheel, motorBackWheelPart02, motorfrontWheel, motorfrontWheelPart02, motorfrontWheelPart03, motorSeat, motorSeatPart02, motorSeatPart03, motorHead, motorHandle, motorHandlePart02, motorHandlePart03, motorHandlePart04, motorTanky, motorTankyPart2;
    /// <summary>
    /// Whole number of seconds that the part scripts read before an automatic return.
    /// </summary>
    public int waitForAutoBackObject;
    /// <summary>
    /// Name of the selected part, written by the part scripts. FuncColorChange compares it
    /// case-sensitively against fixed names such as "body", "engin" and "handle".
    /// </summary>
    public string animationObject;

    /// <summary>
    /// FindObjectOfType searches the scene, so the result is cached and the search is not repeated
    /// on every gaze tick. If the scene has no CarGameControl, this stays null and callers throw on
    /// member access.
    /// </summary>
    public static CarGameControl MyInstance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType<CarGameControl>();
            }
            return myInstance;
        }
    }
    void Start()
    {

        colorButtonGroup.SetActive(false);
        isSinglePartActive = false;
        // GameObject.Find only returns active objects. The window is therefore looked up before it
        // is hidden, and the kept reference is what allows SetActive(true) later.
        canvasWindow= GameObject.Find("CanvasWindow");
        canvasWindow.SetActive(false);
        allTikSign.SetActive(false);
        // Polling starts after one second and repeats every half second, so the panels can lag a
        // change of selection by up to 0.5 s.
        InvokeRepeating ("MyUpdate", 1.0f, 0.5f);
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs on every poll even when nothing changed, so each call simply re-applies the panel state
    /// for the current flag.
    /// </summary>
    void MyUpdate()
    {
       
            if (isSinglePartActive == true)
            {
                colorButtonGroup.SetActive(true);
                canvasWindow.SetActive(true);
                allTikSign.SetActive(false);
            }
            else
            {
                canvasWindow.SetActive(false);
                colorButtonGroup.SetActive(false);
                allTikSign.SetActive(true);
                // Each poll with nothing selected puts the hidden window back at a fixed spot,
                // ready for the next time it appears.
                canvasWindow.transform.position = new Vector3(-0.6f, 1.2f, 12.7f);
            }
            
    }

    /// <summary>
    /// Does nothing while a part is selected, so the front cube stays visible and the tick signs
    /// keep their state.
    /// </summary>
    public void FuncDeactiveFrontCube()
    {
        if (isSinglePartActive == false)
        {
            frontCube.SetActive(false);
            allTikSign.SetActive(true);
        }

    }
    /// <summary>
    /// Unlike the deactivate call, this runs regardless of selection and always hides the tick
    /// signs.
    /// </summary>
    public void FuncActiveFrontCube()
    {
        frontCube.SetActive(true);
        allTikSign.SetActive(false);       
    }
    public void FuncActiveTikSign()
    {
        allTikSign.SetActive(true);
    }
    /// <summary>
    /// Example: with animationObject "seat", FuncColorChange fills three slots. A call with "red"
    /// then turns motorSeat, motorSeatPart02 and motorSeatPart03 red, and the empty fourth slot is
    /// skipped. If colorName is null, the first Equals throws.
    /// </summary>
    public void FuncColorset(string colorName)
    {
        // Slots are refreshed on every call, so a colour always goes to the currently selected
        // part.
        FuncColorChange();
        // Names must match exactly and case-sensitively. "Red" or "orange" fall through every
        // branch and change nothing.
        if (colorName.Equals("red"))
        {
            // The Unity bool check skips empty slots, so parts with fewer pieces (the engine has
            // one) only tint what they have.
            if (tempGameObject)
            {
                // Renderer.material gives this renderer its own material instance. Only this
                // object changes colour, not other objects sharing the material.
                tempGameObject.GetComponent<Renderer> ().material.color = Color.red;
            }
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.red;
            }     
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.red;
            }    
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.red;
            }         
        }
        if (colorName.Equals("black"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.black;
            }
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.black;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.black;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.black;
            }
        }
        if (colorName.Equals("blue"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.blue;
            }     
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.blue;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.blue;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.blue;
            }
        }
        if (colorName.Equals("cyan"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.cyan;
            }
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.cyan;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.cyan;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.cyan;
            }
        }
        if (colorName.Equals("grey"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.grey;
            }     
             if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.grey;
            }
             if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.grey;
            }
             if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.grey;
            }
        }
        if (colorName.Equals("green"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.green;
            }
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.green;
            }  
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.green;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.green;
            }   
        }
        if (colorName.Equals("magenta"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.magenta;
            }
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.magenta;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.magenta;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.magenta;
            }
        }
        if (colorName.Equals("white"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.white;
            }     
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.white;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.white;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.white;
            }
        }           
        if (colorName.Equals("yellow"))
        {
            if (tempGameObject)
            {
                tempGameObject.GetComponent<Renderer> ().material.color = Color.yellow;
            }     
            if (tempGameObjectPart02)
            {
                tempGameObjectPart02.GetComponent<Renderer>().material.color = Color.yellow;
            }
            if (tempGameObjectPart03)
            {
                tempGameObjectPart03.GetComponent<Renderer>().material.color = Color.yellow;
            }
            if (tempGameObjectPart04)
            {
                tempGameObjectPart04.GetComponent<Renderer>().material.color = Color.yellow;
            }
        }
    }
    /// <summary>
    /// Fills the four tint slots from animationObject for FuncColorset.
    /// </summary>
    void FuncColorChange()
    {
        // Clearing first matters. After "handle" fills all four slots, selecting "engin" sets only
        // the first, and without this reset the handle pieces would still be tinted.
        tempGameObject = null;
        tempGameObjectPart02 = null;
        tempGameObjectPart03 = null;
        tempGameObjectPart04 = null;
        // A null animationObject throws here. A name matching no branch leaves all four slots
        // null, so FuncColorset tints nothing.
        if (animationObject.Equals("engin"))
        {
            tempGameObject = motorEngin;            
        }
        else if (animationObject.Equals("body"))
        {
            tempGameObject = motorBody;
            tempGameObjectPart02 = motorBodyPart02;
        }
        else if(animationObject.Equals("seat"))
        {
            tempGameObject = motorSeat;
            tempGameObjectPart02 = motorSeatPart02;
            tempGameObjectPart03 = motorSeatPart03;
        }
        else if (animationObject.Equals("backWheel"))
        {
            tempGameObject = motorBackWheel;
            tempGameObjectPart02 = motorBackWheelPart02;
        }
        else if (animationObject.Equals("frontWheel"))
        {
            tempGameObject = motorfrontWheel;
            tempGameObjectPart02 = motorfrontWheelPart02;
            tempGameObjectPart03 = motorfrontWheelPart03;
        }
        else if (animationObject.Equals("tanky"))
        {
            tempGameObject = motorTanky;
            tempGameObjectPart02 = motorTankyPart2;
        }
        else if (animationObject.Equals("head"))
        {
            tempGameObject = motorHead;
        }
        else if (animationObject.Equals("handle"))
        {
            tempGameObject = motorHandle;
            tempGameObjectPart02 = motorHandlePart02;
            tempGameObjectPart03 = motorHandlePart03;
            tempGameObjectPart04 = motorHandlePart04;
        }
    }

}
