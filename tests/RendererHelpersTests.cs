/*
 * Checks RendererHelpers.js.IsRenderedFrom with one camera at the origin and a box 10 units ahead
 * of it, then 10 units behind.
 */
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RendererHelpersTests {
	[Fact]
	public void IsRenderedFromTellsInViewFromBehind () {
		// Clears the scene itself because this class does not derive from SceneTest.
		Engine.Reset();
		Camera camera = new GameObject("Eye").AddComponent<Camera>();
		GameObject box = new GameObject("Box");
		Renderer renderer = box.AddComponent<Renderer>();
		box.transform.position = new Vector3(0, 0, 10);
		Assert.True(RendererHelpers.js.IsRenderedFrom(renderer, camera));
		box.transform.position = new Vector3(0, 0, -10);
		Assert.False(RendererHelpers.js.IsRenderedFrom(renderer, camera));
	}
}
