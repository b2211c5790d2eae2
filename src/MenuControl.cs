/*
 * Main menu: starts the SDK and ad service once per app run, quits on Escape, and Play loads scene
 * a.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using SDK.Api;

public class MenuControl : MonoBehaviour {
    static private int countPlay;
    static private SDKControl sdkControl = null;

    // Use this for initialization
    void Start () 
    {
       
        // countPlay is static, so it survives scene loads and this initialization runs only on the
        // first menu Start.
        if (countPlay == 0) 
        {
            sdkControl = new SDKControl();
            sdkControl.startSDK("YOUR_SDK_APP_ID");
            countPlay++;
            if (Advertisement.isSupported)
            {
                Advertisement.Initialize("YOUR_ADS_GAME_ID");
            }
        }
	
	}
    void Update() 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
	public void Play() 
    {
        Application.LoadLevel("a");
	}
}
