using System;
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Model;
using Arithmagic.View;
using Arithmagic.WorldMap;

namespace Arithmagic.Common
{
    /// <summary>
    /// Turns the stores' models into the data the views show.
    /// </summary>
    public class ViewDataGenerator : IViewDataGenerator
    {
        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject]
        public IPlayerAchievementDataStore playerAchievements { get; set; }

        [Inject]
        public IAchievementDataStore achievementData { get; set; }

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        /// <summary>
        /// One entry per level of the chosen difficulty, in play order. A level is accessible when
        /// it is the first or the one before it is complete; the first incomplete accessible level
        /// is the last unlocked; levels stay hidden until every boss level before them is beaten.
        /// The last played level is selected, or the last unlocked one before any is played.
        /// </summary>
        public IEnumerable<LevelViewData> GenerateLevelViewData()
        {
            var lastPlayed = playerSettings.Get(SettingKey.LastPlayedLevelReference);
            var levels = new List<LevelViewData>();
            var previousComplete = true;
            var bossesBeaten = true;
            var lastUnlockedFound = false;
            var number = 0;
            foreach (var level in levelInfo.AllInOrder())
            {
                number++;
                var complete = playerAchievements.IsLevelComplete(level.Reference);
                var accessible = previousComplete || complete;
                var lastUnlocked = accessible && !complete && !lastUnlockedFound;
                lastUnlockedFound |= lastUnlocked;
                var selected = string.IsNullOrEmpty(lastPlayed) ? lastUnlocked : level.Reference == lastPlayed;
                var boss = levelInfo.IsBossLevel(level.Reference);
                var achievements = Generate(achievementData.Get(Achievement.MODEL_GAME_LEVEL, level.Reference, Achievement.TYPE_LEVEL_MASTERY));
                levels.Add(new LevelViewData(level.Reference, level.Order, number, selected, accessible, lastUnlocked, bossesBeaten, boss, achievements));
                previousComplete = complete;
                bossesBeaten &= !boss || complete;
            }
            return levels;
        }

        public IEnumerable<AchievementViewData> Generate(IEnumerable<Achievement> achievements)
        {
            var viewData = new List<AchievementViewData>();
            foreach (var achievement in achievements)
            {
                var progress = playerAchievements.Get(achievement);
                viewData.Add(new AchievementViewData(achievement.Type, achievement.RequirementType, progress.CurrentProgress, progress.RequirementValue, progress.Complete));
            }
            return viewData;
        }

        public IEnumerable<OwnableViewData> Generate(IEnumerable<Ownable> ownables)
        {
            var viewData = new List<OwnableViewData>();
            foreach (var ownable in ownables)
            {
                viewData.Add(Generate(ownable));
            }
            return viewData;
        }

        public OwnableViewData Generate(Ownable ownable)
        {
            return new OwnableViewData(ownable.ReferenceEnum, ownable.TypeEnum, ownable.Quantity);
        }

        /// <summary>
        /// The options are the difficulty names, and the saved difficulty is selected.
        /// </summary>
        public DifficultyViewData GenerateDifficultyViewData()
        {
            var options = new List<string>(Enum.GetNames(typeof(GameDifficulty)));
            var current = playerSettings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty);
            return new DifficultyViewData(options.IndexOf(current.ToString()), options);
        }
    }
}
