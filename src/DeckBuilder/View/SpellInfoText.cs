/*
 * Renders a spell's summary into a UI Text as three colour-tagged lines: the value range with its
 * operator, the effect type, and the distribution. Initialize stores the spell and renders at
 * once. Every formatter reads the stored spell, so it must be set before rendering. Colours come
 * from serialized fields and from an operator colour table.
 */
using System;
using System.Text;
using Arithmagic.Utility;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.DeckBuilder.View {
  public class SpellInfoText : MonoBehaviour {
    private const char NEWLINE = '\n';
    [SerializeField]
    private Text text;

    [SerializeField]
    private Color attackColor;

    [SerializeField]
    private Color healColor;

    [SerializeField]
    private Color stunColor;

    [SerializeField]
    private OperatorColours operatorColours;

    [SerializeField]
    private Color valueRangeColor;
    
    [SerializeField]
    private Color distributionTypeColor;

    private Data.Models.Spell spell;

    public void Initialize(Data.Models.Spell spell) {
      this.spell = spell;
      RenderText();
    }

    /// <summary>
    /// The order is range, type, then distribution. A newline follows each line, including the
    /// last, so the text ends with a line break.
    /// </summary>
    private void RenderText() {
      var sb = new StringBuilder();
      sb.Append(FormatValueRange());
      sb.Append(NEWLINE);
      sb.Append(FormatSpellType());
      sb.Append(NEWLINE);
      sb.Append(FormatDistribution());
      sb.Append(NEWLINE);
      text.text = sb.ToString();
    }

    private string FormatDistribution() {
      string distribution;

      // Only the gaussian weighting gets its own label; every other weighting is shown as
      // "uniform".
      switch (spell.Values.Weighting) {
        case Data.Models.Weighting.GaussianDynamicRandom:
          distribution = "gaussian";
          break;
        default:
          distribution = "uniform";
          break;
      }

      return $"distribution {distribution.Color(distributionTypeColor)}";
    }

    private string FormatValueRange() {
      // The bounds are cast to int before display, so any fractional part is dropped.
      int min = (int)spell.Values.Minimum;
      int max = (int)spell.Values.Maximum;

      string op = spell.OperatorEnum.LongString().Color(operatorColours.Get(spell.OperatorEnum));
      string valueRange = "[{0}, {1}]".FormatInstance(min, max).Color(valueRangeColor);

      return string.Format("values {0} {1}", valueRange, op);
    }

    private string FormatSpellType() {
      // Spell types other than attack, stun and heal stay white. The word shown comes from
      // EffectType in lower case, not from the enum name.
      Color c = Color.white;

      switch (spell.SpellTypeEnum) {
        case SpellType.Attack:
          c = attackColor;
          break;
        case SpellType.Stun:
          c = stunColor;
          break;
        case SpellType.Heal:
          c = healColor;
          break;
      }

      string type = spell.EffectType.ToLower().Color(c);
      return "type {0}".FormatInstance(type);
    }
  }
}
