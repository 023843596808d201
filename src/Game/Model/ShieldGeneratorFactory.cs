/*
 * Chooses the shield generator for an enemy from its shield configuration. The sections are
 * checked in a fixed order (equation, then stacking, then stacking equation), and the first one
 * present wins. The improved equation section is used when none of those three is present. Every
 * generator built here shares the caller's random generator.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public static class ShieldGeneratorFactory
    {
        public static IShieldGenerator Create(int maxSpells, ShieldConfiguration shieldConfiguration, IRandomValueGenerator randomValueGenerator)
        {
            if (shieldConfiguration.EquationShield != null)
            {
                var equationShield = shieldConfiguration.EquationShield;
                // Operator names from the configuration are parsed into operator values before the
                // generator gets them.
                var operators = equationShield.Operators.Map(OperatorExtensions.Parse);
                return new EquationShieldGenerator(
                    equationShield.NumVariables,
                    equationShield.NumOperands,
                    equationShield.Operands.PositiveAndNegative,
                    randomValueGenerator,
                    equationShield.Operands.Value.Getter(randomValueGenerator),
                    operators);
            }

            // The shield's starting hit points come from the configured getter, and NumShields
            // becomes the generator's shield limit.
            if (shieldConfiguration.StackingShield != null)
            {
                var stackingShield = shieldConfiguration.StackingShield;
                return new StackingShieldGenerator(
                    stackingShield.ShieldHP.Getter(randomValueGenerator),
                    shieldConfiguration.NumShields,
                    maxSpells,
                    stackingShield.PositiveAndNegativeShield,
                    randomValueGenerator,
                    new StackingShieldVisualizerFactory());
            }

            // Uses the same generator type as the plain stacking case. Only the visualizer
            // differs: it draws each shield value as an equation from the path finder.
            if (shieldConfiguration.StackingEquationShield != null)
            {
                var stackingShield = shieldConfiguration.StackingEquationShield;
                // Path finders here get false as the last argument. The improved equation path
                // below gets true.
                var pathFinder = new EquationPathFinder(stackingShield.Operands, randomValueGenerator, false);
                return new StackingShieldGenerator(
                    stackingShield.Getter(randomValueGenerator),
                    shieldConfiguration.NumShields,
                    maxSpells,
                    stackingShield.PositiveAndNegativeShield,
                    randomValueGenerator,
                    new StackingEquationShieldVisualizerFactory(pathFinder));
            }
            
            // Reached only when the three sections above are all null.
            var improvedEquationShield = shieldConfiguration.ImprovedEquationShield;
            var improvedPathFinder = new EquationPathFinder(improvedEquationShield.Operands, randomValueGenerator, true);
            return new ImprovedEquationShieldGenerator(
                improvedEquationShield.NumOperands,
                improvedEquationShield.Getter(randomValueGenerator),
                improvedPathFinder);
        }
    }
}
