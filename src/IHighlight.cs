/*
 * Something that can apply a highlight and later revert it.
 */
namespace Arithmagic
{
    public interface IHighlight
    {
        void Apply();

        void Revert();
    }
}
