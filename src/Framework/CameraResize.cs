/*
 * Once the background object is injected, centres the camera on the background's bounds and sizes
 * the orthographic view, then raises Resized.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraResize : MonoBehaviour {

    public InjectorEvent Background;

    public event Action Resized;

    public void Awake() {
        Background.Injected += OnBackgroundInjected;
    }

    private void OnBackgroundInjected() {
        Bounds bounds = Background.renderer.bounds;
        Vector3 center = bounds.center;
        center.z = transform.position.z;
        transform.position = center;

        float aspectRatio = bounds.size.x / bounds.size.y;
        // If the screen is wider than the background, the view is fitted to the background's
        // width. Otherwise it is fitted to its height. Either way the background covers the whole
        // view.
        if (camera.aspect > aspectRatio)
            camera.orthographicSize = bounds.extents.x / camera.aspect;
        else
            camera.orthographicSize = bounds.extents.y;

        OnResized();
    }

    private void OnResized() {
        if (Resized != null)
            Resized();
    }
}
