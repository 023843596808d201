using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.DeckBuilder.View {
  /// <summary>
  /// A chart of a value distribution over [xMin, xMax]; Redraw shows the settings made since the
  /// last call. Empty custom labels show the bare bounds.
  /// </summary>
  public class ChartView : MonoBehaviour {
    public Color color;
    public float xMin;
    public float xMax;
    public string customXMinLabel;
    public string customXMaxLabel;
    public ProbabilityDistribution probabilityDistribution;
    public float mean;
    public float std;

    [SerializeField]
    private Text xMinLabel;

    [SerializeField]
    private Text xMaxLabel;

    [SerializeField]
    private Text distributionLabel;

    public void Redraw() {
      xMinLabel.text = string.IsNullOrEmpty(customXMinLabel) ? xMin.ToString() : customXMinLabel;
      xMaxLabel.text = string.IsNullOrEmpty(customXMaxLabel) ? xMax.ToString() : customXMaxLabel;
      distributionLabel.color = color;
      distributionLabel.text = probabilityDistribution == ProbabilityDistribution.Gaussian
        ? probabilityDistribution + " mean " + mean + " std " + std
        : probabilityDistribution.ToString();
    }
  }
}
