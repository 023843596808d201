/*
 * Serializable name and URL pair.
 */
using System;

[Serializable]
public struct NamedLink
{
		public string name;
		public string url;
}
