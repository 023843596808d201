/*
 * Particle drop visual whose maximum particle count equals the dropped quantity; the reference is
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View {
    public class ParticleItemDrop : ItemDrop {
        [SerializeField]
        private ParticleSystem particles;

        public override void Initialize(OwnableReference reference, int quantity) {
            // MainModule is a struct, but it writes through to the particle system, so setting it
            // on this local copy takes effect.
            ParticleSystem.MainModule mainModule = this.particles.main;
            mainModule.maxParticles = quantity;
        }

        public override void Animate() {
            particles.Play();
        }
    }
}
