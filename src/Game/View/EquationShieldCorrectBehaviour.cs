/*
 * When the animator leaves this state, destroys the EquationShield on the same object, which also
 * dispatches its destroyed signal.
 */
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EquationShieldCorrectBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.GetComponent<EquationShield>().Destroy();
        }
    }
}
