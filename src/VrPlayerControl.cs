/*
 * Moves the player by head pitch and manages placeholder copies of furniture. Each frame Update
 * reads the main camera's pitch to decide whether the CharacterController walks along the view,
 * and whether the shoe object runs while the reticle cursor is hidden. For each furniture tag, a
 * Show and NotShow pair finds the tagged parents and treats child 0 as the holder and child 1 as
 * the copy. Show enables a copy only where the holder is inactive and, for every tag but
 * WallClock, an overlap sphere around the holder finds few enough colliders. Start hides all
 * copies, the gaze scripts later call the pairs and flip copyExist, and MyInstance hands them a
 * scene instance.
 */
using UnityEngine;

public class VrPlayerControl : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by MyInstance through FindObjectOfType; it stays null while no VrPlayerControl
    /// is in the scene, and MyInstance then returns null.
    /// </summary>
    private static VrPlayerControl myInstance;

    /// <summary>
    /// Shared flag: the move scripts set it true after placing a copy and skip their countdown
    /// while it is true, while the pop-up menus set it false. Start clears it.
    /// </summary>
    public bool copyExist;
    /// <summary>
    /// Lets Update walk forward while the camera looks up at a pitch of 300 to 340 degrees; Start
    /// sets it false.
    /// </summary>
    public bool objectFixedToPlayer;
    /// <summary>
    /// Required for the look-down walking band of traggleAngleStart to traggleAngleEnd; Start sets
    /// it true.
    /// </summary>
    public bool playerFreesze;

    /// <summary>
    /// Needs Animator and ShowAnimationControl components, which Update fetches with GetComponent
    /// every frame.
    /// </summary>
    public GameObject shoe;

    public GameObject gvrReticleCursor;

    CharacterController cc;

    Transform vrCamera;

    /// <summary>
    /// Walking speed in units per second, passed to SimpleMove.
    /// </summary>
    public float speed = 3f;
    /// <summary>
    /// Pitch band in degrees, 20 to 80 by default, in which looking down makes the player walk.
    /// </summary>
    public float traggleAngleStart = 20f;
    public float traggleAngleEnd = 80f;

    /// <summary>
    /// Recomputed from scratch every frame, so it never carries over.
    /// </summary>
    bool moveForword;
    bool isShoeActive;

    /// <summary>
    /// Overwritten by every Show and NotShow call with the objects of that call's tag, so it holds
    /// only the last tag searched.
    /// </summary>
    public GameObject[] myGameObjects;

    /// <summary>
    /// Returns the cached instance and searches the scene only while the cache is null; later calls
    /// reuse it.
    /// </summary>
    public static VrPlayerControl MyInstance
    {

        get
        {

            if (myInstance == null)
            {

                myInstance = FindObjectOfType<VrPlayerControl>();
            }

            return myInstance;
        }

    }

    /// <summary>
    /// Camera and controller are cached before Update runs. The NotShow calls then hide the copy
    /// under every tagged parent, so the scene starts with no copies visible.
    /// </summary>
    void Start()
    {

        vrCamera = Camera.main.transform;
        cc = GetComponent<CharacterController>();

        copyExist = false;
        playerFreesze = true;
        objectFixedToPlayer = false;
        isShoeActive = false;


        FuncChairObjectNotShow();
        FuncComTableObjectNotShow();
        FuncRefrigeratorNotShow();
        FuncWallClockNotShow();
        FuncPlantNotShow();
        FuncLargeSofaNotShow();
        FuncSmallSofaNotShow();
        FuncMiddleSofaNotShow();
        FuncBedOneNotShow();
        FuncBedTwoNotShow();
        FuncAlmaryNotShow();
        FuncTeaPotNotShow();

    }


    void Update()
    {

        // eulerAngles.x runs from 0 to 360, with small values for looking down and values near 360
        // for looking up. For example, a pitch of 45 walks when playerFreesze is true, and 320,
        // about 40 degrees up, walks only when objectFixedToPlayer is true.
        if (vrCamera.eulerAngles.x >= traggleAngleStart && vrCamera.eulerAngles.x <= traggleAngleEnd && playerFreesze == true)
        {
            moveForword = true;
        }
        else if (vrCamera.eulerAngles.x >= 300f && vrCamera.eulerAngles.x <= 340f && objectFixedToPlayer == true)
        {
            moveForword = true;
        }
        else
        {
            moveForword = false;
        }

        // The shoe band, 30 to 90 degrees, differs from the walking band, so at a pitch of 25 with
        // playerFreesze true the player walks but the shoe stays off.
        if (vrCamera.eulerAngles.x >= 30f && vrCamera.eulerAngles.x <= 90f)
        {

            isShoeActive = true;

        }
        else
        {
            isShoeActive = false;
        }

        if(vrCamera.eulerAngles.x > traggleAngleEnd)
        {

            shoe.GetComponent<Animator>().enabled = false;
        }


        // The shoe and the reticle cursor swap, showing one and hiding the other; both are set
        // every frame, not only when the state changes.
        if(isShoeActive)
        {

            shoe.GetComponent<ShowAnimationControl>().enabled = true;
            shoe.GetComponent<Animator>().enabled = true;
            gvrReticleCursor.SetActive(false);

        }
        else
        {
            shoe.GetComponent<ShowAnimationControl>().enabled = false;
            shoe.GetComponent<Animator>().enabled = false;
            gvrReticleCursor.SetActive(true);
        }



        // SimpleMove ignores the vertical part of the vector and adds gravity, so at a pitch of 45
        // with speed 3 the player moves about 3 × 0.71 ≈ 2.1 units per second.
        if (moveForword == true)
        {

            Vector3 forward = vrCamera.TransformDirection(Vector3.forward);
            cc.SimpleMove(forward * speed);

        }

    }

    /// <summary>
    /// For each Chair-tagged parent, the copy (child 1) is shown only when the holder (child 0) is
    /// inactive and a sphere at the holder's position touches fewer than two colliders, so one
    /// overlapping collider is tolerated. Copies already showing are left as they are.
    /// </summary>
    public void FuncChairObjectShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Chair");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {

                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                // Mesh.bounds is in local mesh space, so the holder's scale does not enter; for
                // example, extents.x 0.6 gives a radius of 0.4.
                float radiusValue = bounds.extents.x - 0.2f;

                // OverlapSphere only finds colliders on active objects, so the inactive holder's
                // own collider is never counted.
                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);

                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    /// <summary>
    /// Hides the copy under every Chair-tagged parent and leaves the holders untouched; each tagged
    /// parent must have at least two children for GetChild to succeed.
    /// </summary>
    public void FuncChairObjectNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Chair");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }


    /// <summary>
    /// Same test as for chairs, with a tighter radius of extents.x minus 1 (for example, 1.4 gives
    /// 0.4); a blocked spot is logged instead of skipped silently.
    /// </summary>
    public void FuncComTableObjectShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("ComputerTable");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x - 1f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);

                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }
                else
                {

                    // hitColliders[1] exists here because this branch is reached only with two or
                    // more hits; the log shows the count, the radius and that second hit's name.
                    Debug.Log(hitColliders.Length + " , " + radiusValue + " : " + hitColliders[1].gameObject.name);
                }



            }

        }

    }


    public void FuncComTableObjectNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("ComputerTable");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// The refrigerator uses the full x extent and tolerates no collider at all, so a single hit
    /// within the sphere keeps the copy hidden.
    /// </summary>
    public void FuncRefrigeratorShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Refrigerator");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);

                if (hitColliders.Length < 1)
                {

                    showObject.SetActive(true);

                }



            }

        }

    }


    public void FuncRefrigeratorNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Refrigerator");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }


    /// <summary>
    /// Unlike the other tags, wall clocks skip the overlap test, so every parent whose holder is
    /// inactive gets its copy shown.
    /// </summary>
    public void FuncWallClockShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("WallClock");


        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;


            if (holder.activeSelf == false)
            {

                showObject.SetActive(true);

            }

        }

    }


    /// <summary>
    /// Called from Start and by WallClocKPopUpMenu to hide every wall clock copy.
    /// </summary>
    public void FuncWallClockNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("WallClock");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }
        }

    }


    /// <summary>
    /// Plants use a fixed radius of 0.03 instead of mesh bounds and, like the refrigerator, allow
    /// no collider inside it.
    /// </summary>
    public void FuncPlantShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Plant");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {

                float radiusValue = 0.03f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);

                if (hitColliders.Length < 1)
                {

                    showObject.SetActive(true);

                }


            }

        }

    }


    public void FuncPlantNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Plant");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// The large sofa sizes its sphere from the mesh's local z half-size rather than x, and one
    /// collider is still tolerated.
    /// </summary>
    public void FuncLargeSofaShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("SofaLarge");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {

                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.z;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);

                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }


            }

        }

    }


    public void FuncLargeSofaNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("SofaLarge");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Uses the full x extent as the radius and tolerates one collider; for example, extents.x 0.7
    /// searches 0.7 units around the holder.
    /// </summary>
    public void FuncSmallSofaShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("SofaSmall");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {

                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x;


                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);


                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    /// <summary>
    /// Called from Start and by SmallSofaPopUpMenu to hide all small sofa copies.
    /// </summary>
    public void FuncSmallSofaNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("SofaSmall");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Same rule as the small sofa, for MiddleSofa-tagged parents.
    /// </summary>
    public void FuncMiddleSofaShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("MiddleSofa");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {

                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x;


                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);



                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    /// <summary>
    /// Hides middle sofa copies; called from Start.
    /// </summary>
    public void FuncMiddleSofaNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("MiddleSofa");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Beds shrink the radius by 0.25 and tolerate one collider; for example, extents.x 1.0 gives
    /// 0.75.
    /// </summary>
    public void FuncBedOneShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("BedOne");


        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x - 0.25f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);



                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    public void FuncBedOneNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("BedOne");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Same test as BedOne, for BedTwo-tagged parents.
    /// </summary>
    public void FuncBedTwoShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("BedTwo");


        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x - 0.25f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);



                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    public void FuncBedTwoNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("BedTwo");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Same 0.25 shrink and one-collider limit as the beds.
    /// </summary>
    public void FuncAlmaryShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Almary");


        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x - 0.25f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);



                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    public void FuncAlmaryNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("Almary");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Called by TeaPotMove right after it sets copyExist; uses the bed rule of extents.x minus
    /// 0.25, with one collider tolerated.
    /// </summary>
    public void FuncTeaPotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("TeaPot");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject holder = currentObject.transform.GetChild(0).gameObject;
            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (holder.activeSelf == false)
            {
                Mesh objMesh = holder.GetComponent<MeshFilter>().mesh;
                Bounds bounds = objMesh.bounds;

                float radiusValue = bounds.extents.x - 0.25f;

                Collider[] hitColliders = Physics.OverlapSphere(holder.transform.position, radiusValue);



                if (hitColliders.Length < 2)
                {

                    showObject.SetActive(true);

                }

            }

        }

    }


    /// <summary>
    /// Called from Start and by TeaPotPopUpMenu to hide every teapot copy again.
    /// </summary>
    public void FuncTeaPotNotShow()
    {

        myGameObjects = GameObject.FindGameObjectsWithTag("TeaPot");

        foreach (GameObject currentObject in myGameObjects)
        {

            GameObject showObject = currentObject.transform.GetChild(1).gameObject;

            if (showObject.activeSelf == true)
            {

                showObject.SetActive(false);
            }

        }

    }

}
