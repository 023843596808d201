/*
 * A signal that carries an entity id and whether it is now selected.
 */
using Arithmagic.Game.Common;
using strange.extensions.signal.impl;

namespace Arithmagic.Game
{
    public class EntityToggleSelectSignal : Signal<int, bool>
    {
    }
}
