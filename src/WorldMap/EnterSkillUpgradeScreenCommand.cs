using strange.extensions.command.impl;

namespace Arithmagic.WorldMap
{

    /// <summary>
    /// Opens the skill upgrade scene.
    /// </summary>
    public class EnterSkillUpgradeScreenCommand : Command
    {
        public override void Execute()
        {
            LevelManager.Instance.LoadNextScene(SceneName.SkillUpgrade);
        }
    }
}
