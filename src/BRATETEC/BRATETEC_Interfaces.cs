namespace BRATETEC
{
    /// <summary>
    /// Describes a class capable of generating literal values.
    /// </summary>
    public interface ILiteralValueGenerator
    {
        /// <summary>
        /// Returns a new random literal value based on this instance's parameters.
        /// </summary>
        /// <returns>A LiteralValue with random properties.</returns>
        LiteralValue Get();
    }

    /// <summary>
    /// Either a literal number or a sub-expression joined by an operator; GetOperator applies only
    /// when HasOperator is true.
    /// </summary>
    public interface IOperand
    {
        int Value();
        bool IsLiteral();
        bool HasOperator();
        Operator GetOperator();
    }
}
