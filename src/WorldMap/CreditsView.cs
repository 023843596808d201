/*
 * Shows a credits panel that opens and closes by toggling its own GameObject, and on first
 * activation wires its close, website and store buttons and builds one link per configured
 * attribution.
 */
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class CreditsView : MonoBehaviour
    {
        [SerializeField]
        private PrefabInstantiator attributionPrefabInstantiator;
        [SerializeField]
        private NamedLink[] attributions;
        [SerializeField]
        private ButtonWrapper websiteButton;
        [SerializeField]
        private ButtonWrapper reviewButton;
        [SerializeField]
        private ButtonWrapper[] closeButtons;

        public void Open()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Unity calls Start only once, on the first frame the object is active, so the attribution
        /// links are built a single time however often the panel is reopened.
        /// </summary>
        private void Start()
        {
            closeButtons.ForEach(btn => { btn.SetAction(Close); });
            foreach (var attribution in attributions)
            {
                var attributionLink = attributionPrefabInstantiator.InstantiateOneOfMany<LinkText>();
                attributionLink.Initialize(attribution.name, attribution.url);
            }
            websiteButton.SetAction(Helper.OpenWebsite);
            reviewButton.SetAction(Helper.OpenStorePage);
        }
    }
}
