/*
 * Hands out pooled effect objects from four inspector-filled lists in turn, with one cursor per
 * list. SpawnEffect picks the death, monster damage or grenade list by type. It moves the chosen
 * object to the given x and z at a fixed height of 0.79 and enables it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectsManager : MonoBehaviour {

    public enum eType { Death, MonsterDamage, GrenadeExplosion }
    public List<ParticleSystem> EatFood;
    public List<GameObject> Death;
    public List<GameObject> MonsterDamage;
    public List<GameObject> GrenadeExplosion;

    int _actualEatFoodIndex;
    int _actualDeathIndex;
    int _actualMonsterDamageIndex;
    int _actualGrenadeExplosionIndex;

    public static EffectsManager Link { get; private set; }

    void Awake()
    {
        Link = this;

    }

    public ParticleSystem GetEatFoodEffect()
    {
        // The cursor holds the next index to return and wraps to 0 once it passes the end. With
        // three entries, calls return indices 0, 1, 2, 0, 1 and so on. Each list needs at least
        // one entry.
        if (_actualEatFoodIndex >= EatFood.Count) _actualEatFoodIndex = 0;
        _actualEatFoodIndex++;
        return EatFood[_actualEatFoodIndex - 1];
    }

    public GameObject GetDeathEffect()
    {
        if (_actualDeathIndex >= Death.Count) _actualDeathIndex = 0;
        _actualDeathIndex++;
        return Death[_actualDeathIndex - 1];
    }

    public GameObject GetMonsterDamageEffect()
    {
        if (_actualMonsterDamageIndex >= MonsterDamage.Count) _actualMonsterDamageIndex = 0;
        _actualMonsterDamageIndex++;
        return MonsterDamage[_actualMonsterDamageIndex - 1];
    }

    public GameObject GetGrenadeExplosionEffect()
    {
        if (_actualGrenadeExplosionIndex >= GrenadeExplosion.Count) _actualGrenadeExplosionIndex = 0;
        _actualGrenadeExplosionIndex++;
        return GrenadeExplosion[_actualGrenadeExplosionIndex - 1];
    }

    public void SpawnEffect(eType Type, Vector3 position)
    {
        GameObject current;
        if (Type == eType.MonsterDamage) current = GetMonsterDamageEffect();
        else if (Type == eType.Death) current = GetDeathEffect();
        else current = GetGrenadeExplosionEffect();

        current.transform.localPosition = new Vector3(position.x, 0.79f, position.z);
        // Deactivating first makes the activation a fresh enable, even when the reused effect
        // object is still active.
        current.SetActive(false);
        current.SetActive(true);
    }
}
