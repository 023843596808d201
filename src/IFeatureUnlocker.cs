/*
 * Tracks a lock status for each feature, reports whether a feature was just unlocked, lets
 * statuses be set, and receives notice of each granted item and its quantity.
 */
using System.Collections.Generic;

namespace Arithmagic
{
	public interface IFeatureUnlocker
	{
		Dictionary<Feature, FeatureLockStatus> AllStatuses { get; }
		bool JustUnlockedFeature { get; }
		FeatureLockStatus GetStatus(Feature feature);
		void NotifyItemGranted(OwnableType type, OwnableReference reference, int quantity);
		void SetStatus(Feature feature, FeatureLockStatus status);
	}
}
