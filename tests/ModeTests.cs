/*
 * These tests check how each game mode ends or continues a round. They read the game status from
 * GameManager and the end text from GI_Menu. Survive is tested for its countdown and payout, and
 * Scavenger for a win on reaching its target, a loss on timeout and the recover countdown after a
 * death. The last test checks that a quest platform moves the quest on when the player steps on
 * it.
 */
using UnityEngine;
using Xunit;

public class ModeTests : SceneTest
{
    /// <summary>
    /// The status is read anew each time it is used, so each assertion sees the state after the
    /// latest step.
    /// </summary>
    private static GameManager.eGameStatus Status { get { return GameManager.Link.GetGameStatus(); } }

    private static string EndText { get { return GI_Menu.Link.UI.EndGamePanel.txtDeathText.text; } }

    [Fact]
    public void SurviveCountsDownThenPaysTheRoundPlus300Once()
    {
        Play(GameMode.eGameMode.Survive);
        // After one second of play the timer reads 119 sec.
        Run(1);
        Assert.Equal("119 sec", GI_Menu.Link.UI.txtTimer.text);
        PlayerPrefs.SetInt("Data_GotDNAperRound", 40);
        // The joystick is held here so the end of the round can be shown to reset it to 0.
        GI_Menu.Link.UI.Joystick.Horizontal = 1;
        // Setting the session time to the mode's full duration makes the next frames end the
        // round.
        GameManager.Link.SessionTime = GameConstants.DurationSurviveMode;

        Run(1);

        Assert.Equal(GameManager.eGameStatus.EndGame, Status);
        Assert.Equal("You win! You get 40+300 DNA", EndText);
        // Play cleared all prefs, so the wallet holds exactly 40 from the round plus the 300
        // bonus; 680 would mean the payout ran twice.
        Assert.Equal(340, PlayerPrefs.GetInt("Data_PlayerDNA"));
        // The rate counter goes from 0 to 1 on this win.
        Assert.Equal(1, PlayerPrefs.GetInt("Data_RateShowCount"));
        Assert.True(GI_Menu.Link.EndGame.Object.activeSelf);
        Assert.Equal(0, GI_Menu.Link.UI.Joystick.Horizontal);
    }

    [Fact]
    public void ScavengerWinsWithTheRoundDoubledOnReachingTheTarget()
    {
        Play(GameMode.eGameMode.Scavenger, "Scavenger_NeedDNAStartValue=20");
        // With a start value of 20, the target is read as 25.
        Assert.Equal(25, GameModeManager.Link.ActualNeedMoneyForWinScavengerMode());
        PlayerPrefs.DeleteKey("Data_GotDNAperRound");
        ClearField();
        Food food = FoodManager.Link.GetStandartFood()[0].GetComponent<Food>();
        food.gameObject.SetActive(true);
        // 30 DNA is more than the target of 25, so one bite wins the round.
        food.AddsDNA = 30;
        food.transform.position = player.transform.position;

        Engine.Step(FRAME);

        Assert.Equal(GameManager.eGameStatus.EndGame, Status);
        Assert.Equal("You win! You get 60 DNA", EndText);
        Assert.Equal(60, PlayerPrefs.GetInt("Data_PlayerDNA"));
        // The round display keeps the 30 that was eaten, while the wallet gets double that.
        Assert.Equal("30 DNA", GI_Menu.Link.UI.txtRoundDNA.text);
    }

    [Fact]
    public void AScavengerTimeoutEndsTheRoundOnceAndHoldsTheRateCounter()
    {
        Play(GameMode.eGameMode.Scavenger);
        int deaths = 0;
        // Only deaths of the player are counted; bot deaths add 0.
        DelegatesManager.OnMonsterDeath += (monster, reason) => deaths += monster == player ? 1 : 0;
        // The counter is set to 7 and checked afterwards, showing that a lost round leaves it
        // unchanged, unlike the Survive win.
        PlayerPrefs.SetInt("Data_RateShowCount", 7);
        GameManager.Link.SessionTime = GameConstants.DurationScavengerMode;

        Run(1);

        Assert.Equal(1, deaths);
        Assert.Equal(GameManager.eGameStatus.EndGame, Status);
        Assert.Equal("You lost! You get 0 DNA for this round", EndText);
        Assert.Equal(0, PlayerPrefs.GetInt("Data_PlayerDNA"));
        Assert.Equal(7, PlayerPrefs.GetInt("Data_RateShowCount"));
    }

    [Fact]
    public void AScavengerDeathWithTimeLeftCountsDownAndBringsThePlayerBack()
    {
        Play(GameMode.eGameMode.Scavenger);
        // Standing on a worm kills the player while session time remains.
        player.transform.position = GameObject.FindGameObjectWithTag("Trap_Worm").transform.position;
        Run(1);
        Assert.Equal(GameManager.eGameStatus.Recover, Status);
        Assert.False(GI_Menu.Link.EndGame.Object.activeSelf);
        // One second after the death, the countdown reads 4 sec.
        Assert.Equal("You will recover in 4 sec", GI_Menu.Link.ScavengerRecoverMenu.Text.text);

        Run(GameConstants.ScavengerRecoverTime);

        Assert.Equal(GameManager.eGameStatus.Game, Status);
        Assert.False(GI_Menu.Link.ScavengerRecoverMenu.Object.activeSelf);
        Assert.True(player.gameObject.activeSelf);
        // The player comes back at full health.
        Assert.Equal(player.GetMaxHealth(), player.GetHealth());
    }

    [Fact]
    public void SteppingOnAQuestPlatformMovesTheQuestOn()
    {
        Play(GameMode.eGameMode.Classic);
        GameObject platform = GameObject.FindGameObjectWithTag("QuestPlatform");
        player.transform.position = platform.transform.position;

        Engine.Step(FRAME);

        // Play deleted all prefs, so QuestStage starts from 0 and this step moves it to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("QuestStage"));
        Assert.False(platform.activeSelf);
    }
}
