/*
 * These tests check monsters in a built scene. They cover the player and bot spawn at round start,
 * a lone bot steering to food and eating it, death and the remains it leaves, the health bar,
 * joystick walking and being eaten by a worm. LoneBot gives a bot alone on a cleared field, and
 * the later steps are driven by Engine.Step or Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MonsterTests : SceneTest
{
    private static Enemy LoneBot()
    {
        // The bot is looked up before ClearField, because Unity's FindGameObjectsWithTag returns
        // only active objects and the bot would be hidden after clearing.
        Enemy bot = GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<Enemy>();
        ClearField();
        bot.gameObject.SetActive(true);
        return bot;
    }

    [Fact]
    public void RoundStartSpawnsThePlayerAtSkinHealthAndTheModesBots()
    {
        Play(GameMode.eGameMode.Survive);

        // At round start, both the player's health and its maximum equal the skin's total value
        // for level 1.
        Assert.Equal(player.Skin.GetActualTotalValue(1), player.GetHealth());
        Assert.Equal(player.Skin.GetActualTotalValue(1), player.GetMaxHealth());
        // A bot spawned onto a worm has died already; it counts as spawned.
        Enemy[] bots = EnemyManager.Link.PoolEnemy.Select(e => e.GetComponent<Enemy>())
            .Where(e => e.gameObject.activeSelf || e.MonsterStatus == Monster.eMonsterStatus.Death).ToArray();
        Assert.Equal(GameConstants.GameMode_CountBot(GameMode.eGameMode.Survive), bots.Length);
        // Each bot's nickname is drawn from EnemyNames.
        Assert.All(bots, bot => Assert.Contains(bot.StatusBar.NickName.text, EnemyManager.Link.EnemyNames));
        Assert.All(bots, bot => Assert.Equal(player.Level, bot.Level));
    }

    [Fact]
    public void ALoneBotGoesForTheFoodItIsToldOfAndEatsIt()
    {
        Play(GameMode.eGameMode.Classic);
        Enemy bot = LoneBot();
        Food goal = FoodManager.Link.GetStandartFood()[0].GetComponent<Food>();
        goal.gameObject.SetActive(true);
        goal.transform.position = new Vector3(-20, 0, 0);
        bot.transform.position = new Vector3(-28, 0, 0);
        bot.SetHealth(50);

        // The loop runs at most 80 frames, about 4 s, and stops as soon as the food leaves x =
        // -20, which means it has been eaten.
        for (int i = 0; i < 80 && goal.transform.position.x == -20; i++)
        {
            Engine.Step(FRAME);
        }

        // Health goes from 50 to 51 after the bite.
        Assert.Equal(51, bot.GetHealth());
    }

    [Fact]
    public void AMonsterAtZeroHealthDiesLeavingRemainsOnTheirArc()
    {
        Play(GameMode.eGameMode.Classic);
        Enemy bot = LoneBot();
        bot.transform.position = new Vector3(-25, 0, 0);
        Vector3 place = bot.transform.position;
        (Monster, IDamageReason) died = (null, null);
        DelegatesManager.OnMonsterDeath += (m, r) => died = (m, r);
        IDamageReason reason = new TextDamageReason("hit");

        // 1000 damage is far beyond any health here, so the bot dies at once.
        bot.AddHealth(-1000, reason);
        // The 0.3 s lets the death finish while the remains are still in the air.
        Run(0.3f);

        Assert.Equal(Monster.eMonsterStatus.Death, bot.MonsterStatus);
        Assert.False(bot.gameObject.activeSelf);
        Assert.Equal((bot, reason), died);
        Food remains = FoodManager.Link.GetMonsterRemainsFood().Single(r => r.activeSelf).GetComponent<Food>();
        // The remains are worth 10 plus the bot's level in DNA.
        Assert.Equal(10 + bot.Level, remains.AddsDNA);
        // Being above 0.5 in height shows the remains are still in flight on their arc.
        Assert.True(remains.transform.position.y > 0.5f);
        // The remains stay between 0.1 and 4 units from where the bot died.
        Assert.InRange(Vector3.Distance(remains.transform.position, place), 0.1f, 4f);
    }

    [Fact]
    public void TheStatusBarFollowsHealthWithinItsBounds()
    {
        Play(GameMode.eGameMode.Classic);

        player.AddHealth(-25);
        // The bar's fill scale follows health as a share of the maximum.
        Assert.Equal(0.75f, player.StatusBar.HealthBarFill.transform.localScale.x);
        // Healing past the maximum is capped, so the fill stays at 1.
        player.AddHealth(500);
        Assert.Equal(player.GetMaxHealth(), player.GetHealth());
        Assert.Equal(1f, player.StatusBar.HealthBarFill.transform.localScale.x);
    }

    [Fact]
    public void ThePlayerWalksWhereTheJoystickIsHeldAndStopsWhenReleased()
    {
        Play(GameMode.eGameMode.Classic);
        Joystick joystick = GI_Menu.Link.UI.Joystick;

        joystick.Horizontal = 1;
        Run(1);
        // One second with the stick held fully right moves the player between 5 and 6.5 units
        // along x.
        Assert.InRange(player.transform.position.x, 5f, 6.5f);
        // Releasing the pointer clears the stick, so the player must stand still for the next 0.5
        // s.
        joystick.OnPointerUp(null);
        float stopped = player.transform.position.x;
        Run(0.5f);
        Assert.Equal(stopped, player.transform.position.x);
    }

    [Fact]
    public void AWormEatsThePlayerThenMovesOnAndTheRoundEndsWithTheReason()
    {
        Play(GameMode.eGameMode.Classic);
        GameObject worm = GameObject.FindGameObjectWithTag("Trap_Worm");
        Vector3 wormPlace = worm.transform.position;
        player.transform.position = wormPlace;

        // One frame on the worm is enough for the player to be eaten and the round to end.
        Engine.Step(FRAME);

        Assert.Equal(Monster.eMonsterStatus.Death, player.MonsterStatus);
        Assert.False(player.gameObject.activeSelf);
        // The worm moves away from the place where it ate the player.
        Assert.NotEqual(wormPlace.ToString(), worm.transform.position.ToString());
        Assert.Equal(GameManager.eGameStatus.EndGame, GameManager.Link.GetGameStatus());
        Assert.True(GI_Menu.Link.EndGame.Object.activeSelf);
        Assert.Equal("You were eaten by a giant worm", GI_Menu.Link.UI.EndGamePanel.txtDeathText.text);
    }
}
