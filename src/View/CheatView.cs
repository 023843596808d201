/*
 * Empty view whose presence lets the cheat mediator be created and injected with it.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    public class CheatView : EventView
    {
    }
}
