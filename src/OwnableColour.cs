/*
 * Serializable pairing of an ownable reference with a colour.
 */
using System;
using UnityEngine;

[Serializable]
public struct OwnableColour
{
	public Arithmagic.OwnableReference reference;
	public Color color;
}
