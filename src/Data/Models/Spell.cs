/*
 * An Ownable of type Spell that adds an effect type, an operator string, a value range and an
 * auto-slot flag. The enum properties parse their strings on every read.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Spell : Ownable
    {
		public string EffectType;
        public string Operator;
        public RandomValue Values;
		public bool AutoSlot;

		public Spell() { }

        /// <summary>
        /// The type argument fills EffectType, not the ownable Type. The base constructor sets the
        /// ownable Type to Spell.
        /// </summary>
        public Spell(OwnableReference reference, string type, string op, RandomValue values, int quantity, bool autoSlot) : base(reference, OwnableType.Spell, quantity)
        {
			this.EffectType = type;
            this.Operator = op;
            this.Values = values;
			this.AutoSlot = autoSlot;
        }

		public SpellType SpellTypeEnum { get { return (SpellType)Enum.Parse(typeof(SpellType), EffectType); } }

		public BRATETEC.Operator OperatorEnum { get { return OperatorExtensions.Parse(Operator); } }

        public IRandomValueGetter Getter(IRandomValueGenerator random)
        {
            return Values.Getter(random);
        }

		/// <summary>
		/// The hash uses only EffectType and Operator, a subset of what Equals compares, so spells
		/// that are equal still share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return EffectType.GetHashCode() + Operator.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var other = obj as Spell;
			if(other == null) 
			{
				return false;
			}

			// Values is compared by reference here, because RandomValue overrides Equals but
			// defines no == operator. Base fields such as Quantity are not compared.
			return other.Operator == Operator && other.EffectType == EffectType && other.Values == Values;
		}
	}
}
