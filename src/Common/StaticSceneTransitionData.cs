/*
 * Static holder for values passed between scenes; static fields outlive scene loads, and
 * BattleZone stays null until it is set.
 */
namespace Arithmagic.Common
{
    public static class StaticSceneTransitionData
    {
        private static string gameLevelReference;

        public static BattleZoneName? BattleZone { get; set; }

        public static string GameLevelReference
        {
            get { return gameLevelReference; }
            set { gameLevelReference = value; }
        }
    }
}
