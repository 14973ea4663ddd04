/*
 * Returns whether the renderer's world bounding box touches the camera's view frustum. The test
 * ignores occlusion.
 */
using System;
using UnityEngine;

namespace RendererHelpers {
[Serializable]
public class js : MonoBehaviour
    {
	public static bool IsRenderedFrom(Renderer renderer, Camera camera) {
		        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
		        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
}
