/*
 * Swaps the mouse cursor to a finger texture while the pointer is over this UI object. On exit it
 * restores the system cursor, unless a callback supplied by the caller says not to.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Arithmagic.Game.View.Marketing
{
    public class HoverCursor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        Func<bool> shouldResetCursor;

        Texture2D cursorTexture;

        /// <summary>
        /// Must be called before the pointer first enters, because OnPointerEnter reads the texture
        /// loaded here.
        /// </summary>
        public void Initialize(Func<bool> shouldResetCursor)
        {
            this.shouldResetCursor = shouldResetCursor;
            this.cursorTexture = Resources.Load<Texture2D>("Images/FingerCursor");
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (ShouldResetCursor()) {
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            }
        }

        public void OnPointerEnter(PointerEventData eventData) {
            // The hotspot sits 35.5% across the texture at its top edge; a texture 100 px wide
            // gives (35.5, 0).
            float x = cursorTexture.width * 0.355f;
            float y = 0f;
            Cursor.SetCursor(cursorTexture, new Vector2(x, y), CursorMode.ForceSoftware);
        }

        private bool ShouldResetCursor()
        {
            // With no callback given, the cursor is always reset on exit.
            if (this.shouldResetCursor != null) {
                return this.shouldResetCursor();
            }
            return true;
        }
    }
}
