using strange.extensions.signal.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// Asks to buy the next purchase of an item.
    /// </summary>
    public class VTMPurchaseRequest : Signal<Upgrade>
    {
    }
}
