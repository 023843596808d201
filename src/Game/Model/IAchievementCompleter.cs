/*
 * Records achievement completion and progress by model, reference and type strings, and exposes
 * progressed achievements keyed by string.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public interface IAchievementCompleter
    {
        Dictionary<string, PlayerAchievement> ProgressedAchievements { get; }

        void Complete(string model, string modelReference, string type);
        void SetProgress(string model, string modelReference, string type, string requirementType, int progress);
        /// <summary>
        /// This overload also passes the progress required.
        /// </summary>
        void SetProgress(string model, string modelReference, string type, string requirementType, int progress, int progressRequired);
    }
}
