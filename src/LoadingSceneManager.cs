/*
 * Starts loading FirstScene asynchronously in Start and sets the statusValue preference to 0.
 * Until the load is done, each frame writes the percentage to both Text labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingSceneManager : MonoBehaviour
{

    public Text loadingText;
    public Text loadingText2;
    private string loadingString;
    private int loadingPercent;

    AsyncOperation asyncOperator;

    // Use this for initialization
    void Start ()
    {

        StartCoroutine("LoadingFunction");
        PlayerPrefs.SetInt("statusValue", 0);

    }

    IEnumerator LoadingFunction()
    {

        asyncOperator = SceneManager.LoadSceneAsync("FirstScene");

        while (asyncOperator.isDone == false)
        {

            // The cast truncates, so a progress of 0.456 shows as 45%.
            loadingPercent = (int)(asyncOperator.progress * 100);
            loadingText.text = "Loading ......" + loadingPercent + "%";
            loadingText2.text = "Loading ......" + loadingPercent + "%";

            yield return null;

        }

        
    }
	
}
