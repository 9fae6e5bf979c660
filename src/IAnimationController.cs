/// <summary>
/// Resets an animation; Monster.Spawn casts its animation controller to this.
/// </summary>
public interface IAnimationController
{
    void ResetAnimation();
}
