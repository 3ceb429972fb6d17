using UnityEngine;

/// <summary>
/// The gaze reticle. Gaze handlers turn it to the clickable colour while the gaze rests on
/// something that can be chosen, and back to the default colour when it leaves or the dwell fires.
/// </summary>
public class GvrReticle2 : MonoBehaviour
{

    static GvrReticle2 myInstance;

    /// <summary>
    /// Found on first access and cached, like CarGameControl.MyInstance.
    /// </summary>
    public static GvrReticle2 MyInstance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType<GvrReticle2>();
            }
            return myInstance;
        }
    }

    public void FuncColorSetForClickable()
    {
        GetComponent<Renderer>().material.color = Color.green;
    }

    public void FuncColorSetForDefault()
    {
        GetComponent<Renderer>().material.color = Color.white;
    }
}
