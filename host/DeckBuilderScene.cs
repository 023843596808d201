// The deck builder scene: the spell book (deck strip and pool) and the spell shop, with the
// prefabs that its lists instantiate.
using System;
using System.Linq;
using Arithmagic;
using Arithmagic.DeckBuilder;
using Arithmagic.DeckBuilder.View;
using Arithmagic.View;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The root stays inactive while its children, prefabs and field values are built, and is
        /// activated only as the last step. Under the engine's rules, its components do not wake
        /// until every field they read has been filled in.
        /// </summary>
        private static void DeckBuilder()
        {
            Global();
            var root = new GameObject("Root");
            root.SetActive(false);
            root.AddComponent<DeckBuilderRoot>();
            root.AddComponent<Canvas>();
            var view = Add<DeckBuilderView>(root, "DeckBuilderView");
            // saveButton is a Button the view's field already holds. The reset and back buttons
            // are new children that no field refers to, so only their ClickCall ties them to the
            // view.
            Click(Get<Button>(view, "saveButton"), view, "ClickSave");
            Click(Add<Button>(view.gameObject, "resetButton"), view, "ClickReset");
            Click(Add<Button>(view.gameObject, "backButton"), view, "ClickBack");
            // Get<GameObject> gives the field's object even when the field holds a component, so
            // shopButton gains a Button either way.
            Click(Get<GameObject>(view, "shopButton").AddComponent<Button>(), view, "ClickShop");
            Get<GameObject>(view, "shopNewIndicator").AddComponent<Text>().text = "new";

            // This one SpellIconViews asset is shared by the pool rows, the deck cards and the
            // shop rows.
            var icons = SpellIcons();
            var pool = Get<PoolView>(view, "poolView");
            // The pool view is moved under spellPoolView, keeping its local values, so the host's
            // path walk lists it beneath that object.
            pool.transform.SetParent(Get<GameObject>(view, "spellPoolView").transform, false);
            Set(Get<PrefabInstantiator>(pool, "poolSpellInstantiator"), "prefab", PoolSpellPrefab(icons));
            var deck = Get<DeckView>(view, "deckView");
            var card = Engine.CreatePrefab("DeckSpell");
            Set(card.AddComponent<DeckSpellView>(), "spellIconViews", icons);
            Set(Get<PrefabInstantiator>(deck, "deckSpellInstantiator"), "prefab", card);

            var shop = Get<SpellPurchaseListView>(view, "purchaseListView");
            shop.transform.SetParent(Get<GameObject>(view, "spellShopView").transform, false);
            Set(Get<PrefabInstantiator>(shop, "viewPrefabber"), "prefab", SpellPurchasePrefab(icons));

            // The info view's four parts go under container, so hiding container hides all of them
            // while the view's own object stays active.
            var info = Add<SpellInfoView>(root, "SpellInfoView");
            var container = Get<GameObject>(info, "container");
            foreach (var field in new[] { "infoText", "distributionChart", "highlightedObjectParent", "infoModal" })
                Get<Component>(info, field).transform.SetParent(container.transform, false);
            Set(info, "closeButtons", new[] { Add<ButtonWrapper>(container, "closeButton") });
            container.SetActive(false);

            // The FTUE view gets the save button's and the deck view's transforms, plus the
            // pointer prefab.
            var ftue = Add<DeckBuilderFTUEView>(root, "DeckBuilderFTUEView");
            Set(ftue, "saveButton", Get<Button>(view, "saveButton").transform);
            Set(ftue, "deckContainer", deck.transform);

            Set(ftue, "pointerPrefab", PointerPrefab());
            Add<CheatView>(root, "CheatView");
            root.SetActive(true);
        }

        /// <summary>One icon a spell: an object named after it that shows its name.</summary>
        private static SpellIconViews SpellIcons()
        {
            var icons = ScriptableObject.CreateInstance<SpellIconViews>();
            // Spells are the OwnableReference members whose names end in "Spell". A member named
            // XSpell gets an icon entry named XSpell whose text also reads XSpell.
            var spells = Enum.GetValues(typeof(OwnableReference)).Cast<OwnableReference>()
                .Where(r => r.ToString().EndsWith("Spell"));
            // ToArray runs the lazy Select once, so each spell gets exactly one icon prefab.
            Set(icons, "elements", spells.Select(spell =>
            {
                var icon = Engine.CreatePrefab("icon");
                icon.AddComponent<Text>().text = spell.ToString();
                return new PrefabDictionaryElement { name = spell.ToString(), prefab = icon };
            }).ToArray());
            return icons;
        }

        /// <summary>A pool row: counts, plus and minus, info, and the "new" mark.</summary>
        private static GameObject PoolSpellPrefab(SpellIconViews icons)
        {
            var prefab = Engine.CreatePrefab("PoolSpell");
            var row = prefab.AddComponent<PoolSpellView>();
            Set(row, "spellIconViews", icons);
            // The add and subtract buttons come from the row's fields, while infoButton is a new
            // child. All three call methods on the same PoolSpellView through ClickCall.
            Click(Get<Button>(row, "addButton"), row, "ClickAdd");
            Click(Get<Button>(row, "subtractButton"), row, "ClickSubtract");
            Click(Add<Button>(prefab, "infoButton"), row, "ClickInfo");
            // The "new" text makes the indicator show up in the printed screen whenever it is
            // active.
            Get<GameObject>(row, "newIndicator").AddComponent<Text>().text = "new";
            return prefab;
        }

        /// <summary>A shop row: the purchase with its buy button and the spell's own view.</summary>
        private static GameObject SpellPurchasePrefab(SpellIconViews icons)
        {
            var prefab = Engine.CreatePrefab("SpellPurchase");
            var row = prefab.AddComponent<PurchaseView>();
            Click(Get<Button>(row, "buyButton"), row, "ClickBuy");
            var spell = Add<SpellPurchaseView>(prefab, "spell");
            // The buy row shows the spell's SpellPurchaseView as its custom view.
            Set(row, "customView", spell);
            Set(spell, "spellPrefabs", icons);
            // Cost and the additional value move under their containers, so turning a container
            // off hides its value with it.
            Get<Component>(spell, "cost").transform.SetParent(Get<GameObject>(spell, "costObject").transform, false);
            Get<Component>(spell, "additionalValue").transform.SetParent(Get<GameObject>(spell, "additionalAmountContainer").transform, false);
            Click(Add<Button>(spell.gameObject, "infoButton"), spell, "ClickInfo");
            // This uses the same name filter as SpellIcons. Each matching spell gets a description
            // with its name, a one-line text and white color.
            var spells = Enum.GetValues(typeof(OwnableReference)).Cast<OwnableReference>().Where(r => r.ToString().EndsWith("Spell"));
            Set(spell, "spellPurchaseDescriptions", spells.Select(r => new SpellPurchaseDescription
            {
                SpellReference = r, Name = r.ToString(), Description = "Adds one " + r + " to your spells.", Color = Color.white,
            }).ToArray());
            return prefab;
        }

        /// <summary>The tutorial's pointing hand.</summary>
        private static Arithmagic.Game.Level.View.Pointer PointerPrefab()
        {
            var prefab = Engine.CreatePrefab("Pointer");
            prefab.AddComponent<Text>().text = "<- here";
            // The Pointer component is returned rather than its GameObject.
            return prefab.AddComponent<Arithmagic.Game.Level.View.Pointer>();
        }

        /// <summary>A button's click entry as a scene file keeps it: it calls the view's method.</summary>
        private static void Click(Button button, MonoBehaviour target, string method)
        {
            // Each call adds its own ClickCall, so a button wired twice calls twice. Target and
            // method are read only at click time, so setting them after AddComponent is enough.
            var call = button.gameObject.AddComponent<ClickCall>();
            call.target = target;
            call.method = method;
        }
    }

    /// <summary>
    /// Stand-in for an onClick entry saved with a scene or prefab: on Awake it makes the button
    /// call the target's method. Instantiated copies keep it, pointing at the copied target.
    /// </summary>
    public class ClickCall : MonoBehaviour
    {
        public MonoBehaviour target;
        public string method;

        private void Awake()
        {
            // A Button is added if the object has none. SendMessage finds the method by name on
            // the target's object at each click.
            gameObject.GetOrAddComponent<Button>().onClick.AddListener(() => target.SendMessage(method));
        }
    }
}
