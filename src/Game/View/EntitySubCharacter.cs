/*
 * Forwards its two calls unchanged to the EntityCharacter assigned in the inspector, so a
 * component placed on another object can reach the character.
 */
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EntitySubCharacter : MonoBehaviour
    {
        [SerializeField] private EntityCharacter character = null;

        public void TriggerSoundFromAnimation(EntityCharacter.CharacterSoundEffect name)
        {
            character.TriggerSoundFromAnimation(name);
        }

        public void FinishedActionAnimationEvent()
        {
            character.FinishedActionAnimationEvent();
        }
    }
}
