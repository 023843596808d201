/*
 * Animator state behaviour that, when its state exits, tells the nearest EntityCharacter on this
 * object or a parent that death has finished.
 */
using UnityEngine;

namespace Arithmagic.Game.View {
    public class EntityCharacterDeathBehaviour : StateMachineBehaviour {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
            animator.GetComponentInParent<EntityCharacter>().FinishedDeath();
        }
    }
}
