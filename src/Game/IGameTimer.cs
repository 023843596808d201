/*
 * Declares a timer contract with parameterless Start and Stop.
 */
namespace Arithmagic.Game
{
    public interface IGameTimer
    {
        void Start();
        void Stop();
    }
}
