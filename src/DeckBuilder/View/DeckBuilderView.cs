/*
 * Holds the deck builder screen's widgets and switches it between a deck mode (pool list) and a
 * shop mode. Initialize fills the deck, pool and purchase list child views, wires both tabs to
 * ClickShop, and starts in deck mode. The mode is not kept in a field: InShopMode reads the shop
 * tab animator's "Active" bool, which ToggleShop and ToggleShopButton write. The Click methods
 * only dispatch signals, and a mediator decides what each one does.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.DeckBuilder.View {

  public class DeckBuilderView : EventView {

    [SerializeField]
    private Text header;

    [SerializeField]
    private PoolView poolView;

    [SerializeField]
    private DeckView deckView;

    [SerializeField]
    private SpellPurchaseListView purchaseListView;

    [SerializeField]
    private GameObject spellShopView;

    [SerializeField]
    private GameObject spellPoolView;

    [SerializeField]
    private GameObject shopNewIndicator;

    [SerializeField]
    private Button saveButton;

    [SerializeField]
    private GameObject shopButton;

    [SerializeField]
    private ButtonWrapper deckTab;

    [SerializeField]
    private ButtonWrapper shopTab;

    [SerializeField]
    private Animator deckTabAnimator;

    [SerializeField]
    private Animator shopTabAnimator;

    /// <summary>
    /// Holds the last value given to ToggleSaveableState. ToggleShop combines it with the new mode
    /// to decide whether the save button can be pressed.
    /// </summary>
    private bool deckSaveable;

    /// <summary>
    /// The getter and both setters use this one hash, so both tab animators need a bool parameter
    /// with this name.
    /// </summary>
    private static readonly int TabActive = Animator.StringToHash("Active");
    public ClickedSignal saveSignal = new ClickedSignal();

    public ClickedSignal shopSignal = new ClickedSignal();

    public ClickedSignal resetSignal = new ClickedSignal();
    public ClickedSignal backSignal = new ClickedSignal();

    /// <summary>
    /// The mode is read back from the animator. After ToggleShopButton(false), for example, this
    /// reports deck mode even though ToggleShopButton leaves the shop and pool panels as they were.
    /// </summary>
    public bool InShopMode {
      get {
        return shopTabAnimator.GetBool(TabActive);
      }
    }

    /// <summary>
    /// Both tabs call ClickShop, so either tab raises the same shop signal. The new-purchase
    /// indicator is shown if any purchase entry is flagged new. ToggleShop(false) forces deck mode
    /// whatever state the animators were in.
    /// </summary>
    public void Initialize(IEnumerable<DeckSpell> deckSpells, IEnumerable<PoolSpell> poolSpells, List<PurchaseViewData> purchaseData, int minimum, int softCurrency) {
      deckView.Initialize(deckSpells, minimum);
      poolView.Initialize(poolSpells);
      purchaseListView.Initialize(purchaseData, softCurrency);
      deckTab.SetAction(ClickShop);
      shopTab.SetAction(ClickShop);
      shopNewIndicator.SetActive(purchaseData.Exists(p => p.NewPurchase));
      ToggleShop(false);
    }

    public void ToggleShopButton(bool on) {
      shopButton.SetActive(on);
      shopTabAnimator.SetBool(TabActive, false);
    }

    public void ClickSave() {
      saveSignal.Dispatch();
    }

    public void ClickReset() {
      resetSignal.Dispatch();
    }

    public void ClickShop() {
      // Clicks are dropped while the shop button object is inactive. Because both tabs route here,
      // this also silences the tabs.
      if (shopButton.activeSelf) {
        shopSignal.Dispatch();
      }
    }

    public void ClickBack() {
      backSignal.Dispatch();
    }

    public void ToggleSaveableState(bool saveable) {
      deckSaveable = saveable;
      saveButton.interactable = saveable;
    }

    public void ToggleShopMode() {
      ToggleShop(!InShopMode);
    }

    private void ToggleShop(bool newShopModeState) {
      // In shop mode the save button is always interactable. In deck mode it follows deckSaveable.
      // For example, with deckSaveable false, entering the shop enables the button and leaving
      // disables it again.
      saveButton.interactable = deckSaveable || newShopModeState;
      spellPoolView.gameObject.SetActive(!newShopModeState);
      spellShopView.SetActive(newShopModeState);
      shopTabAnimator.SetBool(TabActive, newShopModeState);
      deckTabAnimator.SetBool(TabActive, !newShopModeState);

      // Entering the shop hides the new-purchase indicator, and leaving does not bring it back.
      if (newShopModeState) {
        header.text = "SpellShop";
        shopNewIndicator.SetActive(false);
      } else {
        header.text = "SpellBook";
      }
    }
  }

}
