/*
 * Links a model reference to a view reference. Model names a ModelType member, and ModelEnum
 * parses it on each read, so it throws for an unknown name.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class ViewMapping
	{
		public string Model;
		public string Reference;
		public string ViewReference;

		public ViewMapping() { }

		public ViewMapping(string model, string reference, string viewReference)
		{
			this.Model = model;
			this.Reference = reference;
			this.ViewReference = viewReference;
		}

		public enum ModelType
		{
			Encounter
		}

		public ModelType ModelEnum { get { return (ModelType)Enum.Parse(typeof(ModelType), Model); } }
	}
}
