/*
 * Queries and toggles named rules by string.
 */
namespace Arithmagic.Game.Model
{
    public interface IGameRules
    {
        bool IsEnabled(string rule);
        bool IsDisabled(string rule);
        void Toggle(string rule, bool on);
    }
}
