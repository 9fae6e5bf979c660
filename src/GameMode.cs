/*
 * Persistent singleton holding the chosen game mode and the formula for the Scavenger DNA target.
 * The formula's start value and multiplier can come from remote settings.
 */
using UnityEngine;

public class GameMode : MonoBehaviour {

    public enum eGameMode { Classic, Survive, Scavenger };

    private eGameMode Mode;

    public static GameMode Link { get; private set; }

    private int ScavengerNeedDNA_StartValue = 200;
    private float ScavengerNeedDNA_Multiplier = 5;

    void Awake()
    {
        // Any later instance destroys its own object at once, so the first instance keeps Link and
        // survives scene loads.
        if (Link)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Link = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    void Start()
    {
        HandleRemoteUpdate();

        RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(HandleRemoteUpdate);
    }

    private void HandleRemoteUpdate()
    {
        ScavengerNeedDNA_StartValue = RemoteSettings.GetInt("Scavenger_NeedDNAStartValue", ScavengerNeedDNA_StartValue);
        ScavengerNeedDNA_Multiplier = RemoteSettings.GetFloat("Scavenger_NeedDNAMultiplier", ScavengerNeedDNA_Multiplier);
    }

    public void SetGameMode(eGameMode mode)
    {
        Mode = mode;

        //redy for start new game
        PlayerPrefs.DeleteKey("Temp_NeedMoneyForWinScav");
    }

    /// <summary>
    /// new formule for counting how much DNA need to win in scavenger mode
    /// new_value = multiplier * player_level + strat_value;
    /// </summary>
    public int GetNeedMoneyForWinScavengerMode(int playerLevel)
    {
        // With the defaults, level 4 gives 5 × 4 + 200 = 220. The cast drops any fraction a remote
        // multiplier leaves.
        return (int)((ScavengerNeedDNA_Multiplier * playerLevel) + ScavengerNeedDNA_StartValue);
    }

    public eGameMode GetGameMode()
    {
        return Mode;
    }
}
