/*
 * Displays a numeric token's Value string in a Text; UpdateValue just runs Initialize again.
 */
using Arithmagic.Game.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    public class NumericEquationShieldToken : MonoBehaviour, IEquationShieldToken
    {
        [SerializeField] private Text numericValue = null;

        public void Initialize(ShieldVisualToken modelToken)
        {
            numericValue.text = modelToken.Value;
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Only the type is compared, so EquationShield keeps this object for any numeric model
        /// token and refreshes its text.
        /// </summary>
        public bool Matches(ShieldVisualToken modelToken)
        {
            return modelToken.Type == ShieldVisualTokenType.Numeric;
        }

        public void UpdateValue(ShieldVisualToken modelToken)
        {
            Initialize(modelToken);
        }
    }
}
