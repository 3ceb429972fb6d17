/*
 * Each frame eases this object's rotation toward the camera's, with the quaternion x and z parts
 * zeroed, at rate 8 per second.
 */
using UnityEngine;

public class ShowAnimationControl : MonoBehaviour {

    public GameObject vrCamera;

    Quaternion newRotation;

    void Update()
    {

        newRotation = Quaternion.Slerp(transform.rotation, vrCamera.transform.rotation, Time.time * 8f);
        newRotation.x = 0;
        newRotation.z = 0;
        transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 8f);


    }

}
