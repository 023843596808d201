using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace Arithmagic.SkillUpgrade
{
    /// <summary>
    /// Creates the skill upgrade context when the scene awakes.
    /// </summary>
    public class SkillUpgradeRoot : ContextView
    {
        void Awake()
        {
            context = new SkillUpgradeContext(this);
        }
    }
}
