/*
 * Connects the mana pool update signal to the pool view. Each update first resizes the containers
 * to maxSpells and then adds the spell, so a container exists before AddSpell looks for one.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View
{
    public class ManaPoolMediator : EventMediator
    {
        [Inject] public ManaPoolView view { get; set; }
        [Inject] public ManaPoolUpdateSignal manaPoolUpdateSignal { get; set; }

        public override void OnRegister()
        {
            manaPoolUpdateSignal.AddListener(UpdateManaPool);
        }

        public override void OnRemove()
        {
            manaPoolUpdateSignal.RemoveListener(UpdateManaPool);
        }

        private void UpdateManaPool(ISpell spell, int maxSpells)
        {
            view.PrepopulateContainers(maxSpells);
            view.AddSpell(spell);
        }
    }
}
