using Arithmagic.Game.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    /// <summary>
    /// Shows a variable operator token's text. It matches on type alone, so a new value is applied in place.
    /// </summary>
    public class VariableOperatorEquationShieldToken : MonoBehaviour, IEquationShieldToken
    {
        [SerializeField] private Text operatorText = null;

        public void Initialize(ShieldVisualToken modelToken)
        {
            // An unfilled blank comes as an empty value and shows as "_".
            operatorText.text = modelToken.Value.Length > 0 ? modelToken.Value : "_";
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }

        public bool Matches(ShieldVisualToken modelToken)
        {
            return modelToken.Type == ShieldVisualTokenType.VariableOperator;
        }

        public void UpdateValue(ShieldVisualToken modelToken)
        {
            Initialize(modelToken);
        }
    }
}
