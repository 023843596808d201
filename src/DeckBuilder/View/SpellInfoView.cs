/*
 * Shows a modal of information for one spell. It contains a copy of the clicked object placed in a
 * highlight layer, the formatted text, and a chart of the value distribution. The modal is placed
 * above the copy, or flipped below it. ShowInfoForSpell does nothing while the modal is already
 * open, and Hide destroys the copy and closes the container. The copy has to exist before
 * SetInfoModalPosition runs, because that method reads the copy's transform.
 */
using Arithmagic.Data.Models;
using Arithmagic.Utility;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.DeckBuilder.View {
  public class SpellInfoView : EventView {
    [SerializeField]
    private ButtonWrapper[] closeButtons;
    
    [SerializeField]
    private GameObject container;
    
    [SerializeField]
    private SpellInfoText infoText;
    
    [SerializeField]
    private ChartView distributionChart;

    [SerializeField]
    private Transform highlightedObjectParent;

    [SerializeField]
    private OperatorColours graphColours;

    [SerializeField]
    private RectTransform infoModal;

    private GameObject highlightedClone;

    public void ShowInfoForSpell(Data.Models.Spell spell, GameObject toHighlight) {
      // While the modal is visible, further requests are ignored, which stops a second copy from
      // being stacked on the first.
      if (container.activeSelf) {
        return;
      }
      
      // The close buttons are bound to Hide again on every show.
      closeButtons.ForEach(b => b.SetAction(Hide));
      // Passing true for worldPositionStays keeps the copy where the original appears on screen,
      // even under the new parent.
      highlightedClone = Instantiate(toHighlight, highlightedObjectParent, true);
      infoText.Initialize(spell);
      InitializeChart(spell);
      SetInfoModalPosition();
      container.SetActive(true);
    }

    public void Hide() {
      if (highlightedClone) {
        Destroy(highlightedClone);
      }
      
      container.SetActive(false);
    }

    /// <summary>
    /// The chart's x range uses the truncated bounds, and each end label is the operator's symbol
    /// followed by that bound. Gaussian weighting passes the standard deviation and mean to the
    /// chart; any other weighting draws a uniform chart.
    /// </summary>
    private void InitializeChart(Data.Models.Spell spell) {
      RandomValue values = spell.Values;
      Color c = graphColours.Get(spell.OperatorEnum);
      distributionChart.color = c;
      distributionChart.xMin = (int)values.Minimum;
      distributionChart.xMax = (int)values.Maximum;
      distributionChart.customXMinLabel = spell.OperatorEnum.FancyRepresentation().Color(c) + (int)values.Minimum;
      distributionChart.customXMaxLabel = spell.OperatorEnum.FancyRepresentation().Color(c) + (int)values.Maximum;

      switch (values.Weighting) {
        case Weighting.GaussianDynamicRandom:
          distributionChart.probabilityDistribution = ProbabilityDistribution.Gaussian;
          distributionChart.std = values.StandardDeviation;
          distributionChart.mean = values.Mean;
          break;
        default:
          distributionChart.probabilityDistribution = ProbabilityDistribution.Uniform;
          break;
      }

      distributionChart.Redraw();
    }

    private void SetInfoModalPosition() {
      var t = highlightedClone.transform as RectTransform;

      if (t == null) {
        return;
      }

      // y is the copy's local y plus half its height. For example, with y 100 and a modal height
      // of 80, 100 - 160 < 0, so the modal sits upright at y. With y 300 it is flipped and placed
      // half the copy's height below the copy's position.
      float y = t.localPosition.y + t.rect.height / 2;

      if (y - (infoModal.rect.height * 2) < 0) {
        SetInfoModalYScale(1);
        infoModal.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
      } else {
        SetInfoModalYScale(-1);
        infoModal.localPosition = t.localPosition - new Vector3(0, t.rect.height / 2, 0);
      }
    }

    /// <summary>
    /// Flips the modal vertically, then applies the same flip to each child whose name lacks
    /// "Background". Those children end up upright, while backgrounds keep only the parent's flip.
    /// </summary>
    private void SetInfoModalYScale(float y) {
      infoModal.localScale = new Vector3(1, y, 1);

      foreach (Transform t in infoModal) {
        if (t.name.Contains("Background")) {
          continue;
        }
        
        t.localScale = new Vector3(1, y, 1);
      }
    }
  }
}
