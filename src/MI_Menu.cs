using UnityEngine;

/// <summary>
/// The main menu, with the player model that shows the player's level.
/// </summary>
public class MI_Menu : MonoBehaviour
{
    public Player player;

    public static MI_Menu Link { get; private set; }

    void Awake()
    {
        Link = this;
    }
}
