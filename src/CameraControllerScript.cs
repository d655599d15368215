/*
 * Sets the orthographic size in Awake as DEFAULTSIZE × DEFAULTRATIO / aspect, which keeps the
 * visible width constant. For example, a 4:3 screen (aspect 1.333) gets a size of about 6.01.
 */
using UnityEngine;

public class CameraControllerScript : MonoBehaviour
{
    public Camera camera;

    public float DEFAULTRATIO = 1.780255f;
    public float DEFAULTSIZE = 4.5f;

    private void Awake()
    {
        float aspectRatio = (float)camera.pixelWidth / (float)camera.pixelHeight;
        Debug.LogError(aspectRatio);
        camera.orthographicSize = DEFAULTSIZE * DEFAULTRATIO / aspectRatio;
    }

}
