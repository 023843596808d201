/*
 * A view token that is initialized from a model token, matched against other model tokens, updated
 * in value and destroyed.
 */
using Arithmagic.Game.Model;

namespace Arithmagic.Game.View
{
    public interface IEquationShieldToken
    {
        void Initialize(ShieldVisualToken modelToken);
        void Destroy();
        bool Matches(ShieldVisualToken modelToken);
        void UpdateValue(ShieldVisualToken modelToken);
    }
}
