/*
 * Returns the colour assigned in the asset for each of the four arithmetic operators.
 */
using BRATETEC;
using UnityEngine;

namespace Arithmagic.Utility
{
    [CreateAssetMenu(fileName = "OperatorColours", menuName = "Spells/OperatorColours")]
    public class OperatorColours : ScriptableObject
    {
        [SerializeField] private Color additionOperator;
        [SerializeField] private Color subtractionOperator;
        [SerializeField] private Color multiplicationOperator;
        [SerializeField] private Color divisionOperator;

        public Color Get(Operator op)
        {
            switch (op)
            {
                case Operator.Addition:
                    return additionOperator;
                case Operator.Subtraction:
                    return subtractionOperator;
                case Operator.Multiplication:
                    return multiplicationOperator;
                case Operator.Division:
                    return divisionOperator;
            }

            // Any other operator value falls through to black. An operator whose field was never
            // set returns the default Color, which is fully transparent black.
            return Color.black;
        }
    }
}
