/*
 * Makes EquationShields. Create builds a random expression from the configured literal range, sign
 * setting and operators. It then picks literals at random and replaces them with Variables that
 * wrap the original literal. Ids count up from zero, and only the first shield made is marked
 * first. The latest shield is kept because HasMoreShields depends on it: another shield follows
 * only while the latest one is not correctly broken. CreateFixed throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arithmagic.Common;
using Arithmagic.Data;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class EquationShieldGenerator : IShieldGenerator
    {
        private readonly int numVariables;
        private readonly int numOperands;
        private readonly bool positiveAndNegative;
        private readonly IRandomValueGenerator randomGenerator;
        private readonly IRandomValueGetter randomGetter;
        private readonly IEnumerable<Operator> operators;
        private int lastId;
        private EquationShield currentShield;
        private bool first;

        public EquationShieldGenerator(int numVariables, int numOperands, bool positiveAndNegative, IRandomValueGenerator randomGenerator, IRandomValueGetter literalRange, IEnumerable<Operator> operators)
        {
            this.numVariables = numVariables;
            this.numOperands = numOperands;
            this.positiveAndNegative = positiveAndNegative;
            this.randomGenerator = randomGenerator;
            this.randomGetter = literalRange;
            this.operators = operators;
            first = true;
        }

        public IShield Create()
        {
            var literalGenerator = new RandomLiteralValueGenerator(randomGetter, randomGenerator, positiveAndNegative);
            var operatorPicker = new OperatorPicker(operators);

            var eqGenerator = new ExpressionGenerator(literalGenerator, operatorPicker, numOperands, numOperands);
            var expr = eqGenerator.Get();
            var varExpr = ReplaceLiteralsWithVariables(expr, numVariables);

            // The post-increment gives the first shield id 0, the next 1, and so on.
            currentShield = new EquationShield(lastId++, expr, varExpr, first);
            first = false;

            return currentShield;
        }

        public bool HasMoreShields()
        {
            // A wrong break yields another shield; a correct break ends the sequence.
            return !currentShield.IsCorrectlyBroken();
        }

        private Expression ReplaceLiteralsWithVariables(Expression expr, int numVariables)
        {
            var literals = FindLiterals(expr, new List<LiteralValue>());
            var randomLiterals = literals.PickRandom(numVariables);
            return ReplaceLiteralsWithVariables(expr, randomLiterals);
        }

        /// <summary>
        /// The walk collects literals left to right, X before Y. Every non-literal operand is cast
        /// to Expression, which holds for a freshly generated expression with no variables yet.
        /// </summary>
        private List<LiteralValue> FindLiterals(IOperand operand, List<LiteralValue> literals)
        {
            if (operand.IsLiteral())
            {
                literals.Add(operand as LiteralValue);
            }
            else
            {
                var expr = operand as Expression;
                FindLiterals(expr.X, literals);
                FindLiterals(expr.Y, literals);
            }

            return literals;
        }

        /// <summary>
        /// Expressions are rebuilt, not changed in place, on the way back up the tree, and X is
        /// handled before Y, matching the walk in FindLiterals.
        /// </summary>
        private Expression ReplaceLiteralsWithVariables(Expression expr, List<LiteralValue> literals)
        {
            if (expr.X.IsLiteral())
            {
                if (literals.Contains(expr.X as LiteralValue))
                {
                    var literalValue = expr.X as LiteralValue;
                    // The Variable keeps the replaced literal as its expected value. The literal
                    // is removed from the list so it is not replaced a second time.
                    expr = new Expression(new Variable(literalValue), expr.GetOperator(), expr.Y);
                    literals.Remove(literalValue);
                }
            }
            else
            {
                var newExpr = ReplaceLiteralsWithVariables(expr.X as Expression, literals);
                expr = new Expression(newExpr, expr.GetOperator(), expr.Y);
            }

            if (expr.Y.IsLiteral())
            {
                if (literals.Contains(expr.Y as LiteralValue))
                {
                    var literalValue = expr.Y as LiteralValue;
                    expr = new Expression(expr.X, expr.GetOperator(), new Variable(literalValue));
                    literals.Remove(literalValue);
                }
            }
            else
            {
                var newExpr = ReplaceLiteralsWithVariables(expr.Y as Expression, literals);
                expr = new Expression(expr.X, expr.GetOperator(), newExpr);
            }

            return expr;
        }

        public IShield CreateFixed(int newStackingShieldValue)
        {
            throw new NotImplementedException();
        }
    }
}
