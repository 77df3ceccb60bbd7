using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine with the start's scenes registered, and fails if a script
/// threw (the engine logs script exceptions and goes on, as Unity does).
/// </summary>
public abstract class SceneTest : IDisposable {
	protected SceneTest() {
		Host.Reset();
		// The game's static events outlive the scene objects that subscribed to them.
		foreach(FieldInfo f in typeof(Character).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if(typeof(Delegate).IsAssignableFrom(f.FieldType))
				f.SetValue(null, null);
		// Statics that the engine's reset leaves as the last test had them.
		Profile.lastSaveTime = 0;
		ExtensionEffect.visible = false;
		AvatarChangesManager.EnableContinue(false);
		Scenes.Register();
	}

	/// <summary>Loads the game scene as the start does and plays its first frame.</summary>
	protected static void Game() {
		Application.LoadLevel("GameScene");
		Host.Frame(0.02f);
	}

	/// <summary>Loads the game scene with the tutorial off and leaves the mission briefing as the player does.</summary>
	protected static void StartRun() {
		Profile.RunTutorial = false;
		Game();
		Play(0.1f, KeyCode.KeypadEnter);
	}

	/// <summary>Plays seconds of 0.02 s frames, holding key for the first one.</summary>
	protected static void Play(float seconds, KeyCode key = KeyCode.None) {
		Host.Press(key);
		for(float t = 0; t < seconds; t += 0.02f) {
			Host.Frame(0.02f);
			Host.Release(key);
		}
	}

	/// <summary>A pointer event as the UI package delivers it.</summary>
	protected static void Pointer(AutoSpriteControlBase control, POINTER_INFO.INPUT_EVENT evt) {
		POINTER_INFO ptr = new POINTER_INFO { evt = evt };
		control.OnInput(ref ptr);
	}

	public void Dispose() {
		Assert.DoesNotContain(Host.Logs, log => log.Contains("Exception"));
	}
}
