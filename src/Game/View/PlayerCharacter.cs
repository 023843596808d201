/*
 * The player's character. Damage, healing and meditation map to animator triggers and a bool.
 * Spell effects take two steps: PrepareForSpell instantiates a particle system chosen by the
 * spell, with emission off and a rate scaled by the spell's value. FinishedActionAnimationEvent
 * then enables emission and activates it. EntityView.CastSpell calls PrepareForSpell before
 * starting the attack action, so the particles appear only when the action finishes.
 */
using Arithmagic.Game.Model;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class PlayerCharacter : EntityCharacter
    {
        [SerializeField] private ParticleSystem additionParticles = null;
        [SerializeField] private ParticleSystem subtractionParticles = null;
        [SerializeField] private ParticleSystem multiplicationParticles = null;
        [SerializeField] private ParticleSystem divisionParticles = null;
        [SerializeField] private ParticleSystem healParticles = null;

        private readonly int damagedTrigger = Animator.StringToHash("Damaged");
        private readonly int healedTrigger = Animator.StringToHash("Healed");
        private readonly int meditatingBool = Animator.StringToHash("Meditating");

        /// <summary>
        /// Holds the particle instance prepared for the current spell. It is cleared once the
        /// instance is released.
        /// </summary>
        private ParticleSystem particlesToAnimate = null;

        public override void TakeDamage()
        {
            animator.SetTrigger(damagedTrigger);
        }

        public override void Heal()
        {
            animator.SetTrigger(healedTrigger);
        }

        public override void EnterMeditation()
        {
            animator.SetBool(meditatingBool, true);
        }

        public override void ExitMeditation()
        {
            animator.SetBool(meditatingBool, false);
        }

        public override void FinishedActionAnimationEvent()
        {
            // Without a prepared spell, this event does nothing.
            if (particlesToAnimate)
            {
                // EmissionModule is a struct handle, but setting enabled on this copy still
                // changes the particle system.
                ParticleSystem.EmissionModule module = particlesToAnimate.emission;
                module.enabled = true;
                particlesToAnimate.gameObject.SetActive(true);
                particlesToAnimate = null;
            }
        }

        public void PrepareForSpell(ISpell spell)
        {
            ParticleSystem particlesPrefab = null;
            // A heal spell always uses the heal particles, whatever its operator.
            if (spell.Type == SpellType.Heal)
            {
                particlesPrefab = healParticles;
            }
            else
            {
                switch (spell.Operator)
                {
                    case BRATETEC.Operator.Addition:
                        particlesPrefab = additionParticles;
                        break;
                    case BRATETEC.Operator.Subtraction:
                        particlesPrefab = subtractionParticles;
                        break;
                    case BRATETEC.Operator.Multiplication:
                        particlesPrefab = multiplicationParticles;
                        break;
                    case BRATETEC.Operator.Division:
                        particlesPrefab = divisionParticles;
                        break;
                }
            }

            // An operator outside the four listed cases leaves the prefab null, so no particles
            // are created.
            if (!particlesPrefab)
            {
                return;
            }
            
            particlesToAnimate = Instantiate(particlesPrefab, transform);
            ParticleSystem.EmissionModule module = particlesToAnimate.emission;
            // The rate grows with the spell's magnitude, so a value of -3 gives 30. Emission stays
            // off until the action animation finishes.
            module.rateOverTime = Mathf.Abs(spell.Value) * 10;
            module.enabled = false;
        }
    }
}
