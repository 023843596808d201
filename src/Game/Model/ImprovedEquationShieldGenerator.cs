/*
 * Makes ImprovedEquationShields around a random target value. With three operands, a single path
 * gets "= value" appended. Otherwise two paths are joined by an equals sign, so both sides must
 * reach the same value. Ids count up from zero, only the first shield is marked first, and more
 * shields come only while the latest one is not correctly broken.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Data;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class ImprovedEquationShieldGenerator : IShieldGenerator
    {
        private readonly int numOperands;
        private readonly IRandomValueGetter valueGetter;
        private readonly EquationPathFinder pathFinder;
        private int lastId;
        private ImprovedEquationShield currentShield;
        private bool first;

        public ImprovedEquationShieldGenerator(int numOperands, IRandomValueGetter valueGetter, EquationPathFinder pathFinder)
        {
            this.numOperands = numOperands;
            this.valueGetter = valueGetter;
            this.pathFinder = pathFinder;
            first = true;
        }

        public IShield Create()
        {
            var value = valueGetter.GetInt();
            if (numOperands > 4)
            {
                throw new NotImplementedException();
            }

            // For target 12, three operands can give [6, ×, 2, =, 12], and four can give [6, ×, 2,
            // =, 9, +, 3]. Any other count up to four also takes the two-path form.
            var paths = numOperands == 3 ? 1 : 2;
            var equation = CreateEquation(value, paths);

            currentShield = new ImprovedEquationShield(lastId++, equation, first);
            first = false;

            return currentShield;
        }

        public IShield CreateFixed(int newStackingShieldValue)
        {
            throw new NotImplementedException();
        }

        public bool HasMoreShields()
        {
            return !currentShield.IsCorrectlyBroken();
        }

        private Equation CreateEquation(int value, int numPathsRequired)
        {
            var paths = new List<IEnumerable<IEquationElement>>(pathFinder.GeneratePathsFor(value, numPathsRequired));
            var elements = new List<IEquationElement>();
            
            for (var i = 0; i < paths.Count; i++)
            {
                elements.AddRange(paths[i]);
                // The equals sign goes between paths, never after the last one.
                if (i < paths.Count - 1)
                {
                    elements.Add(new OperatorEquationElement(Operator.Equation));
                }
            }

            if (paths.Count == 1)
            {
                elements.Add(new OperatorEquationElement(Operator.Equation));
                elements.Add(new LiteralEquationElement(value));
            }

            return new Equation(elements);
        }
    }
}
