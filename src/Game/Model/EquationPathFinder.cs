/*
 * Finds the ways to reach a target value as "x op y", using the weighted operator configs, and
 * then draws distinct ones at random by weight. Each Generate method writes into one dictionary
 * keyed by path, with the operator's weight as the value, so a repeated path overwrites the
 * earlier weight. GeneratePathsFor removes every path it picks, so no path is returned twice.
 * GetElements turns a path into a literal x followed either by the fixed operator and y, or, when
 * variables are allowed, by two empty slots for the player to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class EquationPathFinder
    {
        private readonly IRandomValueGenerator randomValueGenerator;
        private readonly SpellChance[] operators;
        private readonly bool allowVariables;

        public EquationPathFinder(SpellChance[] operands, IRandomValueGenerator randomValueGenerator, bool allowVariables)
        {
            // The operand configs are stored as the operator list; each entry names an operator,
            // its value range and its weight.
            operators = operands;
            this.randomValueGenerator = randomValueGenerator;
            this.allowVariables = allowVariables;
        }

        /// <summary>
        /// Generates numPaths equation paths leading to value.  The paths are unique and picked at random by weight.
        /// </summary>
        public IEnumerable<IEnumerable<IEquationElement>> GeneratePathsFor(int value, int numPaths)
        {
            var paths = new Dictionary<EquationPath, int>();

            foreach (var spellConfig in operators)
            {
                // Configs whose operator is none of these four add no paths.
                switch (OperatorExtensions.Parse(spellConfig.Operator))
                {
                    case Operator.Addition:
                        GenerateAdditionPaths(value, paths, spellConfig);
                        break;
                    case Operator.Subtraction:
                        GenerateSubtractionPaths(value, paths, spellConfig);
                        break;
                    case Operator.Division:
                        GenerateDivisionPaths(value, paths, spellConfig);
                        break;
                    case Operator.Multiplication:
                        GenerateMultiplicationPaths(value, paths, spellConfig);
                        break;
                }
            }

            var pickedPaths = new List<IEnumerable<IEquationElement>>();

            for (int i = 0; i < numPaths; i++)
            {
                var path = paths.RandomByWeight(randomValueGenerator);
                // Removing the picked path before the next draw keeps the returned paths unique.
                paths.Remove(path);
                pickedPaths.Add(GetElements(path));
            }

            return pickedPaths;
        }

        private IEnumerable<IEquationElement> GetElements(EquationPath path)
        {
            // Half the draws flip the path, but Flip only swaps addition operands, so other
            // operators keep their order.
            if (randomValueGenerator.Next(2) < 1)
            {
                path = path.Flip();
            }

            var elements = new List<IEquationElement>();
            elements.Add(new LiteralEquationElement(path.x));
            // With variables, only the first operand is shown and the player supplies the operator
            // and second value through spells.
            if (allowVariables)
            {
                elements.Add(new VariableOperatorEquationElement());
                elements.Add(new VariableLiteralEquationElement());
            }
            else
            {
                elements.Add(new OperatorEquationElement(path.op));
                elements.Add(new LiteralEquationElement(path.y));
            }

            return elements;
        }

        private void GenerateMultiplicationPaths(int value, Dictionary<EquationPath, int> paths, SpellChance config)
        {
            // Each divisor in the configured range gives a path (value / divisor) × divisor. For
            // value 12 and range 2..4, that gives 6×2, 4×3 and 3×4.
            var divisors = value.Divisors().ToList();
            foreach (var divisor in divisors)
            {
                if (divisor >= config.Values.Minimum && divisor <= config.Values.Maximum)
                {
                    paths[new EquationPath(value / divisor, Operator.Multiplication, divisor)] = config.OperatorWeight;
                }
            }
        }

        private void GenerateDivisionPaths(int value, Dictionary<EquationPath, int> paths, SpellChance config)
        {
            var min = (int)config.Values.Minimum;
            var max = (int)config.Values.Maximum;

            for (var i = min; i <= max; i++)
            {
                // The dividend is kept below 99. For value 7 and range 2..5, the paths are 14÷2,
                // 21÷3, 28÷4 and 35÷5; a divisor of 15 would give 105 and be skipped.
                if (i * value >= 99)
                {
                    continue;
                }

                paths[new EquationPath(i * value, Operator.Division, i)] = config.OperatorWeight;
            }
        }

        private void GenerateSubtractionPaths(int value, Dictionary<EquationPath, int> paths, SpellChance config)
        {
            // The minuend must exceed the value so the subtrahend stays positive. The subtrahend
            // must also meet the configured minimum.
            var min = Math.Max(value + 1, (int)config.Values.Minimum);
            var max = (int) config.Values.Maximum;

            for (var i = min; i <= max; i++)
            {
                // For value 5 and range 3..10, the start is 6. Minuends 6 and 7 leave subtrahends
                // 1 and 2, which are below 3 and skipped. This leaves 8−3, 9−4 and 10−5.
                if (i - value < (int)config.Values.Minimum)
                {
                    continue;
                }

                paths[new EquationPath(i, Operator.Subtraction, i - value)] = config.OperatorWeight;
            }
        }

        private void GenerateAdditionPaths(int value, Dictionary<EquationPath, int> paths, SpellChance config)
        {
            var min = (int)config.Values.Minimum;
            // Halving the upper bound lets the first addend run only up to half the value, so
            // mirrored pairs are not both listed; GetElements may flip them later. For value 10
            // and range 2..9, max is 9/2 = 4, giving 2+8, 3+7 and 4+6.
            var max = Math.Min((int)config.Values.Maximum, Math.Min(value, 99)) / 2;

            for (var i = min; i <= max; i++)
            {
                if (value - i < min)
                {
                    continue;
                }

                paths[new EquationPath(i, Operator.Addition, value - i)] = config.OperatorWeight;
            }
        }

        /// <summary>
        /// A value-type key, so two paths with equal x, op and y are the same dictionary entry.
        /// </summary>
        private struct EquationPath
        {
            public int x;
            public Operator op;
            public int y;

            public EquationPath(int x, Operator op, int y)
            {
                this.x = x;
                this.op = op;
                this.y = y;
            }

            public EquationPath Flip()
            {
                return op == Operator.Addition ? new EquationPath(y, Operator.Addition, x) : this;
            }
        }
    }
}
