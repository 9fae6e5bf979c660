/*
 * Command-line driver that validates the mode name and optional length, builds the scene, then
 * steps the engine in fixed frames. It steers the player before each step and prints a status line
 * every game second, a line for each monster death, and a final line when the round ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one round of a mode, as the engine would run the game scene, and prints it once a game second.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per step, so 20 steps make one game second.
    /// </summary>
    private const float FRAME = 0.05f;

    public static int Main(string[] args)
    {
        // The mode must match an enum name exactly; otherwise usage is printed and 2 is returned.
        if (args.Length < 1 || !Enum.GetNames(typeof(GameMode.eGameMode)).Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- <Classic|Survive|Scavenger> [seconds]");
            return 2;
        }
        GameMode.eGameMode mode = Enum.Parse<GameMode.eGameMode>(args[0]);
        // Parsed with the invariant culture, so "90.5" reads the same everywhere; the default is
        // 60 seconds.
        float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 60;

        GameScene.Build(mode);
        DelegatesManager.OnMonsterDeath += (monster, reason) =>
            Console.WriteLine($"{Time.time,6:0.0}s  {monster.gameObject.name} died: {reason.GetDamageReason()}");
        Console.WriteLine($"{mode}: wallet {PlayerPrefs.GetInt("Data_PlayerDNA")} DNA");

        float nextLine = 0;
        while (Time.time < seconds)
        {
            // The joystick is set before the step so the player moves by it in this frame.
            GameScene.SteerPlayer();
            Engine.Step(FRAME);
            GameManager.eGameStatus status = GameManager.Link.GetGameStatus();
            if (Time.time >= nextLine || status == GameManager.eGameStatus.EndGame)
            {
                // Adding 1 keeps the lines on whole seconds: 1, 2, 3 and so on.
                nextLine += 1;
                Player player = GameManager.Link.player;
                // Counts Enemy-tagged objects whose Enemy status is Live.
                int bots = GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.GetComponent<Enemy>().MonsterStatus == Monster.eMonsterStatus.Live);
                string recover = status == GameManager.eGameStatus.Recover ? "  " + GI_Menu.Link.ScavengerRecoverMenu.Text.text : "";
                Console.WriteLine($"{Time.time,6:0.0}s  {mode} {status}  health {player.GetHealth():0}/{player.GetMaxHealth():0}  level {player.Level}" +
                    $"  round DNA {PlayerPrefs.GetInt("Data_GotDNAperRound")}  bots alive {bots}{recover}");
            }
            if (status == GameManager.eGameStatus.EndGame)
            {
                Console.WriteLine($"End: {GI_Menu.Link.UI.EndGamePanel.txtDeathText.text}  wallet {PlayerPrefs.GetInt("Data_PlayerDNA")} DNA");
                break;
            }
        }
        return 0;
    }
}
