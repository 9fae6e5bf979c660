using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cemetery: hurts monsters that enter it and holds cemetery food inside its square.
/// </summary>
public class TrapDebuffDamage : WorldObjectSpawner, ITrap
{
    public List<Food> FoodInZone = new List<Food>();

    public Vector3 ColliderRadius
    {
        get { return GetObjectRadius(gameObject); }
    }

    public void Spawn()
    {
        SpawnTrap();
        FoodManager.Link.SpawnCemeteryFood(this);
    }
}
