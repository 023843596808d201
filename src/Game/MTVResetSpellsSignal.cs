/*
 * A signal whose listeners receive a single SpellDrop value.
 */
using Arithmagic.Game.Common;
using strange.extensions.signal.impl;

namespace Arithmagic.Game
{
    public class MTVResetSpellsSignal : Signal<SpellDrop>
    {
    }
}
