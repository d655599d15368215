/*
 * Tests whether a renderer's bounding box meets the camera frustum; hidden objects still count.
 */
using UnityEngine;

public static class RendererExtensions
{
  public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
    Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
    return GeometryUtility.TestPlanesAABB (planes, renderer.bounds);
  }
}
