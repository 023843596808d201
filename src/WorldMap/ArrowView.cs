/*
 * Pages horizontally through screen-wide panels using left and right arrows. Start lays the panels
 * out one page width apart. Each click then moves the shared parent one width the opposite way and
 * hides the arrow at either end.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    public class ArrowView : MonoBehaviour
    {
        [SerializeField] private GameObject leftArrow;
        [SerializeField] private GameObject rightArrow;
        [SerializeField] private Transform scrollableParent;
        [SerializeField] private GameObject[] scrollables;

        private int currentIndex;

        public void OnLeftArrowClick()
        {
            AdjustPosition(-1);

        }
        public void OnRightArrowClick()
        {
            AdjustPosition(1);
        }

        private void AdjustPosition(int numIndices)
        {
            // Clamped to the valid page range, so a click at either end changes nothing. For
            // example, with 3 pages at index 2, +1 clamps to 2 and the parent does not move.
            int newIndex = Mathf.Clamp(currentIndex + numIndices, 0, scrollables.Length - 1);
            if (newIndex != currentIndex)
            {
                currentIndex = newIndex;
                // The right screen edge's world x is doubled and used as one page width; with the
                // camera centred on x 0 that equals the visible width.
                var width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
                scrollableParent.position -= new Vector3(width * numIndices, 0, 0);
                UpdateArrows();
            }
        }

        private void Start()
        {
            var width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x * 2;
            for(int i = 0; i < scrollables.Length; i++)
            {
                scrollables[i].transform.position = new Vector3(width * i, 0, 0);
            }
            currentIndex = 0;
            UpdateArrows();
        }

        private void UpdateArrows()
        {
            leftArrow.SetActive(currentIndex > 0);
            rightArrow.SetActive(currentIndex < scrollables.Length - 1);
        }
    }
}
