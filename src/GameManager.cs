/*
 * Runs the round lifecycle. Awake publishes the singleton and caches the player tagged Player,
 * Start opens the first round, and Update adds frame time to SessionTime only while the status is
 * Game. StartNewGame resets the clock, player health and spawn, enemies and death balls, and the
 * per-round saved counters, then raises the new-game event. RecoverGame revives the player inside
 * the same round and leaves the clock and counters alone. Other managers read SessionTime and the
 * status through Link, so the status acts as the shared switch for timing.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum eGameStatus
    {
        MainMenu,
        Game,
        EndGame,
        Recover
    }

    private eGameStatus _GameStatus; //Статус игры: играем, паузим, меню
    public float SessionTime = 0;    //Время игровой сессии
    public Player player;

    //singleton ссылка на игровой менеджер
    public static GameManager Link { get; private set; }

    //start
    private void Awake()
    {
        // Set in Awake so that other components can reach this instance through Link from their
        // own Start and Update.
        Link = this;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        if (player == null)
        {
            Debug.LogError("Player not found!");
        }
    }

    //initial objects
    void Start()
    {
        StartNewGame(); //Старт игрового цикла
    }
    
    /*______________________________________
    BLOCK : Game update
    ___________________________________*/
    private void Update()
    {
        //Only in status game
        if (GetGameStatus() == eGameStatus.Game)
        {
            SessionTime += Time.deltaTime;
        }
    }
    
    /*________________________________________
    BLOCK : Новая игра/рестарт
    _________________________________________*/
    public void StartNewGame()
    {
        //Сбрасываем указатель на время
        SessionTime = 0f;

        player.SetMaxHealth(player.Skin.GetActualTotalValue(1));
        player.Spawn();

        EnemyManager.Link.SpawnAllEnemy();

        DeathBallManager.Link.DisableAllDeathBallStatus();

        if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Survive)
        {
            DeathBallManager.Link.SpawnTwoLastDeathBall();
        }
        
        SetGameStatus(eGameStatus.Game);

        // Deleted keys read back as 0 through PlayerPrefs.GetInt, so each round's tallies start
        // from zero.
        PlayerPrefs.DeleteKey("QuestStage");

        PlayerPrefs.DeleteKey("Data_GotDNAperRound");
        PlayerPrefs.DeleteKey("Temp_KillBots");
        PlayerPrefs.DeleteKey("Temp_EatFoods");
        PlayerPrefs.DeleteKey("Temp_EatMonsters");
        // In Scavenger mode the money target is saved for the round from the player's level.
        // GameModeManager reads it back with a level-1 floor.
        if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Scavenger)
            PlayerPrefs.SetInt("Temp_NeedMoneyForWinScav", GameMode.Link.GetNeedMoneyForWinScavengerMode(player.GetPlayerLevel()));

        GameInterfaceDelegates.OnDNAUpdated();

        // Сообщаем о начале новой игры
        DelegatesManager.OnNewGameStarted();

    }

    /*________________________________________
    BLOCK : Recover
    _________________________________________*/
    public void RecoverGame()
    {
        GI_Menu.Link.HideAllMenu();

        SetGameStatus(eGameStatus.Game);

        // Recovery keeps SessionTime and the per-round keys, so the Scavenger clock and the
        // collected DNA carry on. Health is refilled after the new cap is set.
        player.Spawn();
        player.SetMaxHealth(player.Skin.GetActualTotalValue(1));
        player.SetHealth(player.GetMaxHealth());

        EnemyManager.Link.SpawnAllEnemy();

        TrapsManager.Link.SpawnAllTrap<TrapFirework>(TrapsManager.Link.PoolGigantWorms);
        TrapsManager.Link.SpawnAllTrap<TrapGigantCrab>(TrapsManager.Link.PoolGigantCrab);
        TrapsManager.Link.SpawnAllTrap<TrapBuffRock>(TrapsManager.Link.PoolBuffRocks);
    }

    /*________________________________________
    BLOCK : Подготавливаем новую игровую сессию
    _________________________________________*/
    public void SetGameStatus(eGameStatus status)
    {
        _GameStatus = status;
    }

    /*________________________________________
    BLOCK : Получаем статус игры
    _________________________________________*/
    public eGameStatus GetGameStatus()
    {
        return _GameStatus;
    }
}
