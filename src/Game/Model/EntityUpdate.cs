/*
 * Bundles everything that changed for one entity in a single step into one object with readonly
 * fields: shield, health, status additions and removals, and an action.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Arithmagic.Game.Model {
    public class EntityUpdate {
        public readonly ShieldUpdate ShieldUpdate;
        public readonly HealthUpdate HealthUpdate;
        /// <summary>
        /// The status sequences are stored by reference as given, so a lazy enumerable passed in is
        /// evaluated again on every iteration.
        /// </summary>
        public readonly IEnumerable<StatusUpdate> StatusAdds;
        public readonly IEnumerable<StatusUpdate> StatusRemoves;
	    public readonly IEntityAction Action;

        public EntityUpdate(ShieldUpdate shieldUpdate, HealthUpdate healthUpdate, 
                IEnumerable<StatusUpdate> statusAdds, IEnumerable<StatusUpdate> statusRemoves,
	          	IEntityAction action)
        {
            this.ShieldUpdate = shieldUpdate;
            this.HealthUpdate = healthUpdate;
            this.StatusAdds = statusAdds;
            this.StatusRemoves = statusRemoves;
		    this.Action = action;
        }
    }
}
