/*
 * Keeps a row of SpawnPoint containers under container and puts new spell objects into them.
 * PrepopulateContainers sets how many containers there are. AddSpell creates a spell from
 * spellPrefab and gives its SpellView the container to use, and GetSpell reads the SpellView
 * placed under a container by index.
 */
using System.Collections.Generic;
using Arithmagic.Game.Model;
using UnityEngine;
using Random = UnityEngine.Random;
using Arithmagic.Game.Common;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View
{
    public class ManaPoolView : EventView
    {
        [SerializeField] private SpawnPoint spellContainerPrefab = null;
        [SerializeField] private GameObject spellPrefab = null;
        [SerializeField] private Transform container = null;

        // where spells can be added
        private List<SpawnPoint> spellContainers = new List<SpawnPoint>();

        /// <summary>
        /// Cuts the containers down to count, destroying any extras from the end, then adds new ones
        /// up to count. Existing containers keep their indices and names.
        /// </summary>
        public void PrepopulateContainers(int count)
        {
            if (count < spellContainers.Count)
            {
                var newContainers = new List<SpawnPoint>();
                for(var i = 0; i < spellContainers.Count; i++)
                {
                    if(i < count)
                    {
                        newContainers.Add(spellContainers[i]);
                    }
                    else
                    {
                        // Unity's Destroy takes effect at the end of the frame, but the container
                        // has already left the list, so later calls never pick it.
                        Destroy(spellContainers[i].gameObject);
                    }
                }

                spellContainers = newContainers;
            }

            //add in new spawn points
            for (var id = spellContainers.Count; id < count; id++)
            {
                // Names carry the list index; growing from 3 to 5 containers adds "Spell Container
                // 3" and "Spell Container 4".
                var spellContainer = Instantiate(spellContainerPrefab, container, false);
                spellContainer.name = "Spell Container " + id;
                spellContainers.Add(spellContainer);
            }
        }

        public void AddSpell(ISpell spell)
        {
            //get next available spawn point
            var spawnPoint = GetNextAvailableSpellContainer();
            var newSpellGameObject = Instantiate(spellPrefab);
            var view = newSpellGameObject.GetComponent<SpellView>();

            view.Initialize(spell, spawnPoint);
        }

        public SpellView GetSpell(int index)
        {
            // An index past the end gives null rather than throwing, and a container with no
            // SpellView child also gives null.
            if (index >= spellContainers.Count) return null;
            var sp = spellContainers[index];

            return sp.GetComponentInChildren<SpellView>();
        }

        private SpawnPoint GetNextAvailableSpellContainer()
        {
            // The first choice is a container whose queue slot is free, even if it already holds a
            // spell. A container with no current spell is used only when every queue is taken.
            foreach (var spawnPoint in this.spellContainers)
            {
                if(!spawnPoint.QueueFull)
                {
                    return spawnPoint;
                }
            }

            foreach (var spawnPoint in this.spellContainers)
            {
                if (!spawnPoint.Full)
                {
                    return spawnPoint;
                }
            }

            // With every container both full and queued, the first one is reused.
            Debug.LogError("Could not find spawn point for spell - using first one");
            return this.spellContainers[0];
        }
    }
}
