using Arithmagic.Common;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.View
{
    /// <summary>
    /// One purchase row with its buy button. Without a custom view it shows the item's name, its
    /// value now, what the next purchase adds and its cost; at the last purchase the buy button is
    /// disabled and the next value and cost are hidden.
    /// </summary>
    public class PurchaseView : EventView
    {
        [SerializeField] private CustomPurchaseView customView;
        [SerializeField] private Text nameText;
        [SerializeField] private TweeningText totalValue;
        [SerializeField] private TweeningText nextValue;
        [SerializeField] private GameObject costObject;
        [SerializeField] private TweeningText cost;
        [SerializeField] private Button buyButton;

        public ClickedSignal buySignal = new ClickedSignal();

        public Upgrade Upgrade { get; private set; }
        public Transform BuyButton { get { return buyButton.transform; } }
        public Transform TotalValue { get { return totalValue.transform; } }

        public void Initialize(PurchaseViewData data)
        {
            Upgrade = new Upgrade(data.Type, data.OwnableReference);
            buyButton.interactable = !data.AtMaxUpgrade;

            if (customView != null)
            {
                customView.Initialize(data);
                return;
            }

            nameText.text = data.OwnableReference.ToString();
            totalValue.SetValue(string.Empty, data.BaseValue);
            nextValue.gameObject.SetActive(!data.AtMaxUpgrade);
            costObject.SetActive(data.TotalCost != null);
            if (!data.AtMaxUpgrade)
            {
                nextValue.SetValue(data.NextValue < 0 ? string.Empty : "+", data.NextValue);
            }
            if (data.TotalCost != null)
            {
                cost.SetValue(string.Empty, data.TotalCost.Quantity);
            }
        }

        public void ClickBuy()
        {
            buySignal.Dispatch();
        }
    }
}
