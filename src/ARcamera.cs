/*
 * Requests camera permission, then streams the first camera device into rawImage and stops the
 * stream when the object is destroyed or quitAR is called. If permission is refused, Start ends
 * without creating the texture, so webCameraTexture stays null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ARcamera : MonoBehaviour {
    public RawImage rawImage;
    WebCamTexture webCameraTexture;
    string deviceName="";
    // Use this for initialization
    IEnumerator Start () {
        // Start is a coroutine so it can wait here until the permission request finishes.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            rawImage.rectTransform.sizeDelta = new Vector2(Screen.height, Screen.width);
            WebCamDevice[] devices = WebCamTexture.devices;
            deviceName = devices[0].name;
            webCameraTexture = new WebCamTexture(deviceName,Screen.width,Screen.height,30);
            rawImage.texture = webCameraTexture;
            webCameraTexture.Play();

            
        }
	}


    private void OnDestroy()
    {
        if (webCameraTexture != null)
        {
            webCameraTexture.Stop();
        }
    }

    public void quitAR()
    {
        webCameraTexture.Stop();
        webCameraTexture = null;
    }

}
