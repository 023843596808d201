/*
 * Shows one owned spell with how many copies are in the deck versus owned, plus add, subtract and
 * info buttons. Initialize records the reference, sets the new-spell marker, spawns the icon into
 * the container and sets the counts. SetQuantity is the single place that updates labels, colour
 * and button states. AddToDeck and RemoveFromDeck change the deck count relative to its cached
 * value.
 */
using Arithmagic.Common.Signals;
using Arithmagic.Data.Models;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Arithmagic.DeckBuilder.View {

  public class PoolSpellView : EventView {

    [SerializeField]
    private Color maxInDeckColor;
    
    [SerializeField]
    private Color lessThanMaxInDeckColor;

    [SerializeField]
    private Text quantityInTotal;
    
    [SerializeField]
    private Text quantityInDeck;
    
    [SerializeField]
    private Button addButton;
    
    [SerializeField]
    private Button subtractButton;
    
    [SerializeField]
    private SlottedSpell deckSpellContainer;

    [SerializeField]
    private SpellIconViews spellIconViews;

    [SerializeField]
    private GameObject newIndicator;

    /// <summary>
    /// These cached counts let AddToDeck and RemoveFromDeck apply deltas. Neither of those methods
    /// changes the total.
    /// </summary>
    private int deckQuantity;
    private int totalQuantity;

    public OwnableReference Reference { get; private set; }

    /// <summary>
    /// This is the container holding the spawned icon. The mediator sends it as the object for the
    /// info view to highlight.
    /// </summary>
    public GameObject CustomSpell {
      get { return deckSpellContainer.gameObject; }
    }

    public Transform SubtractButton {
      get { return subtractButton.transform; }
    }

    public ClickedSignal infoSignal = new ClickedSignal();
    public ClickedSignal addSignal = new ClickedSignal();
    public ClickedSignal subtractSignal = new ClickedSignal();

    public void Initialize(PoolSpell spellData) {
      Reference = spellData.Reference;
      newIndicator.SetActive(spellData.New);
      Object.Instantiate(spellIconViews.Get(spellData.Reference), deckSpellContainer.transform, false);
      SetQuantity(spellData.DeckQuantity, spellData.TotalQuantity);
    }

    /// <summary>
    /// With deck 2 of total 3, the label uses the less-than-max colour and both buttons are
    /// enabled. With 3 of 3, it switches to the max colour and add is disabled. With 0, subtract is
    /// disabled.
    /// </summary>
    public void SetQuantity(int deck, int total) {
      deckQuantity = deck;
      totalQuantity = total;
      quantityInDeck.text = deck.ToString();
      quantityInTotal.text = total.ToString();

      if (deck < total) {
        quantityInDeck.color = lessThanMaxInDeckColor;
      } else {
        quantityInDeck.color = maxInDeckColor;
      }

      addButton.interactable = deck < total;
      subtractButton.interactable = deck > 0;
    }

    public void ClickAdd() {
      addSignal.Dispatch();
    }

    public void ClickSubtract() {
      subtractSignal.Dispatch();
    }

    public void ClickInfo() {
      infoSignal.Dispatch();
    }

    /// <summary>
    /// Only the deck count moves, by the given quantity; the owned total is passed through as it
    /// is.
    /// </summary>
    public void AddToDeck(int quantity) {
      SetQuantity(deckQuantity + quantity, totalQuantity);
    }

    public void RemoveFromDeck(int quantity) {
      SetQuantity(deckQuantity - quantity, totalQuantity);
    }
  }

}
