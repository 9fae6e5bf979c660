/*
 * These tests build a round in one mode through SceneTest, often with remote settings, and then
 * check how food behaves. Most of them clear the field so that only the food under test is active.
 * That food is then placed on the player, one frame is stepped, and the test reads wallet and
 * round DNA from PlayerPrefs, health, played sounds and whether the food stayed active. The
 * remaining tests cover the food hide timer, the turn order of death effects and where the
 * currency popup puts its icon.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FoodTests : SceneTest
{
    [Fact]
    public void StartBuildsTheFoodPoolsAndDecorationsFromRemoteSettings()
    {
        // Each remote setting is a key=value line that SetRemote writes into the remote file
        // before the scene is built.
        Play(GameMode.eGameMode.Classic, "AmountOfFood=30", "CountDecoration_Obstacle=3");

        Assert.Equal(30, FoodManager.Link.GetStandartFood().Count);
        Assert.All(FoodManager.Link.GetStandartFood(), f => Assert.NotEqual(-100, f.transform.position.x));
        // Only a bot that spawned onto a worm has left remains.
        Assert.Equal(GameObject.FindGameObjectsWithTag("Enemy").Length + FoodManager.Link.GetMonsterRemainsFood().Count(f => f.activeSelf),
            GameConstants.GameMode_CountBot(GameMode.eGameMode.Classic));
        // Single fails if no Untagged object carries Decorations, or if more than one does.
        Transform decorations = GameObject.FindGameObjectsWithTag("Untagged").Single(o => o.GetComponent<Decorations>() != null).transform;
        // Only children tagged Obstacle are counted, so other decoration children do not affect
        // the expected 3.
        Assert.Equal(3, Enumerable.Range(0, decorations.childCount).Count(i => decorations.GetChild(i).tag == "Obstacle"));
        // Exactly one map in GameMap may be active.
        Assert.Single(MapManager.Link.GameMap, map => map.activeSelf);
    }

    /// <summary>
    /// Classic pays the wallet and the round, the others the round; buff 1 and Double_DNA give 4 times,
    /// and Scavenger halves remains.
    /// </summary>
    [Theory]
    [InlineData(GameMode.eGameMode.Classic, FoodManager.fType.Standart, false, 10, 10)]
    [InlineData(GameMode.eGameMode.Survive, FoodManager.fType.Standart, true, 0, 40)]
    [InlineData(GameMode.eGameMode.Scavenger, FoodManager.fType.MonsterRemains, true, 0, 20)]
    public void ThePlayerEatsFoodForDNAByMode(GameMode.eGameMode mode, FoodManager.fType type, bool boosted, int wallet, int round)
    {
        Play(mode);
        // Clearing the field means only the chosen food can touch the player in the measured
        // frame.
        ClearField();
        Food food = FoodManager.Link.poolFood.First(f => f.FoodType == type);
        food.gameObject.SetActive(true);
        food.AddsDNA = 10;
        food.AddsHP = 5;
        player.SetHealth(50);
        // Food met in the first frame, before the field was cleared, is not counted.
        AudioManager.Link.Source.PlayedClips.Clear();
        // With both keys deleted, GetInt returns 0, so the values read afterwards come from this
        // one bite alone.
        PlayerPrefs.DeleteKey("Data_PlayerDNA");
        PlayerPrefs.DeleteKey("Data_GotDNAperRound");
        if (boosted)
        {
            player.Buffs.ActivateBuff(1);
            player.Abilities.UseAbility(Abilities.eType.Double_DNA);
        }
        // Pickup happens on the next step, not when the food is moved.
        food.transform.position = player.transform.position;

        Engine.Step(FRAME);

        Assert.Equal(wallet, PlayerPrefs.GetInt("Data_PlayerDNA"));
        // For example, Scavenger remains worth 10 with the buff and Double_DNA give 10 × 4 / 2 =
        // 20 to the round and nothing to the wallet.
        Assert.Equal(round, PlayerPrefs.GetInt("Data_GotDNAperRound"));
        // Health goes from 50 to 55 through AddsHP, and the boost does not change it.
        Assert.Equal(55, player.GetHealth());
        Assert.Single(AudioManager.Link.Source.PlayedClips);
        // Standard food stays active after being eaten, while monster remains are switched off.
        Assert.Equal(type == FoodManager.fType.Standart, food.gameObject.activeSelf);
        // Food that stays active must be more than 0.5 away from the player, so it has been moved
        // and not left underneath.
        Assert.True(!food.gameObject.activeSelf || Vector3.Distance(food.GetPosition(), player.transform.position) > 0.5f);
    }

    [Fact]
    public void FoodWithAHideTimeHidesItselfAfterThatTime()
    {
        Play(GameMode.eGameMode.Classic);
        ClearField();
        Food food = FoodManager.Link.GetStandartFood()[0].GetComponent<Food>();
        food.HideTime = 1;
        food.gameObject.SetActive(true);
        food.Spawn();

        // Run steps whole frames of 0.05 s, so 0.8 s is about 16 frames, which is short of the
        // one-second hide time.
        Run(0.8f);
        Assert.True(food.gameObject.activeSelf);
        Run(0.4f);
        Assert.False(food.gameObject.activeSelf);
    }

    [Fact]
    public void EffectsAreHandedOutInTurn()
    {
        Play(GameMode.eGameMode.Classic);
        EffectsManager effects = EffectsManager.Link;

        GameObject[] handed = Enumerable.Range(0, 4).Select(i => effects.GetDeathEffect()).ToArray();

        // The first three handed effects are distinct, and their count must equal the size of the
        // Death pool.
        Assert.Equal(effects.Death.Count, handed.Take(3).Distinct().Count());
        // The fourth call returns the first effect again, so a pool of three hands out A, B, C, A.
        Assert.Same(handed[0], handed[3]);
    }

    [Fact]
    public void TheCurrencyPopupShowsItsSpriteAbovePoint()
    {
        Play(GameMode.eGameMode.Classic);
        PopupVisualCurrency popup = new GameObject("Popup").AddComponent<PopupVisualCurrency>();
        popup.CurrencySprite = new[] { new Sprite() };
        // The VisualCurrencySprite tag is how the popup finds the icon child whose sprite it sets.
        GameObject icon = new GameObject("Icon") { tag = "VisualCurrencySprite" };
        SpriteRenderer sprite = icon.AddComponent<SpriteRenderer>();
        icon.transform.SetParent(popup.transform);
        // This frame lets the popup's start-up run before Show is called.
        Engine.Step(FRAME);

        popup.Show(true, Currency.eCurrency.DNA, new Vector3(3, 1, 2));

        // The strings are compared, not the floats, which avoids exact float equality; for the
        // point (3, 1, 2) the popup sits at y = 5.5, which is 4.5 above it.
        Assert.Equal(new Vector3(3, 5.5f, 2).ToString(), popup.transform.localPosition.ToString());
        Assert.Same(popup.CurrencySprite[0], sprite.sprite);
    }
}
