/*
 * Checks small game rules: play-time buckets, threshold lookups, weighted platform choices, the
 * settings file and the start platform's pickups. Each test builds its own inputs, drives the
 * engine through Host or the SceneTest helpers, and reads results back through the game's static
 * members.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest {
	[Fact]
	public void PlayTimeBuckets() {
		Profile.PlayTime = 7000;
		// Play time includes time not yet saved, so 7000 reads as (0 to 2) and, after the next
		// 4000 frame, 11000 reads as (2 to 4).
		Assert.Equal("(0 to 2)", PersistentObject.GetTimeSinceCreation());
		Host.Frame(4000);
		Assert.Equal("(2 to 4)", PersistentObject.GetTimeSinceCreation());
		// Saved on the reader's clock: time paused is not play time.
		Time.timeScale = 0;
		Host.Frame(9000);
		Profile.Save();
		// 11000 is 7000 plus the first 4000 frame; the 9000 run at time scale zero add nothing.
		Assert.Equal(11000, Profile.PlayTime);
		Profile.PlayTime = 1e6f;
		Assert.Equal("(More than 24)", PersistentObject.GetTimeSinceCreation());
	}

	[Fact]
	public void NumberGroupsBounds() {
		Dictionary<string, float> groups = new Dictionary<string, float> { { "a", 10 }, { "b", 5 }, { "c", 20 } };
		// The expectations match taking the first entry, in the order added, whose bound is at
		// least the value. 10 stays in a because the bound is inclusive, 3 gives a although b's 5
		// also covers it, 10.5 passes a and b to reach c, and 21 exceeds every bound.
		Assert.Equal("a", NumberGroups.Get(groups, 10));
		Assert.Equal("a", NumberGroups.Get(groups, 3));
		Assert.Equal("c", NumberGroups.Get(groups, 10.5f));
		Assert.Null(NumberGroups.Get(groups, 21));
	}

	[Fact]
	public void PlatformChoiceWeights() {
		Host.Seed(7);
		PlatformSelector.PositionWeight position = new PlatformSelector.PositionWeight { up = 2, down = 1, far = 1 };
		PlatformSelector.SizeWeight size = new PlatformSelector.SizeWeight { largest = 1, smallest = 3 };
		int[] p = new int[3], s = new int[5];
		for(int i = 0; i < 3000; i++) {
			p[(int)position.Pick()]++;
			s[(int)size.Pick()]++;
		}
		// Up has 2 of the 4 weight, about 1500 of 3000 picks, and far has 1 of 4, about 750; the
		// fixed seed keeps the counts repeatable.
		Assert.InRange(p[0], 1400, 1600);
		Assert.InRange(p[2], 650, 850);
		// Only the two ends of the size range are picked, and the smallest, index 4, takes 3 of 4
		// weight, about 2250 picks.
		Assert.Equal(0, s[1] + s[2] + s[3]);
		Assert.InRange(s[4], 2150, 2350);
		position.Normalize();
		Assert.Equal(new[] { 2, 1, 1 }, new[] { position.up, position.down, position.far });
	}

	[Fact]
	public void WeightsAllZero() {
		Host.Seed(7);
		PlatformSelector.PositionWeight position = new PlatformSelector.PositionWeight();
		PlatformSelector.SizeWeight size = new PlatformSelector.SizeWeight();
		int[] p = new int[3], s = new int[5];
		for(int i = 0; i < 300; i++) {
			p[(int)position.Pick()]++;
			s[(int)size.Pick()]++;
		}
		// With every weight zero, each option is still picked within 300 draws, and Normalize
		// turns the zeros into ones.
		Assert.DoesNotContain(0, p);
		Assert.DoesNotContain(0, s);
		position.Normalize();
		Assert.Equal(new[] { 1, 1, 1 }, new[] { position.up, position.down, position.far });
	}

	[Fact]
	public void SettingsFile() {
		string path = Path.GetTempFileName();
		Ini.IniFile ini = new Ini.IniFile(path);
		ini.IniWriteValue("Sound", "Volume", "0.5");
		ini.IniWriteValue("Game", "Volume", "1");
		ini.IniWriteValue("Sound", "Volume", "0.8");
		// Rewriting Sound/Volume replaces its value, while the same key under Game is kept apart;
		// a missing key or section reads back as an empty string.
		Assert.Equal("0.8", ini.IniReadValue("Sound", "Volume"));
		Assert.Equal("1", ini.IniReadValue("Game", "Volume"));
		Assert.Equal("", ini.IniReadValue("Game", "Speed"));
		Assert.Equal("", ini.IniReadValue("Video", "Volume"));
		// The file is read and deleted before the assert, so a failing check leaves no temp file;
		// sections keep the order in which they were first written.
		string text = File.ReadAllText(path);
		File.Delete(path);
		Assert.Equal("[Sound]\nVolume=0.8\n[Game]\nVolume=1\n", text);
	}

	[Fact]
	public void InitialPlatformPickups() {
		StartRun();
		GameObject start = Scenes.New("Start", null);
		start.transform.position = new Vector3(100, 0, 0);
		start.AddComponent<MeshRenderer>();
		start.AddComponent<InitialPlatform>();
		GameObject pickup = Scenes.New("Pickup", start);
		pickup.AddComponent<RandomEquip>();
		EquipmentItemData boots = InventoryDispatcher.Instance.equipments[0];
		boots.equipped = true;
		Scenes.Live();
		Play(0.9f);
		// With boots equipped the pickup still shows at 0.9 s and is gone by 1.1 s.
		Assert.True(pickup.active);
		Play(0.2f);
		Assert.False(pickup.active);
		// With nothing equipped random equipment is in play: the pickups stay.
		boots.equipped = false;
		start.SetActiveRecursively(false);
		start.SetActiveRecursively(true);
		Play(1.2f);
		Assert.True(pickup.active);
	}
}
