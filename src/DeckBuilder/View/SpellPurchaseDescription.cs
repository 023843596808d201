/*
 * Serializable data that pairs a spell reference with the name, description and Unity color shown
 * for it.
 */
using System;
using UnityEngine;

namespace Arithmagic.DeckBuilder.View
{
    [Serializable]
    public struct SpellPurchaseDescription
    {
        public OwnableReference SpellReference;
        public string Name;
        public string Description;
        public Color Color;
    }
}
