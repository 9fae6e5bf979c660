using UnityEngine;

/// <summary>
/// The monster moved by the on-screen joystick; it starts each life at the centre of the field.
/// </summary>
public class Player : Monster
{
    public Buffs Buffs = new Buffs();
    public Abilities Abilities = new Abilities();
    public PlayerData PlayerData = new PlayerData();
    public Skin Skin = new Skin();

    public override void Spawn()
    {
        base.Spawn();
        transform.position = new Vector3(0, transform.position.y, 0);
        Speed = Skin.GetActualTotalValue(0);
    }

    /// <summary>
    /// One level for every DNAforLevel gathered, starting at 1; kept in Level.
    /// </summary>
    public int GetPlayerLevel()
    {
        Level = PlayerPrefs.GetInt("Data_AccumDNAforLevel") / GameConstants.DNAforLevel + 1;
        return Level;
    }

    protected override Vector3 GetMoveDirection()
    {
        Joystick joystick = GI_Menu.Link.UI.Joystick;
        return new Vector3(joystick.Horizontal, 0, joystick.Vertical);
    }
}
