/*
 * Creates equation visualizers for stacking shields. It asks the path finder for an equation that
 * reaches the given value and chains the returned elements into one equation.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class StackingEquationShieldVisualizerFactory : IShieldVisualizerFactory
    {
        private readonly EquationPathFinder pathFinder;

        public StackingEquationShieldVisualizerFactory(EquationPathFinder pathFinder)
        {
            this.pathFinder = pathFinder;
        }

        public IShieldVisualizer Create(int value)
        {
            // Every shield requests a single path.
            var numPaths = 1;
            // The result is copied into a list so it can be indexed. If the finder returns no
            // paths, the equation is empty.
            var generatedPaths = new List<IEnumerable<IEquationElement>>(pathFinder.GeneratePathsFor(value, numPaths));
            var elements = new List<IEquationElement>();
            for (var i = 0; i < generatedPaths.Count; i++)
            {
                elements.AddRange(generatedPaths[i]);
            }

            var equation = new Equation(elements);
            return new StackingEquationShieldVisualizer(value, equation);
        }
    }
}
