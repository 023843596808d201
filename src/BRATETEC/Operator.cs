/*
 * Enumerates the arithmetic operators, plus Equation, that operands and spells carry.
 */
namespace BRATETEC
{
    public enum Operator
    {
        Addition,
        Subtraction,
        Multiplication,
        Division,
        Equation,
    }
}
