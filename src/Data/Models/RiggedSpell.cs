/*
 * A fixed spell made of operator and type strings and a value. SpellTypeEnum parses Type on every
 * read and throws for an unknown name.
 */
using System;

namespace Arithmagic.Data.Models
{
	[Serializable]
	public class RiggedSpell
	{
		public string Operator;
		public string Type;
		public int Value;

		public RiggedSpell(string op, string type, int value)
		{
			this.Operator = op;
			this.Type = type;
			this.Value = value;
		}

		public SpellType SpellTypeEnum { get { return (SpellType)Enum.Parse(typeof(SpellType), Type); } }
	}
}
