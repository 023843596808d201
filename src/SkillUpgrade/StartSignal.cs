using strange.extensions.signal.impl;

namespace Arithmagic.SkillUpgrade
{
    /// <summary>
    /// Fired once when the skill upgrade context is set up.
    /// </summary>
    public class StartSignal : Signal {}
}
