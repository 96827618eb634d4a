/*
 * Drives the example's Scene with the same typed commands a user would enter, and asserts on the
 * text that Screen prints and on UIManager's state. Each test gets a fresh Scene from the field
 * initializer. The constructor sets the language back to English because the localization language
 * is static and would carry over from an earlier test. The store's payment flag is static too, so
 * the paid-purchase test clears it in a finally block.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the app in a new scene of the example's and drives it with typed commands.
public class AppTests {
	Scene m_Scene = new Scene();
	UIManager ui => m_Scene.m_UIManager;

	public AppTests() {
		I2.Loc.LocalizationManager.CurrentLanguage = "English";
	}

	/// <summary>
	/// A refused command fails the test at that command, because its reply would contain Can't.
	/// With no commands, Run just returns the current screen.
	/// </summary>
	string Run(params string[] commands) {
		foreach (string command in commands)
			Assert.DoesNotContain("Can't", m_Scene.Run(command));
		return m_Scene.Screen();
	}

	/// <summary>
	/// ListButton gives null for an unknown name, so this check only suits buttons that exist.
	/// </summary>
	bool Shown(string button) => m_Scene.ListButton(button).activeSelf;

	[Fact]
	public void StartShowsPositionOneAndClosedAreas() {
		string screen = Run();
		Assert.StartsWith("Position 1 - Starting point [play] radar: area 1\n", screen);
		// Splitting on "\n- Area" gives one piece more than there are closed area rows, hence the
		// -1 in the expected count of 21.
		Assert.Equal(21, screen.Split("\n- Area").Length - 1);
		Assert.DoesNotContain("    Pos", screen);
		// A hidden position button is refused, so this call goes straight to Scene.Run rather than
		// the asserting helper.
		Assert.StartsWith("Can't", m_Scene.Run("click Pos03"));
	}

	[Fact]
	public void AreaButtonOpensAndClosesItsPositions() {
		Assert.Contains("+ Area02 Area 2\n    Pos03 Position 3\n    Pos04 Position 4\n", Run("click Area02"));
		// Clicking Area01 opens it and clicking Area02 again closes Area02. The current position 1
		// carries its * mark.
		Assert.Contains("    Pos01 Position 1 *\n", Run("click Area01", "click Area02"));
		Assert.False(Shown("Pos03"));
		Run("click Area11");
		Assert.True(Scene.Shown(ui.purchaseDialog));
		Assert.False(Shown("Pos21"));
	}

	[Fact]
	public void PositionButtonMakesItCurrentUnlessLockedOrUnknown() {
		string screen = Run("click Area02", "UIManager NextPosition", "click Pos04");
		Assert.StartsWith("Position 4 - On the way [play] radar: area 2\n", screen);
		Assert.Contains("Pos04 Position 4 *", screen);
		// Both calls are refused, and the current position stays at 4.
		Assert.Equal(-1, m_Scene.m_PathManager.GotoPosition(21));
		Assert.Equal(-1, m_Scene.m_PathManager.GotoPosition(43));
		Assert.True(Scene.Shown(ui.purchaseDialog));
		Assert.StartsWith("Position 4 ", Run());
		Assert.Equal(-1, m_Scene.m_PositionManager.GetAreaOfPosition(0));
		Assert.Equal(-1, m_Scene.m_PositionManager.GetPositionID("Nowhere"));
	}

	[Fact]
	public void NextAndPreviousStepWithVoice() {
		string screen = Run("UIManager NextPosition 2", "wait 0.45");
		Assert.StartsWith("Position 3 - On the way [stop] radar: area 2\n", screen);
		Assert.Contains("Pos03 Position 3 *", screen);
		Assert.Contains("voice: Voices/en/V003 stopped", screen);
		Assert.Contains("voice: Voices/en/V003 playing", Run("wait 0.05"));
		Assert.Contains("list scrolled to 74;", screen);
		// Stepping back 5 from position 3 gives position -2, which doesn't exist. The method
		// returns -1 without an exception, so nothing changes.
		Assert.StartsWith("Position 3 ", Run("UIManager PrevPosition 5"));
	}

	[Fact]
	public void PlayToursUntilPauseOrTheLock() {
		Run("UIManager Play");
		Assert.True(ui.stopButton.activeSelf && Shown("Pos02"));
		// With a travel time of 5 seconds, the tour reaches position 2 within 5.5 seconds and
		// Pos03 stays listed as the next position.
		Assert.Contains("voice: Voices/en/V002 playing", Run("wait 5.5"));
		Assert.True(Shown("Pos03"));
		// After Pause, six more seconds must bring no further move.
		string screen = Run("UIManager Pause", "wait 6");
		Assert.StartsWith("Position 2 - On the way [play]", screen);
		Assert.Contains("voice: Voices/en/V002 stopped", screen);
		// Position 20 is the last one in area 10. After 5 seconds the tour arrives there and then
		// stops, because position 21 is locked.
		Assert.StartsWith("Position 20 - On the way [play]", Run("click Area10", "click Pos19", "UIManager Play", "wait 5"));
		Assert.True(Scene.Shown(ui.purchaseDialog));
	}

	[Fact]
	public void MenusOpenAndClose() {
		Assert.Contains("shown: topBar mainMenuCloseBtn mainMenuBackBtn menuBG PlayBar positionList m_RadarPanel\n", Run("UIManager showMenu true", "UIManager showList true", "wait 0.5"));
		Run("UIManager showList false", "wait 0.5");
		Assert.True(ui.IsOpenedMenu() && Scene.Shown(ui.mainMenu));
		Run("UIManager showList true", "wait 0.5", "UIManager showMenu false", "wait 0.5");
		Assert.False(ui.IsOpenedMenu() || Scene.Shown(ui.positionList) || Scene.Shown(ui.menuBG));
	}

	[Fact]
	public void LanguageChangesTextsAndVoices() {
		Assert.Contains("English on, Chinese off; menu open: False, full window: True", Run("UIManager showLanguage true"));
		string screen = Run("Chinese ApplyLanguage", "click Area01", "UIManager NextPosition");
		Assert.StartsWith("位置2 - 途中", screen);
		Assert.Contains("- Area02 区域2\n", screen);
		Assert.Contains("Pos01 位置1\n", screen);
		Assert.Contains("voice: Voices/ch/V002", screen);
		Assert.Contains("English off, Chinese on", Run("UIManager showLanguage true"));
		Assert.StartsWith("Position 2 - On the way", Run("UIManager showLanguage false", "English ApplyLanguage"));
		Assert.True(Scene.Shown(ui.mainMenu) && !ui.IsOpenedFullWindow());
	}

	[Fact]
	public void TutorialOpensAndCloses() {
		Run("UIManager showTutorial true");
		Assert.True(Scene.Shown(ui.tutorialDialog) && ui.IsOpenedFullWindow());
		Run("UIManager showTutorial false");
		Assert.False(Scene.Shown(ui.tutorialDialog) || ui.IsOpenedFullWindow());
	}

	[Fact]
	public void StoreAnswersUnpaid() {
		Assert.Contains("purchase panel: True, upgraded: False, buttons enabled: True", Run("UIManager showPurchase true"));
		Run("UIManager OnPurchaseClick PurchaseButton", "UIManager OnRestoreClick RecoverButton", "UIManager showPurchase false");
		Assert.False(Scene.Shown(ui.purchaseDialog));
		Run("click Area11");
		Assert.True(Scene.Shown(ui.purchaseDialog) && ui.RecoverButton.interactable);
	}

	[Fact]
	public void PaidPurchaseUnlocksTheFullVersion() {
		// Reset in finally so that a failing Run can't leave the market paying for later tests.
		StoreInventory.s_MarketPays = true;
		try {
			Run("UIManager showPurchase true", "UIManager OnPurchaseClick PurchaseButton");
		} finally {
			StoreInventory.s_MarketPays = false;
		}
		Assert.Contains("purchase panel: False, upgraded: True, buttons enabled: False", Run());
		Assert.False(ui.RecoverButton.interactable);
		// After the purchase, area 11 opens and position 21 can become current.
		Assert.StartsWith("Position 21 ", Run("UIManager showPurchase false", "click Area11", "click Pos21"));
	}
}
