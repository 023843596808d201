/*
 * An owned item identified by a reference string, a type string and a quantity. The enum
 * properties parse those strings lazily and cache the result. Their private setters write the enum
 * and its string form together, so both views agree.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Ownable
    {
        public string Reference;
        public string Type;
        public int Quantity;

        /// <summary>
        /// Caches of the parsed enums. They stay null until the first read, or until an enum
        /// constructor sets them.
        /// </summary>
        OwnableReference? reference;
		OwnableType? type;

        public Ownable() { }

        public Ownable(string reference, string type, int quantity)
        {
            this.Reference = reference;
            this.Type = type;
            this.Quantity = quantity;
        }

        public Ownable(OwnableReference reference, OwnableType type, int quantity)
        {
            this.ReferenceEnum = reference;
            this.TypeEnum = type;
            this.Quantity = quantity;
        }

        /// <summary>
        /// Copies the identity of an existing ownable with a new quantity. It reads the enum
        /// properties, so a source whose strings cannot be parsed throws here.
        /// </summary>
        public Ownable(Ownable ownable, int newQuantity) 
            : this(ownable.ReferenceEnum, ownable.TypeEnum, newQuantity) { }

        /// <summary>
        /// Key and IsMoney both go through the parsing getters, so they throw when the strings do
        /// not name enum members.
        /// </summary>
        public OwnableKey Key { get { return new OwnableKey(ReferenceEnum, TypeEnum); } }

        public bool IsMoney { get { return ReferenceEnum == OwnableReference.SoftCurrency; } }

        public OwnableReference ReferenceEnum
        {
            get
            {
                if (!reference.HasValue)
                {
                    // Parsing happens only once. After the cache is filled, later changes to the
                    // Reference string are not seen.
                    reference = (OwnableReference)Enum.Parse(typeof(OwnableReference), Reference);
                }
                return reference.Value;
            }
            private set
            {
                this.reference = value;
                // Keeps the serialized string in step with the cached enum.
                this.Reference = reference.ToString();
            }
        }

        public OwnableType TypeEnum
        {
            get
            {
                if (!type.HasValue)
                {
                    type = (OwnableType)Enum.Parse(typeof(OwnableType), Type);
                }
                return type.Value;
            }
            private set
            {
                this.type = value;
                this.Type = type.ToString();
            }
        }

        public override string ToString()
        {
            return string.Format("({0} {1}:{2})", Quantity, Reference, Type);
        }

        /// <summary>
        /// Returns false instead of throwing. An empty Reference fails the check, and so does a
        /// Type or Reference that Enum.Parse rejects. Type is tested before Reference.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(Reference))
            {
                return false;
            }

            try
            {
                var parsedType = this.TypeEnum;
            }
            catch
            {
                return false;
            }

            try
            {
                var parsedReference = this.ReferenceEnum;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool Matches(OwnableType type, OwnableReference reference)
        {
            return this.TypeEnum == type && this.ReferenceEnum == reference;
        }
    }
}
