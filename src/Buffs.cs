using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buffs by id, each active for a set time.
/// </summary>
public class Buffs
{
    private readonly Dictionary<int, float> _activeUntil = new Dictionary<int, float>();

    public bool IsBuffActive(int id)
    {
        return _activeUntil.TryGetValue(id, out float until) && Time.time < until;
    }

    public void ActivateBuff(int id, float seconds = GameConstants.BuffTime)
    {
        _activeUntil[id] = Time.time + seconds;
    }
}
