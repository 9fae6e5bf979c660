/*
 * Wraps an Animator and maps monster actions onto its parameters: movement bools, velocity floats,
 * shooting and hit triggers with random variant indices, and death triggers. Several actions reset
 * playback speed to 1, because only moving uses a custom speed.
 */
using Weapons;
using UnityEngine;

public class MonsterAnimationController : IMonsterAnimation, IAnimationController
{
    Animator animator;
    public MonsterAnimationController(Animator animator)
    {
        this.animator = animator;
    }
    #region IMonsterAnimation
    public void Move(float speed, bool status)
    {
        // Speed changes only while moving, and stopping restores normal speed.
        if (status) animator.speed = speed;
        else ResetAnimatorSpeed();
        animator.SetBool("isMoved", status);
    }
    public void BodyMove(Vector3 handsDirection)
    {
        animator.SetFloat("WeaponVelocityX", handsDirection.x);
    }
    public void LegsMove(Vector3 legsDirection)
    {
        animator.SetFloat("VelocityX", legsDirection.x);
        animator.SetFloat("VelocityZ", legsDirection.z);
    }
    public void Shooting(WeaponsManager.eType type)
    {
        animator.SetTrigger("isShooting");
        // Every weapon type other than Gun shares WeaponType 1.
        if (type == WeaponsManager.eType.Gun) animator.SetInteger("WeaponType", 0);
        else animator.SetInteger("WeaponType", 1);

        //automaticly set random view animation
        animator.SetInteger("WeaponView",Random.Range(1,5));
    }

    public void JumpInEarth()
    {
        ResetAnimatorSpeed();
    }

    public void JumpOfEarth()
    {
        ResetAnimatorSpeed();
    }

    public void Attack()
    {
        ResetAnimatorSpeed();
    }

    public void DeathFromWorm()
    {
        animator.SetTrigger("DeathFromWorm");
        ResetAnimatorSpeed();
    }

    public void ResetAnimatorSpeed()
    {
        animator.speed = 1;
    }

    public void Death()
    {
        ResetAnimatorSpeed();
        animator.SetTrigger("IsDeath");
    }

    public void ResetAnimation()
    {
        animator.SetBool("isMoved", false);
    }

    public void RandomHit()
    {
        animator.SetTrigger("RandomHit");
        // RandomHitView is 0 or 1, because the upper bound is excluded.
        animator.SetInteger("RandomHitView",Random.Range(0,2));
    }
    #endregion
}
