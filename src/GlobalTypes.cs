/// <summary>
/// Carries who dealt damage and a message about it. TextDamageReason only stores both strings, and
/// the name defaults to "Unknown".
/// </summary>
public interface IDamageReason
{
    string GetDamagerName();
    string GetDamageReason();
}

public class TextDamageReason : IDamageReason
{
    private string _reason;
    private string _name;

    public TextDamageReason(string reason, string name = "Unknown")
    {
        _reason = reason;
        _name = name;
    }

    public string GetDamagerName()
    {
        return _name;
    }

    public string GetDamageReason()
    {
        return _reason;
    }
}
