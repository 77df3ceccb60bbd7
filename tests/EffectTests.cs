/*
 * Checks visual-effect components and a timer that keeps running during pause. A hit tints the
 * hero's material red for a moment, and UpdateMaterial, PingPongColor, Countdown and
 * ShaderVisualMod act on a hand-made object. The nature's essence power swaps the hero's texture
 * and shader for a limited time. FakeDeltaTime delivers delayed calls by method name while
 * Time.timeScale is 0.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest {
	/// <summary>
	/// Counts calls to Count, which FakeDeltaTime reaches by name.
	/// </summary>
	class Tick : MonoBehaviour {
		public int n;
		void Count() { n++; }
	}

	[Fact]
	public void VisualEffects() {
		StartRun();
		Material hero = Character.Instance.meshs.running.renderer.material;
		GameManager.CharacterHit(null);
		// The hero is red 0.4 s after the hit and white again by 0.6 s.
		Play(0.4f);
		Assert.Equal(Color.red, hero.GetColor("_Color"));
		Play(0.2f);
		Assert.Equal(Color.white, hero.GetColor("_Color"));

		Material m = new Material("M");
		GameObject fx = Scenes.New("Fx", null);
		fx.AddComponent<MeshRenderer>();
		fx.AddComponent<UpdateMaterial>().material = m;
		fx.AddComponent<Countdown>().time = 0.5f;
		PingPongColor ping = fx.AddComponent<PingPongColor>();
		ping.changedMaterial = m;
		ping.colorNameInShader = "_Color";
		ping.firstColor = Color.red;
		Color blue = new Color(0, 0, 1, 1);
		ping.secondColor = blue;
		// A speed high enough that a single further 0.02 s frame lands exactly on the second
		// colour.
		ping.lerpSpeed = 50;
		ShaderVisualMod glow = fx.AddComponent<ShaderVisualMod>();
		glow.Character = Character.Instance.meshs.running;
		glow.NewShader = Shader.Find("Glow");
		Scenes.Live();
		Host.Frame(0.02f);
		Assert.Same(m, fx.renderer.material);
		Assert.Equal(Color.red, m.GetColor("_Color"));
		Host.Frame(0.02f);
		Assert.Equal(blue, m.GetColor("_Color"));

		AvatarChangesManager changes = AvatarChangesManager.Instance;
		TextureVisualMod skin = (TextureVisualMod)changes.visualMods[0];
		changes.visualMods = new VisualMod[] { skin, glow };
		Shader plain = hero.shader;
		// After 1 s the texture and shader are swapped and the 0.5 s Countdown has switched fx off
		// with its colour reset; by 5.1 s both are restored.
		AvatarChangesManager.EnableNaturesEssence();
		Play(1);
		Assert.Same(skin.NewTexture, hero.mainTexture);
		Assert.Same(glow.NewShader, hero.shader);
		Assert.False(fx.active);
		Assert.Equal(Color.white, m.GetColor("_Color"));
		Play(4.1f);
		Assert.Null(hero.mainTexture);
		Assert.Same(plain, hero.shader);
	}

	[Fact]
	public void RealTimeWhilePaused() {
		Game();
		Tick once = Scenes.Add<Tick>(null, "Once"), every = Scenes.Add<Tick>(null, "Every"), gone = Scenes.Add<Tick>(null, "Gone");
		Scenes.Live();
		FakeDeltaTime.Invoke(once, "Count", 0.5f);
		FakeDeltaTime.InvokeRepeating(every, "Count", 0.25f);
		FakeDeltaTime.Invoke(gone, "Count", 0.1f);
		Object.Destroy(gone.gameObject);
		Play(1);
		// Time is stopped, yet FakeDeltaTime still reports 0.02 s per frame, which is what lets
		// the invokes fire.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.02f, FakeDeltaTime.DeltaTime, 4);
		Assert.Equal(1, once.n);
		Assert.Equal(3, every.n);
		// A one-shot request for a destroyed target is dropped unfired.
		Assert.Single(FakeDeltaTime.Instance.invokes);
	}
}
