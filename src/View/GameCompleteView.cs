/*
 * Gives the game-complete panel the same button wiring as the easy-mode panel, minus the
 * difficulty switch and with no mediator. Credits instantiates and opens a credits view, review
 * opens the store page, and each close button destroys the panel.
 */
using Arithmagic.WorldMap;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.View
{
    public class GameCompleteView : MonoBehaviour
    {
        [SerializeField] private ButtonWrapper reviewButton;
        [SerializeField] private ButtonWrapper creditsButton;
        [SerializeField] private ButtonWrapper[] closeButtons;
        [SerializeField] private PrefabInstantiator creditsPrefabber;

        private void Start()
        {
            creditsButton.SetAction(ShowCredits);
            reviewButton.SetAction(OpenStorePage);

            closeButtons.ForEach(b => b.SetAction(() => { Destroy(gameObject); }));
        }

        private void ShowCredits()
        {
            var creditsView = creditsPrefabber.InstantiateOne<CreditsView>();
            creditsView.Open();
        }

        private void OpenStorePage()
        {
            Helper.OpenStorePage();
        }
    }
}
