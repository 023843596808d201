namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// A spell in the deck with its number of copies.
    /// </summary>
    public class DeckSpell {
        public OwnableReference Reference;
        public int Quantity;
    }
}
