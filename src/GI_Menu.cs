/*
 * Binds the game interface to events: each monster death, DNA change and timer tick updates texts,
 * and a player death also shows the end panel. Link is set in Awake, and the same three handlers
 * are removed again in OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game interface: the end of round and recover panels, the round DNA and seconds left, and the
/// joystick. It must wake before GameModeManager, so it hears of the player's death first.
/// </summary>
public class GI_Menu : MonoBehaviour
{
    /// <summary>
    /// A toggled GameObject paired with the Text it shows.
    /// </summary>
    [Serializable]
    public class Panel
    {
        public GameObject Object;
        public Text Text;

        public void Show()
        {
            Object.SetActive(true);
        }

        public void Hide()
        {
            Object.SetActive(false);
        }

        public void SetText(string text)
        {
            Text.text = text;
        }
    }

    [Serializable]
    public class cEndGamePanel
    {
        public Text txtDeathText;
        public GameObject objRecoverButton;
        public GameObject objDoubleDNAButton;
        public GameObject objSaveDNAButton;
    }

    [Serializable]
    public class cUI
    {
        public cEndGamePanel EndGamePanel;
        public Joystick Joystick;
        public Text txtRoundDNA;
        public Text txtTimer;
        public Text txtEndRoundGotDNA;

        public void showEndRoundGotDNA(int dna)
        {
            // For example, 25 becomes "+25 DNA".
            txtEndRoundGotDNA.text = "+" + dna + " DNA";
        }
    }

    public Panel EndGame;
    public Panel ScavengerRecoverMenu;
    public cUI UI;

    public static GI_Menu Link { get; private set; }

    void Awake()
    {
        Link = this;

        DelegatesManager.OnMonsterDeath += OnMonsterDeath;
        GameInterfaceDelegates.OnDNAUpdated += OnDNAUpdated;
        GameInterfaceDelegates.OnGameModeTimerUpdate += OnGameModeTimerUpdate;
    }

    private void OnDestroy()
    {
        DelegatesManager.OnMonsterDeath -= OnMonsterDeath;
        GameInterfaceDelegates.OnDNAUpdated -= OnDNAUpdated;
        GameInterfaceDelegates.OnGameModeTimerUpdate -= OnGameModeTimerUpdate;
    }

    public void HideAllMenu()
    {
        EndGame.Hide();
        ScavengerRecoverMenu.Hide();
    }

    private void OnMonsterDeath(Monster monster, IDamageReason reason)
    {
        // Bot deaths change nothing here.
        if (!(monster is Player))
        {
            return;
        }

        UI.EndGamePanel.txtDeathText.text = reason.GetDamageReason();
        EndGame.Show();
    }

    private void OnDNAUpdated()
    {
        // Reads the round total from PlayerPrefs, since the event carries no value.
        UI.txtRoundDNA.text = PlayerPrefs.GetInt("Data_GotDNAperRound") + " DNA";
    }

    private void OnGameModeTimerUpdate(int seconds)
    {
        // For example, 42 shows as "42 sec".
        UI.txtTimer.text = seconds + " sec";
    }
}
