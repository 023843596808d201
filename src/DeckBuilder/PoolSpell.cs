namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// An owned spell in the pool: how many copies are owned and how many of them are in the deck.
    /// </summary>
    public class PoolSpell {
        public OwnableReference Reference;
        public bool New;
        public int DeckQuantity;
        public int TotalQuantity;
    }
}
