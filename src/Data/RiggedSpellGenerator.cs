/*
 * Hands out a fixed list of spells in order, one per Get call. Exhausted becomes true once every
 * spell has been given, and any further call returns null.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;

namespace Arithmagic.Data
{
	public class RiggedSpellGenerator : ISpellGenerator
	{
		private readonly List<RiggedSpell> riggedSpells;
		private int currentSpellIndex = 0;

		public RiggedSpellGenerator(IEnumerable<RiggedSpell> riggedSpells)
		{
			// Copies the incoming sequence, so later changes to the source do not affect the order
			// handed out.
			this.riggedSpells = new List<RiggedSpell>(riggedSpells);
		}

		public bool Exhausted {
			get {
				return currentSpellIndex >= riggedSpells.Count;
			}
		}

		public ISpell Get(int id, IEnumerable<ISpell> currentSpells)
		{
			var spellIndex = this.currentSpellIndex;
			if (this.currentSpellIndex >= riggedSpells.Count)
			{
				return null;
			}
			++this.currentSpellIndex;
			var rigged = riggedSpells[spellIndex];

			var op = OperatorExtensions.Parse(rigged.Operator);
			var value = rigged.Value;
			// The magnitude is fixed at 1, and every spell is tagged BasicAdditionSpell whatever
			// its operator.
			return new Arithmagic.Game.Model.Spell(id, op, new SpellEffect(rigged.SpellTypeEnum, 1), value, OwnableReference.BasicAdditionSpell);
		}
	}
}
