using UnityEngine;

/// <summary>
/// The player's DNA wallet, kept between games.
/// </summary>
public class PlayerData
{
    public void AddPlayerDNA(int value)
    {
        PlayerPrefs.SetInt("Data_PlayerDNA", PlayerPrefs.GetInt("Data_PlayerDNA") + value);
    }
}
