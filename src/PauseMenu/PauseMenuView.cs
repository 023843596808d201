/*
 * Holds the pause menu panel and turns its two button clicks into signals for PauseMenuMediator,
 * which opens and shuts the panel through Toggle.
 */
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// The battle's pause menu: resume and main-menu buttons on a menu that starts shut.
    /// </summary>
    public class PauseMenuView : EventView
    {
        [SerializeField] GameObject menu;
        [SerializeField] ButtonWrapper resumeButton;
        [SerializeField] ButtonWrapper mainMenuButton;

        public readonly ClickedSignal resumeClickedSignal = new ClickedSignal();
        public readonly ClickedSignal mainMenuClickedSignal = new ClickedSignal();

        /// <summary>
        /// Reads the panel's own active flag, so it follows Toggle and Awake without any separate
        /// state.
        /// </summary>
        public bool IsOpen => menu.activeSelf;

        protected override void Awake()
        {
            base.Awake();
            resumeButton.SetAction(resumeClickedSignal.Dispatch);
            mainMenuButton.SetAction(mainMenuClickedSignal.Dispatch);
            // The menu is shut at start, so IsOpen is false until the first open request.
            menu.SetActive(false);
        }

        public void Toggle(bool open)
        {
            menu.SetActive(open);
        }
    }
}
