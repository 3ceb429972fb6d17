/*
 * Fills the Image on loadingBar as currentAmount climbs by speed per second on a 0 to 100 scale;
 * MyScript lazily finds a scene instance, and FuncSetDefaultValue restarts the fill at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBarScript : MonoBehaviour
{
    private static LoadingBarScript myScript;

    public Transform loadingBar;
    public float currentAmount;
    [SerializeField]
    private float speed;

    public static LoadingBarScript MyScript
    {

        get
        {

            if(myScript == null)
            {

                myScript = FindObjectOfType<LoadingBarScript>();
            }

            return myScript;

        }

    }

    // Update is called once per frame
    void Update()
    {

        // Growth stops just past 101; for example, speed 25 fills the bar in four seconds.
        if(currentAmount < 101f)
        {

            currentAmount += speed * Time.deltaTime;

        }

        loadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
        

    }

    public void FuncSetDefaultValue()
    {

        currentAmount = 0;
    }


}
