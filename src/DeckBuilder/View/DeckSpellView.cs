/*
 * Shows one spell card in the deck list. Initialize spawns the icon prefab for the reference as a
 * child and collects every Image under this object. It then builds a quarter-second tween that
 * tints all of those images by lerping from white toward the unhighlighted colour.
 */
using System;
using Arithmagic.View;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Arithmagic.DeckBuilder.View {
  public class DeckSpellView : MonoBehaviour {
    [SerializeField]
    private SpellIconViews spellIconViews;

    [SerializeField]
    private Color unhighlightedColor;

    private Image[] images;
    private SingleTween colorTween;

    public OwnableReference Reference { get; private set; }

    public void Initialize(OwnableReference reference) {
      Reference = reference;
      Object.Instantiate(spellIconViews.Get(reference), transform, false);
      // The images are gathered after the icon is instantiated, so the icon's own images are
      // included in the tint.
      images = GetComponentsInChildren<Image>();
      colorTween = new SingleTween(gameObject, unhighlightAmount => {
        Color color = Color.Lerp(Color.white, unhighlightedColor, unhighlightAmount);

        for (int i = 0; i < images.Length; ++i) {
          images[i].color = color;
        }
      }, 0.25f);
      // Starts the tint at 0, which the lerp maps to plain white. Initialize must run before
      // ToggleHighlight, because that method needs the tween.
      colorTween.SetValue(0, null, 0);
    }

    public void ToggleHighlight(bool highlight) {
      // A value of 0 means white and 1 means the unhighlighted colour, so passing false fades the
      // card toward the dim colour.
      colorTween.SetValue(highlight ? 0 : 1);
    }
  }
}
