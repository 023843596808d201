/*
 * Registers PoolView with the mediation framework but listens to nothing; both lifecycle hooks are
 * empty.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View
{

  public class PoolMediator : EventMediator
  {
    [Inject]
    public PoolView view { get; set; }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }

  }

}
