/*
 * Immutable bundle for one tutorial prompt: its text, a position string, the names of items to
 * highlight, and a delay in seconds.
 */
namespace Arithmagic.Game.Common
{
    public struct TutorialData
    {
        public readonly float DelaySeconds;
        public readonly string[] Highlights;
        public readonly string Text;
        public readonly string Position;

        public TutorialData(string text, string position, string[] highlights, float delaySeconds)
        {
            Text = text;
            Position = position;
            Highlights = highlights;
            DelaySeconds = delaySeconds;
        }
    }
}
