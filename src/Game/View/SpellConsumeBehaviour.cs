using UnityEngine;

namespace Arithmagic.Game.View
{

    /// <summary>
    /// Gives the spell a chance to respond to a state exit in its animator
    /// </summary>
    public class SpellConsumeBehaviour : StateMachineBehaviour
    {

        /// <summary>
        /// Any exit from the state this is attached to destroys the spell. It expects a SpellView
        /// on the animator's parent.
        /// </summary>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
            animator.transform.parent.GetComponent<SpellView>().FinishedConsume();
        }

    }
}
