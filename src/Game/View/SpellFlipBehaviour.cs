/*
 * When the animator leaves this state, tells the SpellView on the animator's parent object that
 * the flip has finished.
 */
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class SpellFlipBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.transform.parent.GetComponent<SpellView>().FinishedFlip();
        }
    }
}
