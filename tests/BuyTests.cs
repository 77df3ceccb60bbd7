/*
 * Exercises the in-run purchase panel held by Buy.instance: its item buttons, the gift and confirm
 * panels, and the GetItem callbacks that grant goods. Each test calls StartRun first and then
 * drives Buy directly, letting time pass with Play. The checks cover character mode, pause state,
 * saved counts, HUD and panel labels, and the payment calls recorded by AndroidJavaObject.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuyTests : SceneTest {
	/// <summary>
	/// The stock of one consumable group, used to check what GetItem grants.
	/// </summary>
	static int Count(ItemData.ItemGroup g) {
		return InventoryDispatcher.ConsumableByType(g).count;
	}

	[Fact]
	public void Invincibility() {
		// With no birds in stock, the later Bird call is expected to open the buy prompt (index 1,
		// icon bianniao) rather than change the character's mode.
		PlayerPrefs.SetInt("BirdCount", 0);
		StartRun();
		Buy b = Buy.instance;
		b.Wudi();
		Assert.True(Character.Instance.CometMode);
		Assert.Equal("0", b.item5Num.text);
		Assert.Equal(0, PlayerPrefs.GetInt("WudiCount"));
		Assert.True(b.wudi.enabled);
		// Comet mode is still on after 4.5 s and off after 5.5 s, so it lasts somewhere between
		// those two times.
		Play(4.5f);
		Assert.True(Character.Instance.CometMode);
		Play(1);
		Assert.False(Character.Instance.CometMode);
		b.Bird();
		Assert.Equal(1, Buy.index);
		Assert.Equal("bianniao", b.icon.spriteName);
		Assert.True(b.confirm.active && GameManager.isPaused());
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		b.CloseConfirmPanel();
		Assert.False(b.confirm.active || GameManager.isPaused());
		// Once comet mode is over, Wudi opens the prompt at index 0 with the fuhuo icon instead of
		// starting comet mode again.
		b.Wudi();
		Assert.Equal(0, Buy.index);
		Assert.Equal("fuhuo", b.icon.spriteName);
		Assert.False(Character.Instance.CometMode);
	}

	[Fact]
	public void ShopPanel() {
		StartRun();
		Buy b = Buy.instance;
		b.OpenGiftPanelInGame();
		Assert.True(b.gift.active && GameManager.isPaused());
		b.CloseGiftInGame();
		Assert.False(b.gift.active || GameManager.isPaused());
		b.OpenGiftPanelOutGame();
		Assert.False(b.btn1.collider.enabled || b.btn3.collider.enabled);
		b.CloseGiftOutGame();
		Assert.True(b.btn1.collider.enabled && b.btn3.collider.enabled);
		// Index 4 is expected to make BuyItem pay for TOOL2, which is the first recorded call.
		Buy.index = 4;
		b.BuyItem();
		b.BuyGift();
		b.BuyFuhuo();
		b.MoreGames();
		// Only the text after the last dot of each call is compared, so the Java class path does
		// not matter.
		Assert.Equal(new[] { "Pay1(TOOL2)", "Pay1(TOOL8)", "Pay(TOOL5)", "MoreGames()" }, AndroidJavaObject.calls.Select(c => c.Substring(c.LastIndexOf('.') + 1)));
		// Paying grants nothing by itself: half a second later Boost2 stock and coins are
		// unchanged, and goods arrive only through GetItem.
		Play(0.5f);
		Assert.Equal(1, Count(ItemData.ItemGroup.Boost2));
		Assert.Equal(0, Profile.TotalCoins);
		b.OpenConfirmPanel();
		b.GetItem("TOOL2");
		Assert.False(GameManager.isPaused());
		Assert.Equal(6, PlayerPrefs.GetInt("Boost2Count"));
		Assert.Equal("6", HUDConsumableItensControl.Instance.startingBoost2.GetComponentInChildren<SpriteText>().Text);
		b.GetItem("TOOL8");
		// TOOL8 is a bundle: 20000 coins, three of items 5 and 6, three Fairy, three extra lives
		// and one Boost1.
		Assert.Equal(20000, Profile.TotalCoins);
		Assert.Equal("3", b.item5Num.text);
		Assert.Equal("3", b.item6Num.text);
		Assert.Equal(3, Count(ItemData.ItemGroup.Fairy));
		Assert.Equal("3", HUDConsumableItensControl.Instance.extraLife.GetComponentInChildren<SpriteText>().Text);
		Assert.Equal(1, Count(ItemData.ItemGroup.Boost1));
		// With no lives left and the continue popup open, TOOL5 revives: one life, popup hidden,
		// game running.
		LifeManager.Instance.lives = 0;
		ContinuePopupControl.Instance.Show();
		b.GetItem("TOOL5");
		Assert.Equal(1, LifeManager.Instance.lives);
		Assert.False(GameManager.isPaused() || ContinuePopupControl.Instance.gameObject.active);
		b.GetItem("TOOL4");
		// One more than the 3 extra lives shown after TOOL8.
		Assert.Equal(4, PlayerPrefs.GetInt("ExtraLifeCount"));
	}
}
