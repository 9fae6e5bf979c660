/*
 * Behaviour shared by Player and Enemy. Spawn revives the monster at full health on the field, and
 * Update moves it while alive in the direction a subclass returns. AddHealth is the path by which
 * damage, healing and SetHealth change health and may call Die, and trap contacts route into it.
 * Die leaves remains, raises OnMonsterDeath and hides the object.
 */
using Helpers;
using UnityEngine;

/// <summary>
/// A living creature of the arena: health shown on its status bar, movement, contact with traps and
/// death with remains left behind.
/// </summary>
public class Monster : MonoBehaviour
{
    public enum eMonsterStatus { Live, Death }

    /// <summary>
    /// Only Live monsters move, react to traps or can die.
    /// </summary>
    public eMonsterStatus MonsterStatus;
    public int Level = 1;
    public float Speed = GameConstants.EnemySpeed;
    public StatusBar3D StatusBar;

    protected IMonsterAnimation monsterAnimation;
    private float _health;
    /// <summary>
    /// Health starts at 0 until Spawn sets it to the maximum.
    /// </summary>
    private float _maxHealth = GameConstants.EnemyMaxHealth;

    protected virtual void Awake()
    {
        // Needs the Animator and the StatusBar to be in place before this runs.
        monsterAnimation = new MonsterAnimationController(GetComponent<Animator>());
        StatusBar.StartLoad();
    }

    /// <summary>
    /// Alive at full health on a random point of the field.
    /// </summary>
    public virtual void Spawn()
    {
        MonsterStatus = eMonsterStatus.Live;
        // Goes through AddHealth; for example, after a death at 0, SetHealth(100) adds 100.
        SetHealth(_maxHealth);
        transform.position = Helper.GetRandomPointOnGameField(transform.position.y);
        ((IAnimationController)monsterAnimation).ResetAnimation();
        gameObject.SetActive(true);
    }

    void Update()
    {
        StatusBar.FrameUpdate();
        if (MonsterStatus != eMonsterStatus.Live)
        {
            return;
        }

        Vector3 direction = GetMoveDirection();
        // Direction length is capped at 1. With Speed 4 and a 0.05 frame, a length of 0.5 gives a
        // step of 0.1, while a length of 3 gives 0.2.
        float step = Mathf.Min(direction.magnitude, 1f) * Speed * Time.deltaTime;
        Vector3 next = transform.position + direction.normalized * step;
        // The field's edge stops the monster.
        if (new Vector3(next.x, 0, next.z).magnitude <= GameConstants.FieldRadius)
        {
            transform.position = next;
        }
        monsterAnimation.Move(Speed, step > 0);
    }

    /// <summary>
    /// Where the monster heads this frame; a length under 1 slows it down, zero stands still.
    /// </summary>
    protected virtual Vector3 GetMoveDirection()
    {
        return Vector3.zero;
    }

    #region Health
    /// <summary>
    /// Current health is not clamped here; the next AddHealth clamps it.
    /// </summary>
    public void SetMaxHealth(float maxHealth)
    {
        _maxHealth = maxHealth;
        StatusBar.UpdateHealth(_health, _maxHealth);
    }

    public float GetMaxHealth()
    {
        return _maxHealth;
    }

    public float GetHealth()
    {
        return _health;
    }

    public void SetHealth(float health)
    {
        AddHealth(health - _health);
    }

    /// <summary>
    /// Health stays within 0..max; reaching 0 kills the monster for the given reason.
    /// </summary>
    public void AddHealth(float value, IDamageReason reason = null)
    {
        // For example, 20 health hit by the 30 cemetery damage ends at 0 and dies, while 90 of 100
        // healed by 25 ends at 100.
        _health = Mathf.Clamp(_health + value, 0, _maxHealth);
        StatusBar.UpdateHealth(_health, _maxHealth);
        // The Live check keeps a dead monster from dying, and raising the event, a second time.
        if (_health <= 0 && MonsterStatus == eMonsterStatus.Live)
        {
            Die(reason ?? new TextDamageReason("You died"));
        }
    }
    #endregion

    private void Die(IDamageReason reason)
    {
        // Status changes first, so any AddHealth reached from the steps below cannot call Die
        // again.
        MonsterStatus = eMonsterStatus.Death;
        monsterAnimation.Death();
        EffectsManager.Link.SpawnEffect(EffectsManager.eType.Death, transform.position);
        FoodManager.Link.SpawnMonsterRemains(transform.position, Level, true);
        DelegatesManager.OnMonsterDeath(this, reason);
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (MonsterStatus != eMonsterStatus.Live)
        {
            return;
        }

        GameObject obj = col.gameObject;
        // The checks run in this order, and only the first match applies. The worm's damage equals
        // the full maximum, so it always kills.
        if (TrapsManager.Link.IsDeathTrap(obj))
        {
            monsterAnimation.DeathFromWorm();
            obj.GetComponent<Animator>().SetTrigger("Eat");
            AddHealth(-_maxHealth, new TextDamageReason("You were eaten by a giant worm", "Worm"));
        }
        else if (TrapsManager.Link.IsBuffRock(obj) && this is Player player)
        {
            // Only the player gets the buff, and the rock then places itself elsewhere.
            player.Buffs.ActivateBuff(1);
            obj.GetComponent<TrapBuffRock>().Spawn();
        }
        else if (TrapsManager.Link.IsMonsterHeal(obj))
        {
            // Healing leaves the heal trap where it is.
            AddHealth(GameConstants.MonsterHealValue);
        }
        else if (TrapsManager.Link.IsDebuffDamage(obj))
        {
            EffectsManager.Link.SpawnEffect(EffectsManager.eType.MonsterDamage, transform.position);
            monsterAnimation.RandomHit();
            AddHealth(-GameConstants.DebuffDamageValue, new TextDamageReason("You were poisoned at the cemetery", "Cemetery"));
        }
    }
}
