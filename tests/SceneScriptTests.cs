/*
 * Tests scene scripts on hand-built scenes: style lookup by tag, floating text tied to a world
 * point, and fog pixels cleared by dissolvers. Each test adds only the tagged objects the script
 * looks for, then reads styles, drawn GUI entries or texture alpha.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneScriptTests {
	// A style library as a scene holds it: "default" with font size 7 and "title" with 5.
	private static void AddStyleLibrary() {
		GameObject library = new GameObject("Styles");
		library.tag = "GUIStyleAssets";
		library.AddComponent<GUIStyleAssets>();
		foreach(string name in new[] { "default", "title" }) {
			GameObject child = new GameObject(name);
			child.transform.parent = library.transform;
			child.AddComponent<GUIStyleAsset>().guiStyle.fontSize = name.Length;
		}
	}

	[Fact]
	public void GUIStyleAssetsGiveCopiesOfTheirStylesByName() {
		Engine.Load(null);
		Assert.Null(GUIStyleAssets.Get("title"));

		AddStyleLibrary();
		GUIStyle title = GUIStyleAssets.Get("title");
		// The asset keeps 5 after the returned style is changed, so Get hands out a copy.
		title.fontSize = 40;
		Assert.Equal(5, Object.FindObjectsOfType<GUIStyleAsset>().Single(s => s.name == "title").guiStyle.fontSize);
		Assert.Equal(5, GUIStyleAssets.Get("title", true).fontSize);
		Assert.Equal(7, GUIStyleAssets.Default().fontSize);
	}

	[Fact]
	public void AFloaterDriftsFadesAndScalesOverItsTimerThenDestroysItself() {
		Engine.Load(null);
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 4;
		AddStyleLibrary();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(2, 1, 0);

		// 4 units over 384 pixels from the screen's center: (2, 1) is 192 and 96 pixels off it.
		Floater floater = Floater.Show(target.transform, "Hit");
		floater.scaling = 3;
		Assert.Equal("Floater_(2.0, 1.0, 0.0)", floater.name);
		// 512 + 192 and 384 + 96 give (704, 480).
		Assert.Equal(new Vector2(704, 480), floater.screenPosition);
		Assert.Equal(7, floater.guiStyle.fontSize);

		for(int frame = 0; frame <= 64; frame++) {
			Engine.PlayFrame();
			// Over 64 frames the text rises 50 pixels in GUI space, where y is 768 - 480 from the
			// top. It grows from 1 to the scaling of 3 and fades to alpha 0, then is removed on
			// frame 64.
			float progress = frame / 64f;
			Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(704, 768 - 480 - 50 * progress, 0), Quaternion.identity, Vector3.one * (1 + 2 * progress));
			Assert.Equal("Hit " + matrix + " " + new Color(1, 1, 1, 1 - progress), GUI.drawn.Single());
			Assert.Equal(frame < 64, Engine.scene.Contains(floater.gameObject));
		}
		Assert.Equal(new Vector2(704, 480), Floater.Show(new Vector3(2, 1, 0), "Miss").screenPosition);
	}

	[Fact]
	public void FogDissolversClearTheFogOfWarWhileTheyLive() {
		Engine.Load(null);
		GameObject fogObject = new GameObject("Fog");
		fogObject.tag = "FogOfWar";
		FogOfWar fog = fogObject.AddComponent<FogOfWar>();
		fog.material = new Material();
		GameObject torch = new GameObject("Torch");
		torch.transform.position = new Vector3(4.5f, 0, 4.5f);
		FogDissolver dissolver = torch.AddComponent<FogDissolver>();
		dissolver.radius = 2;
		dissolver.intensity = 0.75f;
		Engine.PlayFrame();
		// Pixels 4, 5 and 6 lie 0, 1 and 2 units away. Alpha is 1 - 0.75 × (1 - d/2), giving 0.25,
		// 0.625 and 1.
		Engine.PlayFrame();

		// Pixel (x, y) has its center at (x + 0.5, 0, y + 0.5).
		Assert.Equal(new[] { 0.25f, 0.625f, 1 }, new[] { 4, 5, 6 }.Select(x => fog.material.mainTexture.GetPixel(x, 4).a));

		torch.transform.position = new Vector3(10.5f, 0, 4.5f);
		Engine.PlayFrame();
		Assert.Equal(new[] { 1, 0.25f }, new[] { 4, 10 }.Select(x => fog.material.mainTexture.GetPixel(x, 4).a));
		// Pixel 12 lies 2 units away, so 1 - (1 - 2/4) = 0.5.
		dissolver.radius = 4;
		dissolver.intensity = 1;
		Engine.PlayFrame();
		Assert.Equal(new[] { 0, 0.5f }, new[] { 10, 12 }.Select(x => fog.material.mainTexture.GetPixel(x, 4).a));

		// A disabled dissolver reports alpha 1 even at its own center.
		dissolver.enabled = false;
		Assert.Equal(1, dissolver.GetAlphaAt(torch.transform.position));
		dissolver.enabled = true;
		// The next frame after destruction refills its pixel.
		Object.Destroy(torch);
		Engine.PlayFrame();
		Assert.Equal(1, fog.material.mainTexture.GetPixel(10, 4).a);
	}
}
