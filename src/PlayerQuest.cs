using UnityEngine;

/// <summary>
/// The quest of the round: each quest platform the player steps on moves it a stage on.
/// </summary>
public class PlayerQuest : MonoBehaviour
{
    public static PlayerQuest Link { get; private set; }

    void Awake()
    {
        Link = this;
    }

    public void OnPlayerEatQuestPlatform(Player player, GameObject platform)
    {
        PlayerPrefs.SetInt("QuestStage", PlayerPrefs.GetInt("QuestStage") + 1);
        platform.SetActive(false);
    }
}
