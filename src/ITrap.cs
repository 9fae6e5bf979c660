/// <summary>
/// A trap that can place itself again on the field.
/// </summary>
public interface ITrap
{
    void Spawn();
}
