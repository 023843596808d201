/*
 * Shows an equation shield as its expression followed by "= answer", both as one string and as a
 * list of typed tokens for the view. Tokens walk the tree as X, operator, Y. A nested expression
 * is wrapped in parentheses unless it has the same operator as its parent and that operator is
 * commutative. The outermost expression is never wrapped.
 */
using System.Collections.Generic;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class EquationVisualizer : IShieldVisualizer
    {
        private readonly int answer;
        private readonly Expression expr;

        public EquationVisualizer(int answer, Expression expr)
        {
            this.answer = answer;
            this.expr = expr;
        }

        /// <summary>
        /// Relies on Expression's own string form for the left side.
        /// </summary>
        public string Display => expr + " = " + answer;

        public int Value => answer;

        public ShieldType ViewType => ShieldType.Equation;

        public List<ShieldVisualToken> Tokens
        {
            get
            {
                var tokens = GetTokensForExpression(expr);
                tokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Operator, "="));
                tokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Numeric, answer.ToString()));
                return tokens;
            }
        }

        private List<ShieldVisualToken> GetTokens(IOperand operand, Operator parentOperator)
        {
            if (operand.IsLiteral())
            {
                return new List<ShieldVisualToken> {new ShieldVisualToken(ShieldVisualTokenType.Numeric, operand.ToString())};
            }

            if (operand is Variable)
            {
                return new List<ShieldVisualToken> {new ShieldVisualToken(ShieldVisualTokenType.VariableNumeric, operand.ToString())};
            }

            var expr = operand as Expression;
            var exprTokens = new List<ShieldVisualToken>();
            // For example, (2+3) under a multiplication differs from its parent's operator and is
            // wrapped, while 2+3 under another addition is not, provided addition reports itself
            // commutative.
            var needsParentheses = parentOperator != expr.GetOperator() || !expr.GetOperator().IsCommutative();
            if (needsParentheses)
            {
                exprTokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Parentheses, "("));
            }

            exprTokens.AddRange(GetTokensForExpression(expr));

            if (needsParentheses)
            {
                exprTokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Parentheses, ")"));
            }

            return exprTokens;
        }

        private List<ShieldVisualToken> GetTokensForExpression(Expression expression)
        {
            var tokens = new List<ShieldVisualToken>();
            tokens.AddRange(GetTokens(expression.X, expression.GetOperator()));
            tokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Operator, expression.GetOperator().Representation()));
            tokens.AddRange(GetTokens(expression.Y, expression.GetOperator()));
            return tokens;
        }
    }
}
