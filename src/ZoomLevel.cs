/*
 * Zooms the attached orthographic camera in steps of ZoomFactor, and turns ZoomController on and
 * off along with this component. Each zoom call activates the level editor's Blocker, and a
 * coroutine deactivates it after 0.11 seconds of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ZoomLevel : MonoBehaviour
{
    private Camera zoomedCamera;
    public GameObject ZoomController;
    public float ZoomFactor = 1;
    public float MaxZoom = 1;
    public float MinZoom = 30;

    void Awake()
    {
        this.zoomedCamera = this.GetComponent<Camera>();
    }

    void OnEnable()
    {
        this.ZoomController.SetActive(true);
    }

    void OnDisable()
    {
        this.ZoomController.SetActive(false);
    }

    public void ZoomIn()
    {
        LevelEditorUI.Instance.Blocker.SetActive(true);
        float newSize = this.zoomedCamera.orthographicSize - ZoomFactor;

        // MaxZoom is the smallest size allowed and MinZoom the largest. A step that would cross
        // the limit is skipped entirely: for example, size 1.5 with factor 1 stays at 1.5, because
        // 0.5 is below 1. The Blocker is still raised when the size does not change.
        if (newSize >= MaxZoom)
        {
            this.zoomedCamera.orthographicSize = newSize;
        }
        this.StartCoroutine(WaitToDeactiveBloker());
    }

    public void ZoomOut()
    {
        LevelEditorUI.Instance.Blocker.SetActive(true);
        float newSize = this.zoomedCamera.orthographicSize + ZoomFactor;
        if (newSize <= MinZoom)
        {
            this.zoomedCamera.orthographicSize = newSize;
        }

        this.StartCoroutine(WaitToDeactiveBloker());
    }

    IEnumerator WaitToDeactiveBloker()
    {
        yield return new WaitForSeconds(0.11f);
        LevelEditorUI.Instance.Blocker.SetActive(false);
    }
}
