/// <summary>
/// A monster's floating bar: load, per-frame update, health and nickname.
/// </summary>
public interface IStatusBar3D
{
    void StartLoad();
    void FrameUpdate();
    void UpdateHealth(float health, float maxHealth);
    void UpdateNickName(string newName);
}
