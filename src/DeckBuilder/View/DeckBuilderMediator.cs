/*
 * Connects the deck builder screen to the rest of the app. Clicks raised by the injected view
 * become save, reset, refresh or main-menu signal dispatches. Incoming saveable-state and
 * show-deck signals are passed back into the view. Save and reset are ignored while the view
 * reports shop mode. The shop button either enters the shop or, once there, asks for a deck
 * refresh. The same handlers are attached in OnRegister and detached in OnRemove.
 */
using Arithmagic.PauseMenu;
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View {

  public class DeckBuilderMediator : EventMediator {

    [Inject]
    public DeckBuilderView view { get; set; }

    [Inject]
    public MainMenuSignal mainMenuSignal { get; set; }

    [Inject]
    public MTVSaveableStateUpdateSignal saveableStateUpdateSignal { get; set; }

    [Inject]
    public MTVShowDeckSignal showDeckSignal { get; set; }

    [Inject]
    public VTMRefreshDeckRequest refreshDeckRequestSignal { get; set; }

    [Inject]
    public VTMSaveDeckRequest saveRequestSignal { get; set; }

    [Inject]
    public VTMResetDeckRequest resetRequestSignal { get; set; }

    public override void OnRegister() {
      view.saveSignal.AddListener(OnSave);
      view.resetSignal.AddListener(OnReset);
      view.backSignal.AddListener(OnBack);
      view.shopSignal.AddListener(OnShop);
      saveableStateUpdateSignal.AddListener(OnSaveableStateUpdate);
      showDeckSignal.AddListener(OnShowDeck);
    }

    public override void OnRemove() {
      view.saveSignal.RemoveListener(OnSave);
      view.resetSignal.RemoveListener(OnReset);
      view.backSignal.RemoveListener(OnBack);
      view.shopSignal.RemoveListener(OnShop);
      saveableStateUpdateSignal.RemoveListener(OnSaveableStateUpdate);
      showDeckSignal.RemoveListener(OnShowDeck);
    }

    /// <summary>
    /// A shop click while already in shop mode does not toggle back; it dispatches a refresh
    /// request instead. In this mediator, the only way out of shop mode is OnShowDeck.
    /// </summary>
    private void OnShop() {
      if (view.InShopMode) {
        refreshDeckRequestSignal.Dispatch();
      } else {
        view.ToggleShopMode();
      }
    }

    private void OnBack() {
      mainMenuSignal.Dispatch();
    }

    /// <summary>
    /// Reset and save only act in deck mode, so clicks on those buttons while the shop is showing
    /// dispatch nothing.
    /// </summary>
    private void OnReset() {
      if (!view.InShopMode) {
        resetRequestSignal.Dispatch();
      }
    }

    private void OnSave() {
      if (!view.InShopMode) {
        saveRequestSignal.Dispatch();
      }
    }

    private void OnSaveableStateUpdate(bool saveable) {
      view.ToggleSaveableState(saveable);
    }

    /// <summary>
    /// This handler only ever leaves shop mode. If the view is already showing the deck, the signal
    /// has no effect.
    /// </summary>
    private void OnShowDeck() {
      if (view.InShopMode) {
        view.ToggleShopMode();
      }
    }

  }

}
