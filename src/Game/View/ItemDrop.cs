/*
 * Abstract base for drop visuals: a drop is first set up with an item reference and quantity, then
 * animated.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View {
    public abstract class ItemDrop : MonoBehaviour {
        public abstract void Initialize(OwnableReference reference, int quantity);
        public abstract void Animate();
    }
}
