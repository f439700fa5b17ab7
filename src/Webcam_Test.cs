/*
 * Shows a camera feed on a RawImage that fills its parent. Start requests webcam permission and,
 * if it is granted, opens the first non-front-facing camera, or otherwise the first device. Update
 * retries this once on Android and, every frame, matches the fitter's aspect ratio, mirroring and
 * rotation to the live texture. OnDestroy stops the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AspectRatioFitter))]
[RequireComponent(typeof(RawImage))]
public class Webcam_Test : MonoBehaviour
{
    WebCamTexture cameraTexture;
    RawImage background;
    AspectRatioFitter fit;
    bool isFirst = true;

    IEnumerator Start()
    {
        InitData();
        yield return StartCoroutine(InitCameraCor());
    }
    private void Update()
    {
        AdjustmentRawimage();
        // On Android the camera is opened here once, if permission exists while the texture is
        // still null. isFirst stops repeat attempts.
        if (cameraTexture == null)
        {
            bool isAllowCamera = Application.HasUserAuthorization(UserAuthorization.WebCam);
            if (Application.platform == RuntimePlatform.Android)
            {
                if (isAllowCamera && isFirst)
                {
                    isFirst = false;
                    //权限处理
                    WebCamDevice[] devices = WebCamTexture.devices;
                    // The first device is the fallback when none is back-facing.
                    string backCameraName = devices[0].name;
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.Android)
                    {
                        // Finding the back camera
                        for (int i = 0; i < devices.Length; i++)
                        {
                            if (!devices[i].isFrontFacing)
                            {
                                backCameraName = devices[i].name;
                                break;
                            }
                        }
                    }
                    // Width, height and frame rate are only requested. AdjustmentRawimage reads
                    // the actual width and height back each frame.
                    cameraTexture = new WebCamTexture(backCameraName, 2000, 3000, 30);

                    cameraTexture.Play();
                    background.texture = cameraTexture;
                }
            }
        }
    }

    private void OnDestroy()
    {
        if (cameraTexture != null)
        {
            cameraTexture.Stop();
        }
    }

    void InitData()
    {
        background = transform.GetComponent<RawImage>();
        fit = transform.GetComponent<AspectRatioFitter>();
        // EnvelopeParent scales the image to cover its parent fully and lets the overflow extend
        // past it.
        fit.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;
    }

    public IEnumerator InitCameraCor()
    {
        // Waiting here ensures the check below sees the user's answer.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        // Update has already opened the camera if the permission was granted before.
        if (Application.HasUserAuthorization(UserAuthorization.WebCam) && cameraTexture == null)
        {
            WebCamDevice[] devices = WebCamTexture.devices;
            string backCameraName = devices[0].name;
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.Android)
            {
                // Finding the back camera
                for (int i = 0; i < devices.Length; i++)
                {
                    if (!devices[i].isFrontFacing)
                    {
                        backCameraName = devices[i].name;
                        break;
                    }
                }
            }
            cameraTexture = new WebCamTexture(backCameraName, 2000, 3000, 30);

            cameraTexture.Play();
            background.texture = cameraTexture;
        }
    }

    void AdjustmentRawimage()
    {
        if (cameraTexture == null)
        {
            return;
        }
        // The ratio is width over height, so a 1280 by 720 feed gives about 1.78.
        float currentRatio = (float)cameraTexture.width / cameraTexture.height;
        fit.aspectRatio = currentRatio;
        // A vertically mirrored feed is flipped back with a negative y scale.
        float scaleY = cameraTexture.videoVerticallyMirrored ? -1f : 1f;
        background.rectTransform.localScale = new Vector3(1f, scaleY, 1f);
        // Rotating by the negative of the reported angle undoes it. A reported 90 turns the image
        // by -90 degrees.
        int orient = -cameraTexture.videoRotationAngle;
        background.rectTransform.localEulerAngles = new Vector3(0, 0, orient);
    }
}
