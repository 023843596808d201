using UnityEngine;
using UnityEngine.EventSystems;

namespace Arithmagic
{
    /// <summary>
    /// Opens the game's pages outside the app and answers questions about input.
    /// </summary>
    public static class Helper
    {
        private const string HELP_PAGE_URL = "https://example.org/help";
        private const string WEBSITE_URL = "https://example.org";
        private const string STORE_PAGE_URL = "market://details?id=";

        public static void OpenHelpPage()
        {
            Application.OpenURL(HELP_PAGE_URL);
        }

        public static void OpenWebsite()
        {
            Application.OpenURL(WEBSITE_URL);
        }

        public static void OpenStorePage()
        {
            Application.OpenURL(STORE_PAGE_URL + Application.identifier);
        }

        /// <summary>
        /// True while the pointer is over a UI element, so taps meant for the UI do not reach the
        /// map behind it.
        /// </summary>
        public static bool IsTouchingUI()
        {
            return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
        }
    }
}
