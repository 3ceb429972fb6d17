using UnityEngine;

/// <summary>
/// Unity adds an AudioSource automatically when this script is attached.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class VideoScript : MonoBehaviour {

    AudioSource audiO;

	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
