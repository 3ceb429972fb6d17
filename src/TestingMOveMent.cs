/*
 * Walks the CharacterController along the camera's view at playerSpeed while the pitch lies
 * between traggleAngleStart and traggleAngleEnd. Each frame it also moves the controller by the
 * JHorizontal and JVertical input axes.
 */
using UnityEngine;

public class TestingMOveMent : MonoBehaviour
{

    public float playerSpeed;

    CharacterController cc;

    Transform vrCamera;

    bool isMove;

    public float traggleAngleStart = 30f;
    public float traggleAngleEnd = 70f;

    // Use this for initialization
    void Start()
    {

        vrCamera = Camera.main.transform;
        cc = GetComponent<CharacterController>();
        isMove = false;
    }

    // Update is called once per frame
    void Update()
    {

        // eulerAngles.x runs from 0 to 360 and is positive when looking down, so a pitch of 45
        // walks and 330, looking up, does not.
        if (vrCamera.eulerAngles.x >= traggleAngleStart && vrCamera.eulerAngles.x <= traggleAngleEnd)
        {
            isMove = true;
        }
        else
        {
            isMove = false;
        }

        if (isMove == true)
        {

            Vector3 forward = vrCamera.TransformDirection(Vector3.forward);
            cc.SimpleMove(playerSpeed * forward);

        }



        cc.SimpleMove(new Vector3(Input.GetAxis("JHorizontal"), 0, Input.GetAxis("JVertical")));



    }
}
