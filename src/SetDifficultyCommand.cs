/*
 * Switches the game difficulty to the option at the injected index. It then points the last-played
 * level at the first incomplete level and returns to the main menu.
 */
using System;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using Arithmagic.View;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic
{
    public class SetDifficultyCommand : Command
	{
        [Inject]
        public int difficultyInt { get; set; }

        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject] 
        public IViewDataGenerator viewDataGenerator { get; set; }

        [Inject]
        public IPlayerAchievementDataStore playerAchievements { get; set; }

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        [Inject]
        public MainMenuSignal mainMenuSignal { get; set; }

        public override void Execute()
        {
            DifficultyViewData diffData = viewDataGenerator.GenerateDifficultyViewData();
            // Exits with no setting changed and no signal sent when the index is already selected
            // or out of range; with three options, 3 and -1 both stop here.
            if (diffData.CurrentlySelected == difficultyInt || difficultyInt < 0 || difficultyInt >= diffData.Options.Count)
                return;

            GameDifficulty selected = diffData.Options[difficultyInt].TryParseEnum<GameDifficulty>();
            
            playerSettings.Set(SettingKey.GameDifficulty, selected);
            bool levelSelected = false;
            // Levels are checked in order, so the first one not yet complete is saved. If every
            // level is complete, the first level is saved instead.
            foreach (GameLevel level in levelInfo.AllInOrder()) {
                if (!playerAchievements.IsLevelComplete(level.Reference)) {
                    playerSettings.Set(SettingKey.LastPlayedLevelReference, level.Reference);
                    levelSelected = true;
                    break;
                }
            }

            if (!levelSelected) {
                playerSettings.Set(SettingKey.LastPlayedLevelReference, levelInfo.FirstLevel);
            }

            mainMenuSignal.Dispatch();
        }
	}
}
