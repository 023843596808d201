/*
 * Makes a plain stacking shield visualizer for each value, with no state of its own.
 */
namespace Arithmagic.Game.Model
{
    public class StackingShieldVisualizerFactory : IShieldVisualizerFactory
    {
        public IShieldVisualizer Create(int value)
        {
            return new StackingShieldVisualizer(value);
        }
    }
}
