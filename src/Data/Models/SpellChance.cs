/*
 * Weighted option for generating a spell. It holds type and operator strings, a relative weight, a
 * value range and a limit on how many matching spells may be held at once.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class SpellChance
    {
		public string Type;
        public string Operator;
        public int OperatorWeight;
        public RandomValue Values;
        public int Limit;

		public SpellChance() { }

		public SpellChance(string type, string op, int weight, RandomValue values, int limit)
        {
			this.Type = type;
            this.Operator = op;
            this.OperatorWeight = weight;
            this.Values = values;
            this.Limit = limit;
        }

		public SpellType SpellTypeEnum { get { return (SpellType)Enum.Parse(typeof(SpellType), Type); } }

		/// <summary>
		/// A Limit of zero or less means no limit. With Limit 0, for example, the chance can be
		/// picked however many matching spells are held.
		/// </summary>
		public bool NoLimit { get { return Limit <= 0; } }

        public IRandomValueGetter Getter(IRandomValueGenerator random)
        {
            return Values.Getter(random);
        }

		/// <summary>
		/// Hashes by Type and Operator only. Equals also compares weight, limit and Values, so
		/// chances that are equal still hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Type.GetHashCode() + Operator.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var other = obj as SpellChance;
			if(other == null) 
			{
				return false;
			}

			// Values is compared by reference, because RandomValue defines no == operator.
			// SpellGenerator uses chances as dictionary keys, which relies on this Equals and
			// GetHashCode.
			return other.Operator == Operator && other.Type == Type && other.OperatorWeight == OperatorWeight && other.Limit == Limit && other.Values == Values;
		}
    }
}
