/*
 * Returns the sprite assigned in the asset for each of the four arithmetic operators.
 */
using BRATETEC;
using UnityEngine;

namespace Arithmagic.Utility
{
    [CreateAssetMenu(fileName = "OperatorSprites", menuName = "Spells/OperatorSprites")]
    public class OperatorSprites : ScriptableObject
    {
        [SerializeField] private Sprite additionOperator = null;
        [SerializeField] private Sprite subtractionOperator = null;
        [SerializeField] private Sprite multiplicationOperator = null;
        [SerializeField] private Sprite divisionOperator = null;

        public Sprite Get(Operator op)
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

            // Any other operator gets null, the same result as an operator whose sprite was left
            // unassigned, so callers cannot tell the two apart.
            return null;
        }
    }
}
