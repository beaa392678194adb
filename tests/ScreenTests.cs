/*
 * Tests the character select screen that SelectScreen builds. Buying spends the cash kept in
 * PlayerPrefs and unlocks a character, and the arrow buttons change the character shown. Next
 * opens the level screen, while Back returns to the menu and logs an interstitial ad unless
 * AdRemoval is set.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Scene {

    /// <summary>
    /// Each of the three entries gets three lock children; the tests read child 0 and child 2 of
    /// entry 1 to tell whether it is locked.
    /// </summary>
    CharacterSelectionHandler SelectScreen() {
        Make<Camera>("Camera", "MainCamera").gameObject.AddComponent<AudioSource>();
        var screen = Make("Select", active: false).AddComponent<CharacterSelectionHandler>();
        screen.characters = new[] { Make("c1"), Make("c2"), Make("c3") };
        screen.characterProperties = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            screen.characterProperties[i] = Make("entry" + i);
            for (int j = 0; j < 3; j++) Make("lock", parent: screen.characterProperties[i]);
        }
        screen.nextButton = Make("next");
        screen.lowCoins = Make("lowCoins", active: false);
        screen.coins = Make<Text>("coins").gameObject;
        screen.levelScreen = Make("level", active: false);
        screen.mainMenu = Make("menu", active: false);
        screen.characterPreview = Make("preview");
        return screen;
    }

    [Fact]
    public void BuyingUnlocksTheCharacterAndNextStartsItsLevel() {
        // 600 cash less one purchase leaves 100, so buying character 1 costs 500.
        PlayerPrefs.SetInt("CurrentCash", 600);
        var screen = SelectScreen();
        screen.gameObject.SetActive(true);

        screen.OnBuy(1);
        screen.OnButton("NextCharacter");
        screen.OnButton("Next");
        Engine.Frame(0.02f);

        Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CharactersUnlocked"));
        Assert.False(screen.characterProperties[1].transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("100", screen.coins.GetComponent<Text>().text);
        // characterIndex is a static that the screen sets for the level to read.
        Assert.Equal(2, StaticClass.characterIndex);
        Assert.True(screen.levelScreen.activeSelf);
        Assert.False(screen.characterPreview.activeSelf);
    }

    [Fact]
    public void TheSelectScreenRefusesLowCashAndLockedCharactersAndShowsTheAdOnBack() {
        // 400 is below the 500 price, so the purchase is refused and the cash and unlock count
        // stay unchanged.
        PlayerPrefs.SetInt("CurrentCash", 400);
        var screen = SelectScreen();
        screen.gameObject.SetActive(true);

        screen.OnBuy(1);
        Assert.True(screen.lowCoins.activeSelf);
        Assert.Equal(400, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("CharactersUnlocked"));
        Assert.True(screen.characterProperties[1].transform.GetChild(0).gameObject.activeSelf);

        // Previous shows the third character, which is still locked, so the Next button is hidden.
        screen.OnButton("PreviousCharacter");
        Assert.True(screen.characters[2].activeSelf);
        Assert.False(screen.nextButton.activeSelf);

        // Console output is captured to look for the ad log and is restored in finally, so later
        // tests write to the real console again.
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try {
            screen.OnButton("Back");
            Assert.Contains("Interstitial", log.ToString());
            Assert.True(screen.mainMenu.activeSelf);
            Assert.False(screen.gameObject.activeSelf);

            // With AdRemoval set to 1, Back no longer logs an interstitial.
            PlayerPrefs.SetInt("AdRemoval", 1);
            screen.gameObject.SetActive(true);
            log.GetStringBuilder().Clear();
            screen.OnButton("Back");
            Assert.DoesNotContain("Interstitial", log.ToString());
        } finally {
            Console.SetOut(console);
        }
    }
}
