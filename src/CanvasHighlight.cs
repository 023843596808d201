/*
 * Lifts a UI object above its parent canvas by adding its own sorting-override Canvas one order
 * higher, plus a GraphicRaycaster so the nested canvas still takes pointer input. Revert destroys
 * both components.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic
{
    public class CanvasHighlight : IHighlight
    {
        GameObject toHighlight;
        Canvas parentCanvas;

        Canvas canvas;
        GraphicRaycaster raycaster;

        public CanvasHighlight(GameObject toHighlight, Canvas parentCanvas)
        {
            this.toHighlight = toHighlight;
            this.parentCanvas = parentCanvas;
        }

        public void Apply()
        {
            canvas = toHighlight.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = parentCanvas.sortingOrder + 1;
            raycaster = toHighlight.AddComponent<GraphicRaycaster>();
        }

        /// <summary>
        /// Call only after Apply, which creates both components.
        /// </summary>
        public void Revert()
        {
            Object.Destroy(raycaster);
            Object.Destroy(canvas);
        }
    }
}
