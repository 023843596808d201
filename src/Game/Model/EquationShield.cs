/*
 * A shield made from an expression and a copy in which some literals became variables; the player
 * fills those variables with spells. Addition and subtraction fill the leftmost empty variable
 * with the signed spell value. Multiplication and division rebuild both expressions with every
 * number scaled and rounded to the nearest integer, then drop the cached variable list. The shield
 * breaks once no variable is empty and counts as correct when every variable reports Correct.
 */
using System.Collections.Generic;
using System.Linq;
using Arithmagic.Common;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class EquationShield : IShield
    {
        private readonly bool first;
        private Expression originalExpression;
        private Expression variableExpression;
        private List<Variable> variables;

        public EquationShield(int id, Expression originalExpression, Expression variableExpression, bool first)
        {
            Id = id;
            this.originalExpression = originalExpression;
            this.variableExpression = variableExpression;
            this.first = first;
        }

        /// <summary>
        /// The answer shown is the value of the unmodified expression, next to the expression
        /// holding the variables.
        /// </summary>
        public IShieldVisualizer Visualizer => new EquationVisualizer(originalExpression.Value(), variableExpression);

        public bool Full => Variables.TrueForAll(v => v.Full);

        /// <summary>
        /// Collected lazily in left-to-right order. It is reset to null after scaling because the
        /// rebuilt tree holds new Variable objects.
        /// </summary>
        private List<Variable> Variables => variables ?? (variables = GetVariables(variableExpression));

        private List<Variable> EmptyVariables => Variables.FindAll(v => !v.Full);

        public int Id { get; private set; }

        /// <summary>
        /// Hits are applied at once in Hit, so there is nothing left to flush.
        /// </summary>
        public void FlushHits()
        {
        }

        public ShieldHitResult Hit(ISpell spell)
        {
            switch (spell.Operator)
            {
                case Operator.Addition:
                    FillEmptyVariable(spell.Value);
                    break;
                case Operator.Subtraction:
                    FillEmptyVariable(-spell.Value);
                    break;
                case Operator.Division:
                    // Division is a multiplication by the reciprocal. For example, ÷2 scales a
                    // literal 7 to 3.5 before rounding.
                    MultiplyEquation(1f/spell.Value);
                    break;
                case Operator.Multiplication:
                    MultiplyEquation(spell.Value);
                    break;
            }

            // A zero remainder means EntityShield never adds a stacking shield for this shield.
            return new ShieldHitResult(0);
        }

        public bool IsBroken()
        {
            return EmptyVariables.Count == 0;
        }

        public bool PerfectlyBrokenOnFirstTry()
        {
            return IsCorrectlyBroken() && first;
        }

        public bool IsCorrectlyBroken() => Variables.All(v => v.Correct);

        public bool WouldBreakOnFlush() => EmptyVariables.Count == 0;

        private List<Variable> GetVariables(IOperand operand)
        {
            // The walk goes through X before Y. FillEmptyVariable depends on this, because it
            // fills the first empty variable in this order.
            if (operand.IsLiteral())
            {
                return new List<Variable>();
            }

            if (operand is Variable)
            {
                return new List<Variable> {operand as Variable};
            }

            var expr = operand as Expression;
            var variables = new List<Variable>();
            variables.AddRange(GetVariables(expr.X));
            variables.AddRange(GetVariables(expr.Y));
            return variables;
        }

        private void FillEmptyVariable(int value)
        {
            var emptyVariables = EmptyVariables;
            if (emptyVariables.Count == 0)
            {
                throw new System.InvalidOperationException("Cannot hit equation shield with spell when no empty variables");
            }

            var variable = emptyVariables[0];
            variable.Fill(value);
        }

        private void MultiplyEquation(float multiplier)
        {
            originalExpression = MultiplyEquation(multiplier, originalExpression);
            variableExpression = MultiplyEquation(multiplier, variableExpression);
            variables = null;
        }

        private Expression MultiplyEquation(float multiplier, Expression expression)
        {
            return new Expression(MultiplyOperand(multiplier, expression.X), expression.GetOperator(),
                MultiplyOperand(multiplier, expression.Y));
        }

        private IOperand MultiplyOperand(float multiplier, IOperand operand)
        {
            if (operand.IsLiteral())
            {
                return new LiteralValue((operand.Value() * multiplier).RoundToNearestInt());
            }

            if (operand is Variable)
            {
                var variable = operand as Variable;
                // The expected value and any filled value are both scaled and rounded, so the
                // filled value is still compared on the same scale.
                var newVariable = new Variable(new LiteralValue((variable.OriginalValue() * multiplier).RoundToNearestInt()));
                if (variable.Full)
                {
                    newVariable.Fill((variable.Value() * multiplier).RoundToNearestInt());
                }
                return newVariable;
            }

            var expr = operand as Expression;
            return MultiplyEquation(multiplier, expr);
        }
    }
}
