/*
 * A signal that carries the id of the entity that was clicked.
 */
namespace Arithmagic.Game
{
    public class EntityPickedSignal : strange.extensions.signal.impl.Signal<int>
    {
    }
}
