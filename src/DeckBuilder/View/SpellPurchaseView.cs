/*
 * Fills one purchasable spell upgrade entry from PurchaseViewData. Name, description and text
 * colour come from the serialized description table, matched on the spell reference, and the icon
 * prefab is cloned into a container. The amount, upgrade and cost fields are shown or hidden
 * according to the upgrade state. Clicking info raises infoSignal; the mediator answers it with
 * Reference and the icon container, so both are meaningful only after Initialize has run.
 */
using System;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.View;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.DeckBuilder.View
{
    public class SpellPurchaseView : Arithmagic.View.CustomPurchaseView
    {
        [SerializeField] private SpellPurchaseDescription[] spellPurchaseDescriptions;
        [SerializeField] private SpellIconViews spellPrefabs;
        [SerializeField] private Transform spellIconContainer;
        [SerializeField] private Text spellName;
        [SerializeField] private Text spellDescription;
        
        [Header("Total Amount")]
        [SerializeField] private TweeningText totalAmount;
        [SerializeField] private Text totalAmountTxt;
        
        [Header("Upgrade Amount")]
        [SerializeField] private GameObject additionalAmountContainer;
        [SerializeField] private TweeningText additionalValue;
        
        [Header("Cost")]
        [SerializeField] private TweeningText cost;
        [SerializeField] private GameObject costObject;
        
        public ClickedSignal infoSignal = new ClickedSignal();

        /// <summary>
        /// Set by Initialize and read by the mediator when info is clicked.
        /// </summary>
        public OwnableReference Reference { get; private set; }
        public GameObject Icon { get { return spellIconContainer.gameObject; } }

        public override void Initialize(PurchaseViewData data)
        {
            Reference = data.OwnableReference;
            spellName.text = GetSpellName(data.OwnableReference);
            spellDescription.text = GetSpellDescription(data.OwnableReference);
            totalAmountTxt.color = GetSpellColor(data.OwnableReference);
            // Passing false keeps the prefab's local position and scale relative to the container
            // rather than its world placement.
            Instantiate(spellPrefabs.Get(data.OwnableReference), spellIconContainer, false);
            // An empty prefix shows the base value bare, while the next value below is prefixed
            // with "+".
            totalAmount.SetValue(string.Empty, data.BaseValue);
            
            // At max upgrade, both cost and upgrade amount are hidden. Below max, cost shows only
            // when TotalCost exists: with AtMaxUpgrade false and TotalCost null, cost is hidden
            // but "+NextValue" still appears.
            if (data.AtMaxUpgrade)
            {
                costObject.SetActive(false);
            }
            else if (data.TotalCost != null)
            {
                costObject.SetActive(true);
                cost.SetValue(string.Empty, data.TotalCost.Quantity);
            }
            else
            {
                costObject.SetActive(false);
            }
            
            additionalAmountContainer.SetActive(!data.AtMaxUpgrade);
            if (!data.AtMaxUpgrade)
            {
                additionalValue.SetValue("+", data.NextValue);
            }
        }

        /// <summary>
        /// All three lookups linearly search for the first entry whose SpellReference equals the
        /// reference, so each displayed spell is expected to have an entry in
        /// spellPurchaseDescriptions.
        /// </summary>
        private string GetSpellDescription(OwnableReference ownableReference)
        {
            return Array.Find(spellPurchaseDescriptions, desc => desc.SpellReference == ownableReference).Description;
        }

        private string GetSpellName(OwnableReference ownableReference)
        {
            return Array.Find(spellPurchaseDescriptions, desc => desc.SpellReference == ownableReference).Name;
        }
        
        private Color GetSpellColor(OwnableReference ownableReference)
        {
            return Array.Find(spellPurchaseDescriptions, desc => desc.SpellReference == ownableReference).Color;
        }

        /// <summary>
        /// Raises infoSignal, which reaches the mediator only while it is registered.
        /// </summary>
        public void ClickInfo()
        {
            infoSignal.Dispatch();
        }
    }
}
