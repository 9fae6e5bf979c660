/*
 * On entering an animator state, tells the same object's TrapFirework, if it has one, that its eat
 * animation has finished.
 */
using UnityEngine;

public class AnimatorWorm : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        TrapFirework firework = animator.gameObject.GetComponent<TrapFirework>();
        if (firework != null)
        {
            firework.OnFinishEatAnimation();
        }
    }
}
