/*
 * Draws two immediate-mode buttons placed as fractions of the screen size. One quits the
 * application and the other shows an ad through Unity Ads, which is initialized in Awake when the
 * platform supports it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class EndScene : MonoBehaviour
{
    public float sPlaceX;
    public float sPlaceY;
    public float sSizeX;
    public float sSizeY;
    public float sPlaceX2;
    public float sPlaceY2;
    public float sSizeX2;
    public float sSizeY2;

    private void Awake()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("GAME_ID_PLACEHOLDER", false);
        }
    }

    private void OnGUI()
    {
        // Each value is a fraction of the screen size, so an sPlaceX of 0.5 starts the button at
        // mid width.
        if (GUI.Button(new Rect(Screen.width * sPlaceX, Screen.height * sPlaceY, Screen.width * sSizeX,Screen.height * sSizeY), "EXIT"))
        {
            Application.Quit();
        }

        if (GUI.Button(new Rect(Screen.width * sPlaceX2, Screen.height * sPlaceY2, Screen.width * sSizeX2,Screen.height * sSizeY2), "WATCH THE AD"))
        {
            ShowAds();
        }
    }

    void ShowAds()
    {
        // The ad result is ignored.
        var options = new ShowOptions
        {
            pause = true,
            resultCallback = result => 
            {
            }
        };
        Advertisement.Show(null, options);
    }
}
