/*
 * Walks the CharacterController along the camera's view at playerSpeed while the pitch lies
 * between traggleAngleStart and traggleAngleEnd, 30 to 70 degrees by default.
 */
using UnityEngine;

public class YRControl : MonoBehaviour {

    public float playerSpeed;

    bool isMove;

    Transform vrCamera;

    CharacterController cc;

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

        if(vrCamera.eulerAngles.x >= traggleAngleStart && vrCamera.eulerAngles.x <= traggleAngleEnd)
        {
            isMove = true;
        }
        else
        {
            isMove = false;
        }

        if (isMove == true)
        {

            // SimpleMove drops the vertical part, so at a pitch of 45 the player walks at about
            // 0.71 of playerSpeed.
            Vector3 forward = vrCamera.TransformDirection(Vector3.forward);
            cc.SimpleMove(playerSpeed * forward);

        }

    }
}
