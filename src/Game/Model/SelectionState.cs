/*
 * Holds at most one selected entity id, with null meaning none. Select and Deselect only change
 * the stored value and notify nobody.
 */
namespace Arithmagic.Game.Model
{
    public interface ISelectionState
    {
        int? Selected { get; }
        void Select(int id);
        void Deselect();
    }

    public class SelectionState : ISelectionState
    {
        private int? selected;
        public int? Selected { get { return selected; } }

        public void Select(int id)
        {
            selected = id;
        }

        public void Deselect()
        {
            selected = null;
        }
    }
}
