/*
 * A clickable enemy target. Clicks are ignored until Initialize sets interactable, because a bool
 * field starts false. After DisableInteraction, clicks stay ignored until Initialize runs again.
 * ToggleSelected drives the animator's highlight flag, whose hash is computed once and shared.
 */
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Arithmagic.Game.View
{
    public class EnemyTargetView : EventView, IPointerClickHandler
    {
        private static readonly int highlightBoolean = Animator.StringToHash("Highlight");
        [SerializeField]
        private Animator animator;

        public readonly ClickedSignal clickedSignal = new ClickedSignal();

        private bool interactable;

        public int EnemyId { get; private set; }

        public void Initialize(int id)
        {
            EnemyId = id;
            interactable = true;
        }

        public void ToggleSelected(bool selected)
        {
            animator.SetBool(highlightBoolean, selected);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!interactable) return;

            clickedSignal.Dispatch();
        }

        public void DisableInteraction()
        {
            interactable = false;
        }
    }
}
