/*
 * When the animator leaves this state, the EquationShield on the same object shows its pending
 * next visualizer.
 */
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EquationShieldIncorrectBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.GetComponent<EquationShield>().ShowNextState();
        }
    }
}
