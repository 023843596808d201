/*
 * Gives items to the player and keeps a tally of what was given over this object's lifetime.
 * Spells go to the spell store and everything else to the owned-item store. Each grant is then
 * added to the tally and reported to the feature unlocker. The tally is exposed as a list that
 * leaves out player attributes.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public class OwnableGranter : IOwnableGranter
    {
        private readonly IPlayerOwnedDataStore playerData;
        private readonly IPlayerSpellDataStore spellData;
        private readonly IFeatureUnlocker featureUnlocker;

        /// <summary>
        /// Running total per ownable key. Repeat grants of the same key are summed, not replaced.
        /// </summary>
        private readonly Dictionary<OwnableKey, int> grantedOwnables;

        [Construct]
        public OwnableGranter(IPlayerOwnedDataStore playerData, IPlayerSpellDataStore spellData, IFeatureUnlocker featureUnlocker)
        {
            this.playerData = playerData;
            this.spellData = spellData;
            this.featureUnlocker = featureUnlocker;
            grantedOwnables = new Dictionary<OwnableKey, int>();
        }

        public IEnumerable<Ownable> GrantedOwnables
        {
            get
            {
                // Built fresh on each read from the tally. The Ownable objects it returns are new,
                // not the ones passed to Grant.
                var ownables = new List<Ownable>();
                foreach (var ownable in grantedOwnables)
                {
                    if (ownable.Key.Type == OwnableType.PlayerAttribute)
                        continue;

                    ownables.Add(new Ownable(ownable.Key.Reference, ownable.Key.Type, ownable.Value));
                }

                return ownables;
            }
        }

        public void Grant(Ownable ownable)
        {
            // A null, invalid or zero-quantity ownable does nothing at all: no store write, no
            // tally and no notification.
            if (ownable == null || !ownable.IsValid() || ownable.Quantity == 0)
                return;

            Log.Logic("Granting: " + ownable);

            if (ownable.TypeEnum == OwnableType.Spell)
            {
                spellData.Grant(ownable as Arithmagic.Data.Models.Spell);
            }
            else
            {
                playerData.Grant(ownable);
            }

            var key = ownable.Key;
            // The first grant of a key starts from 0. For example, granting 3 and then 2 of the
            // same key leaves 5.
            if (!grantedOwnables.ContainsKey(key))
                grantedOwnables[key] = 0;
            grantedOwnables[key] += ownable.Quantity;

            featureUnlocker.NotifyItemGranted(key.Type, key.Reference, ownable.Quantity);
        }
    }
}
