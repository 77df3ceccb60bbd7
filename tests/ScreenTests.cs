/*
 * Checks the layout components against a 1920 by 1280 screen, then the screenshot key and the
 * ScreenManager events. Objects are built with Scenes.New or Scenes.Add, wired by hand, brought
 * live with Scenes.Live and then played for set spans. Box makes a 2 by 2 renderer at a given x so
 * layout code has bounds to measure.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest {
	static GameObject Box(string name, float x) {
		GameObject go = Scenes.New(name, null);
		go.transform.position = new Vector3(x, 0, 0);
		go.transform.localScale = new Vector3(2, 2, 1);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	[Fact]
	public void LayoutToScreen() {
		Screen.width = 1920;
		Screen.height = 1280;
		Transform a = Scenes.New("A", null).transform;
		a.localPosition = new Vector3(100, 50, 1);
		Scenes.Add<Adjust>(null, "Adjust").trans = new[] { a };
		AlignBetweenObjects align = Scenes.Add<AlignBetweenObjects>(null, "Align");
		align.leftObject = Box("Left", 1).transform;
		align.rightObject = Box("Right", 7).transform;
		GameObject bg = Box("Background", 10);
		bg.transform.localScale = new Vector3(960, 640, 1);
		ScreenResolution res = Scenes.Add<ScreenResolution>(null, "Resolution");
		res.objects = new[] { bg };
		res.cam = Scenes.Add<Camera>(null, "Camera");
		SpriteText other = Scenes.Add<SpriteText>(null, "Other");
		other.text = "Hello";
		other.transform.position = new Vector3(10, 0, 0);
		RelativeText rel = Scenes.Add<RelativeText>(null, "Relative");
		rel.otherText = other;
		rel.characterSize = 0.01f;
		rel.offset = new Vector3(0, 0.1f, 0);
		Scenes.Add<OrientationRotator>(null, "Rotator");
		Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Scenes.Live();
		Play(0.5f);
		// Adjust doubles the x and y of each listed transform at this screen and keeps z, so (100,
		// 50, 1) becomes (200, 100, 1).
		Assert.Equal(new Vector3(200, 100, 1), a.localPosition);
		// The aligned object sits at x 4, midway between the boxes at 1 and 7.
		Assert.Equal(4f, align.transform.position.x);
		// The 960 by 640 background is scaled to 1920 by 1280 and its x doubled from 10 to 20,
		// while the camera's orthographic size becomes 640, half the height.
		Assert.Equal(new Vector3(1920, 1280, 1), bg.transform.localScale);
		Assert.Equal(20f, bg.transform.localPosition.x);
		Assert.Equal(640f, res.cam.orthographicSize);
		Assert.True(rel.transform.position == new Vector3(106, 192, 0));
		// Orientation is checked once a second and follows landscape poses only.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Play(0.6f);
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Play(1.1f);
		// Portrait is ignored, so the screen stays LandscapeRight.
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
	}

	[Fact]
	public void ScreenshotOnA() {
		Scenes.Add<Screenshot>(null, "Screenshot");
		Scenes.Live();
		Play(0.1f);
		Assert.False(File.Exists("Screenshots/Screen.png"));
		Play(0.1f, KeyCode.A);
		byte[] png = File.ReadAllBytes("Screenshots/Screen.png");
		// The folder is removed before the assert so a failed check leaves no files behind; the
		// first eight bytes are compared with a fixed header.
		Directory.Delete("Screenshots", true);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
	}

	[Fact]
	public void ScreenManagerEvents() {
		string log = "";
		ScreenManager.OnScreenOpened += s => log += "+" + s;
		ScreenManager.OnScreenClosed += s => log += "-" + s;
		ScreenManager.OnScreenChanged += s => log += "~" + s;
		ScreenManager store = Scenes.Add<ScreenManager>(null, "Store");
		store.screen = "Store";
		Scenes.Add<ScreenManager>(null, "Nameless");
		Scenes.Live();
		// The manager with a screen name reports it on going live, and the nameless one adds
		// nothing to the log.
		Assert.Equal("Store", ScreenManager.CurrentScreen);
		store.gameObject.active = false;
		Assert.Equal("", ScreenManager.CurrentScreen);
		ScreenManager.ScreenChanged("Missions");
		Assert.Equal("Missions", ScreenManager.CurrentScreen);
		// Each change raises one event: + on open, - on close and ~ on a direct change. SceneTest
		// clears these static events before every test.
		Assert.Equal("+Store-Store~Missions", log);
	}
}
