using UnityEngine;

/// <summary>
/// Eases toward targetObject each frame. targetObject must be assigned.
/// </summary>
public class CanvasWindowMove : MonoBehaviour {
    public GameObject targetObject;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(gameObject.transform.position, targetObject.transform.position, Time.deltaTime);
    }
}
