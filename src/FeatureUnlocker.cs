/*
 * Tracks each feature's lock status in player settings and reports unlock transitions to
 * analytics. Each status is stored as an integer under a feature-specific setting key and read
 * back with a default of 0. Granting a spell or a skill point moves the matching feature from
 * Locked to JustUnlocked, and moving a feature into Unlocked sends a tutorial-complete event.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using UnityEngine;

namespace Arithmagic
{
    public class FeatureUnlocker : IFeatureUnlocker
    {
        private readonly IPlayerSettingDataStore settings;
        private readonly IAnalyticsService analytics;

        [Construct]
        public FeatureUnlocker(IPlayerSettingDataStore settings, IAnalyticsService analytics)
        {
            this.settings = settings;
            this.analytics = analytics;
        }

        public Dictionary<Feature, FeatureLockStatus> AllStatuses
        {
            get
            {
                Dictionary<Feature, FeatureLockStatus> statuses = new Dictionary<Feature, FeatureLockStatus>();
                // Every value of the Feature enum is queried, so each one needs a case in
                // GetSettingKey or this getter throws.
                Feature[] features = (Feature[])Enum.GetValues(typeof(Feature));
                foreach (Feature feature in features)
                {
                    statuses[feature] = GetStatus(feature);
                }
                return statuses;
            }
        }

        public bool JustUnlockedFeature
        {
            get
            {
                // True if at least one feature currently reads JustUnlocked; the whole status map
                // is rebuilt on each call.
                foreach (KeyValuePair<Feature, FeatureLockStatus> kvp in AllStatuses)
                {
                    if (kvp.Value == FeatureLockStatus.JustUnlocked) { return true; }
                }
                return false;
            }
        }

        /// <summary>
        /// Only the type matters here: reference and quantity are ignored, and types other than
        /// Spell and SkillPoint change nothing.
        /// </summary>
        public void NotifyItemGranted(OwnableType type, OwnableReference reference, int quantity)
        {
            Feature? feature = null;
            switch (type)
            {
                case OwnableType.Spell:
                    feature = Feature.SpellBook;
                    break;
                case OwnableType.SkillPoint:
                    feature = Feature.SkillUpgrades;
                    break;
            }
            if (feature != null)
            {
                SetAsJustUnlocked(feature.Value);
            }
        }

        public FeatureLockStatus GetStatus(Feature feature)
        {
            SettingKey key = GetSettingKey(feature);
            return (FeatureLockStatus)settings.GetInt(key, 0);
        }

        public void SetStatus(Feature feature, FeatureLockStatus status)
        {
            // The old status is read before the write so the analytics event fires only on a
            // change into Unlocked; setting Unlocked again sends nothing.
            if (GetStatus(feature) != status && status == FeatureLockStatus.Unlocked)
            {
                analytics.TutorialComplete(feature);
            }
            SettingKey key = GetSettingKey(feature);
            // Written as the integer's string form, which GetStatus reads back through GetInt.
            settings.Set(key, ((int)status).ToString());
        }

        private void SetAsJustUnlocked(Feature feature)
        {
            // Only a Locked feature moves forward, so a feature that is already JustUnlocked or
            // Unlocked is never set back to JustUnlocked.
            if (GetStatus(feature) == FeatureLockStatus.Locked)
            {
                SetStatus(feature, FeatureLockStatus.JustUnlocked);
            }
        }

        private SettingKey GetSettingKey(Feature feature)
        {
            switch (feature)
            {
                case Feature.SkillUpgrades:
                    return SettingKey.SkillUpgradesFeatureUnlocked;
                case Feature.SpellBook:
                    return SettingKey.SpellBookFeatureUnlocked;
                default:
                    throw new NotImplementedException("Unsupported feature: " + feature);
            }
        }
    }
}
