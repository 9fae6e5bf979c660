/*
 * Applies the per-mode round rules each frame. While the status is Game, Survive ends in a win and
 * Scavenger ends in a raised player death once SessionTime reaches the mode's duration; until then
 * the remaining rounded seconds go to the UI timer. OnPlayerDeath, subscribed to the monster-death
 * event, ends the round. In Scavenger with time left it switches to Recover and starts a
 * countdown, and Update then keeps the clock running and calls GameManager.RecoverGame when the
 * countdown runs out. Round state lives in GameManager and in PlayerPrefs keys shared with it.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    private Player _player;
    /// <summary>
    /// int.MaxValue serves as the idle value. OnPlayerDeath loads the real countdown, and the
    /// recover branch puts this value back after reviving the player.
    /// </summary>
    private float _autoRecoverTimer = int.MaxValue;

    // singleton ссылка
    public static GameModeManager Link { get; private set; }

    //Инициализация
    void Awake()
    {
        Link = this;

        // Every monster death reaches this handler, and the handler filters for the player itself.
        DelegatesManager.OnMonsterDeath += OnPlayerDeath;
    }

    private void OnDestroy()
    {
        DelegatesManager.OnMonsterDeath -= OnPlayerDeath;
    }

    // Use this for initialization
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        if (_player == null)
        {
            Debug.LogError("Player not found!");
        }
    }

    // Update is called once per frame
    void Update()
    {
        GameMode.eGameMode mode = GameMode.Link.GetGameMode();
        float currentTime = GameManager.Link.SessionTime;

        if (GameManager.Link.GetGameStatus() == GameManager.eGameStatus.Game)
        {
            if (mode == GameMode.eGameMode.Survive)
            {
                if (currentTime >= GameConstants.DurationSurviveMode)
                {
                    // Fires on every frame while status stays Game, so the win handler moves the
                    // status on to stop repeats.
                    OnPlayerWin("You win! You get " + PlayerPrefs.GetInt("Data_GotDNAperRound") + "+300 DNA");
                }
                else
                {
                    GameInterfaceDelegates.OnGameModeTimerUpdate(Mathf.RoundToInt(GameConstants.DurationSurviveMode - currentTime));
                }
            }
            else if (mode == GameMode.eGameMode.Scavenger)
            {
                if (currentTime >= GameConstants.DurationScavengerMode)
                {
                    // A timeout is raised as a player death, so it runs through the same death
                    // handlers as a kill, which end the round.
                    DelegatesManager.OnMonsterDeath(_player, new TextDamageReason("You lost! You get 0 DNA for this round", "Unknown"));
                }
                else
                {
                    GameInterfaceDelegates.OnGameModeTimerUpdate(Mathf.RoundToInt(GameConstants.DurationScavengerMode - currentTime));
                }
            }
        }

        // Recover is not Game, so GameManager stops the clock. This branch advances SessionTime
        // itself so the Scavenger time limit still runs out during the countdown.
        if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Scavenger &&
            GameManager.Link.GetGameStatus() == GameManager.eGameStatus.Recover &&
            GameConstants.DurationScavengerMode - currentTime >= 0f)
        {
            GameManager.Link.SessionTime += Time.deltaTime;
            if (_autoRecoverTimer > 0f)
            {
                _autoRecoverTimer -= Time.deltaTime;
                // The cast truncates, so 2.7 seconds left shows as "2 sec".
                GI_Menu.Link.ScavengerRecoverMenu.SetText("You will recover in " + (int)_autoRecoverTimer + " sec");
            }
            else
            {
                GI_Menu.Link.ScavengerRecoverMenu.Hide();
                GameManager.Link.RecoverGame();
                _autoRecoverTimer = int.MaxValue;
            }
        }
    }

    public void OnPlayerWin(string winReason)
    {
        GameManager.Link.SetGameStatus(GameManager.eGameStatus.EndGame);
        GI_Menu.Link.UI.EndGamePanel.txtDeathText.text = winReason;

        // DNA is paid only when the round collected some. Scavenger doubles it and other modes add
        // 300, so 50 collected gives 100 or 350.
        if (PlayerPrefs.GetInt("Data_GotDNAperRound") > 0)
        {
            if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Scavenger)
            {
                _player.PlayerData.AddPlayerDNA(PlayerPrefs.GetInt("Data_GotDNAperRound") * 2);
                GI_Menu.Link.UI.showEndRoundGotDNA(PlayerPrefs.GetInt("Data_GotDNAperRound") * 2);
            }
            else
            {
                _player.PlayerData.AddPlayerDNA(PlayerPrefs.GetInt("Data_GotDNAperRound") + 300);
                GI_Menu.Link.UI.showEndRoundGotDNA(PlayerPrefs.GetInt("Data_GotDNAperRound") + 300);
            }
        }

        GI_Menu.Link.EndGame.Show();

        // Starting from 0, the counter rises by one per ended round and then stays at 7. A stored
        // 999 is never changed.
        if (PlayerPrefs.GetInt("Data_RateShowCount") != 7 && PlayerPrefs.GetInt("Data_RateShowCount") != 999)
        {
            PlayerPrefs.SetInt("Data_RateShowCount", PlayerPrefs.GetInt("Data_RateShowCount") + 1);
        }

        GI_Menu.Link.UI.Joystick.OnPointerUp(null);

        GI_Menu.Link.UI.EndGamePanel.objRecoverButton.SetActive(false);
        GI_Menu.Link.UI.EndGamePanel.objDoubleDNAButton.SetActive(false);
        GI_Menu.Link.UI.EndGamePanel.objSaveDNAButton.SetActive(false);

        _player.gameObject.SetActive(false);

        DelegatesManager.OnPlayerWinInGameMode(GameMode.Link.GetGameMode());
    }

    public int ActualNeedMoneyForWinScavengerMode()
    {
        int result = PlayerPrefs.GetInt("Temp_NeedMoneyForWinScav");
        // A missing key reads as 0, so the level-1 requirement acts as the floor. For example, a
        // stored 0 returns the level-1 value.
        if (result < GameMode.Link.GetNeedMoneyForWinScavengerMode(1)) result = GameMode.Link.GetNeedMoneyForWinScavengerMode(1);
        return result;
    }

    public void OnPlayerDeath(Monster monster, IDamageReason killer)
    {
        // Не игрок сдох
        if (monster != _player)
        {
            return;
        }

        // Every player death sets EndGame, which stops the Game timers. Only a Scavenger death
        // with time left goes on to Recover.
        GameManager.Link.SetGameStatus(GameManager.eGameStatus.EndGame);

        if (PlayerPrefs.GetInt("Data_RateShowCount") != 7 && PlayerPrefs.GetInt("Data_RateShowCount") != 999)
        {
            PlayerPrefs.SetInt("Data_RateShowCount", PlayerPrefs.GetInt("Data_RateShowCount") + 1);
        }

        // Non-Scavenger deaths stop here. So do Scavenger timeouts, because the timeout raised in
        // Update comes with SessionTime already at the duration.
        if (GameMode.Link.GetGameMode() != GameMode.eGameMode.Scavenger || GameManager.Link.SessionTime >= GameConstants.DurationScavengerMode)
        {
            return;
        }

        GI_Menu.Link.EndGame.Hide();

        GI_Menu.Link.ScavengerRecoverMenu.Show();
        GameManager.Link.SetGameStatus(GameManager.eGameStatus.Recover);
        _autoRecoverTimer = GameConstants.ScavengerRecoverTime;
    }
}
