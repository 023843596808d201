/*
 * Reports whether a review prompt is eligible and marks the prompt as seen.
 */
namespace Arithmagic.Model
{
    public interface IReviewPromptLogic
    {
        bool EligibleForPrompt { get; }

        void MarkPromptSeen();
    }
}
