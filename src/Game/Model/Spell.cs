/*
 * A spell is a number card with an id, an operator, an effect, a value and an owner reference.
 * Only Flip can change it after construction, and Flip alters only the operator. Combine merges
 * exactly two spells into a new one. It orders the pair by operator, builds a BRATETEC.Expression
 * from them, and chooses the result operator by branch. It then stores the absolute value, capped
 * at CAP, so the sign lives only in the operator.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Arithmagic.Game.Model {

	public class Spell : ISpell {

		/// <summary>
		/// Upper bound for a combined spell's value; Combine clamps the absolute result to it.
		/// </summary>
		public const int CAP = 99;

		// Sort order for Expression creation such that it is exactly
		// the same result as combining the spells in left->right
		// order
		private static readonly Dictionary<BRATETEC.Operator, int> sortOrders =
			new Dictionary<BRATETEC.Operator, int> {
				{ BRATETEC.Operator.Addition, 1},
				{ BRATETEC.Operator.Subtraction, 2},
				{ BRATETEC.Operator.Multiplication, 3},
				{ BRATETEC.Operator.Division, 4},
			};

		public Spell(int id, BRATETEC.Operator op, SpellEffect effect, int value, OwnableReference reference) {
			Id = id;
			Operator = op;
			Effect = effect;
			Reference = reference;
			Value = value;
		}

		public OwnableReference Reference {get; private set;}

		public BRATETEC.Operator Operator {get; private set;}

		public SpellType Type { get { return Effect.Type; } }

		public int Value {get; private set;}

		public int Id {get; private set;}

		public SpellEffect Effect {get; private set;}

		public static ISpell Combine(int newId, IEnumerable<ISpell> spells) {
			var spellList = new List<ISpell>(spells);

			// Any count other than two throws, including an empty sequence.
			if (spellList.Count != 2) {
				throw new ArgumentException("Invalid number of spells to combine: " + spellList.Count);
			}

			// After sorting, s1 has the lowest operator order (Addition first, Division last) and
			// decides the branch below. An operator missing from sortOrders throws
			// KeyNotFoundException. List.Sort is not stable, so the relative order of two spells
			// with the same operator is not guaranteed.
			spellList.Sort(
				(x, y) => {
					int orderX = sortOrders[x.Operator];
					int orderY = sortOrders[y.Operator];
					return orderX.CompareTo(orderY);
				});

			int result = 0;
			BRATETEC.Operator finalOperator;
			ISpell s1 = spellList[0];
			ISpell s2 = spellList[1];
			// A non-Attack effect on s1 wins; otherwise s2's effect is used, so two Attack spells
			// keep s2's effect.
			var effect = (s1.Type != SpellType.Attack) ? s1.Effect : s2.Effect;
			// The owner follows the spell that supplied the effect. If both effects compare equal,
			// s1's reference is kept.
			var owner = (s1.Effect == effect) ? s1.Reference : s2.Reference;
			BRATETEC.Expression expression;

			if (s1.Operator == BRATETEC.Operator.Addition) {
				expression = new BRATETEC.Expression(s1.Value, s2.Operator, s2.Value);
				// Positive spell results in addition operator,
				// negative results in subtraction
				finalOperator = (expression.Value() >= 0) ?
					BRATETEC.Operator.Addition : BRATETEC.Operator.Subtraction;
			} else if (s1.Operator == BRATETEC.Operator.Subtraction) {
				// s1 is negated so that a subtraction spell enters the expression as a negative
				// value. For example, s1 = −5 and s2 = ×2 give Expression(−5, Multiplication, 2);
				// if its value is negative, the result is a Subtraction spell.
				expression = new BRATETEC.Expression(-s1.Value, s2.Operator, s2.Value);
				finalOperator = (expression.Value() >= 0) ?
					BRATETEC.Operator.Addition : BRATETEC.Operator.Subtraction;
			} else if (s1.Operator == BRATETEC.Operator.Multiplication) {
				// s2 is here either a Multiplication or a Division, and the result is a
				// Multiplication either way.
				expression = new BRATETEC.Expression(s1.Value, s2.Operator, s2.Value);
				finalOperator = BRATETEC.Operator.Multiplication;
			} else {
				// Reaching this branch means both spells are Division. Their values are joined
				// with Multiplication, and the result stays a Division spell.
				expression = new BRATETEC.Expression(s1.Value, BRATETEC.Operator.Multiplication, s2.Value);
				finalOperator = BRATETEC.Operator.Division;
			}

			// For example, a value of −7 becomes 7 (the sign was already recorded as Subtraction),
			// and a value of 150 is capped to 99.
			result = Math.Min(CAP, Math.Abs(expression.Value()));

			return new Spell(newId, finalOperator, effect, result, owner);
		}

		public override string ToString() {
			return Operator.Representation() + " " + Value;
		}

		/// <summary>
		/// Mutates the spell in place and leaves Value unchanged.
		/// </summary>
		public void Flip() {
			Operator = Operator.Opposite();
		}
		 
	}
}
