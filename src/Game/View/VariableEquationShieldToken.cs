using Arithmagic.Game.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    /// <summary>
    /// Shows a variable's value token's text. It matches on type alone, so a new value is applied in place.
    /// </summary>
    public class VariableEquationShieldToken : MonoBehaviour, IEquationShieldToken
    {
        [SerializeField] private Text variableValue = null;

        public void Initialize(ShieldVisualToken modelToken)
        {
            // An unfilled blank comes as an empty value and shows as "_".
            variableValue.text = modelToken.Value.Length > 0 ? modelToken.Value : "_";
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }

        public bool Matches(ShieldVisualToken modelToken)
        {
            return modelToken.Type == ShieldVisualTokenType.VariableNumeric;
        }

        public void UpdateValue(ShieldVisualToken modelToken)
        {
            Initialize(modelToken);
        }
    }
}
