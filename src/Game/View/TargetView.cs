using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Arithmagic.Game.View
{
    /// <summary>
    /// The drop target over an entity: a spell dropped on it is cast on that entity.
    /// </summary>
    public class TargetView : EventView, IDropHandler
    {
        [Inject]
        public SpellDroppedOnEnemySignal spellDroppedOnEnemySignal { get; set; }

        private int entityId;
        private UnityAction<bool> highlight;

        public void Initialize(int entityId, bool isPlayer, int xScale, UnityAction<bool> highlight,
            SpriteRenderer[] spriteRenderers, Anima2D.SpriteMeshInstance[] spriteMeshes)
        {
            this.entityId = entityId;
            this.highlight = highlight;
        }

        /// <summary>
        /// Only a drop whose selected object is a spell with an id dispatches, as SpellControls
        /// does for spells dropped on spells.
        /// </summary>
        public void OnDrop(PointerEventData eventData)
        {
            if (!eventData.selectedObject)
            {
                return;
            }
            SpellView spell = eventData.selectedObject.GetComponent<SpellView>();
            if (spell == null || spell.SpellId == null)
            {
                return;
            }
            highlight(false);
            spellDroppedOnEnemySignal.Dispatch(new SpellDroppedOnEnemySignal.Data(entityId, spell.SpellId.Value));
        }
    }
}
