/*
 * Tests the spell book (deck builder) scene through the Game host and checks the deck rules
 * directly through DeckBuilderLogic over the player's spell store. Enter loads the DeckBuilder
 * scene through the console, in a new game unless one is passed in. AfterLevel10 prepares a
 * Challenge save with the levels up to the tenth complete and soft currency granted before
 * entering. It also marks the SpellBook feature unlocked unless the tutorial is wanted. Saved
 * quantities go to GameManager.Instance's stores, which is how the restart and save checks read
 * them back.
 */
using System.Linq;
using Arithmagic;
using Arithmagic.Data.Models;
using Arithmagic.DeckBuilder.Model;
using Host;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shared path prefixes for the shown text; a suffix such as "#2" names the second object with
    /// the same path.
    /// </summary>
    public class DeckBuilderTests
    {
        private const string View = "Root/DeckBuilderView";
        /// <summary>
        /// Pool is the first pool row; "#2" and "#3" after it are the later rows.
        /// </summary>
        private const string Pool = View + "/spellPoolView/poolView/poolSpellInstantiator/PoolSpell(Clone)";
        private const string Shop = View + "/spellShopView/purchaseListView";
        /// <summary>
        /// Row is the first spell purchase row in the shop's list.
        /// </summary>
        private const string Row = Shop + "/viewPrefabber/SpellPurchase(Clone)";

        /// <summary>
        /// The scene is loaded by console command, so Enter can follow any save set up beforehand.
        /// </summary>
        private static Game Enter(Game game = null)
        {
            game = game ?? new Game();
            game.Run("console LoadScene DeckBuilder");
            return game;
        }

        /// <summary>
        /// Challenge difficulty with the levels up to the tenth complete: new spells granted and
        /// the heal spell's purchases open, and 1000 coins.
        /// </summary>
        private static Game AfterLevel10(bool tutorialSeen = true)
        {
            // Difficulty is set first, so the completed levels and coins belong to the Challenge
            // save.
            var game = new Game();
            game.Run("console SettingSetValue GameDifficulty Challenge");
            game.Run("console LevelCompleteUpToInclusive Challenge_Level_10");
            game.Run("console GrantSoftCurrency");
            // With the SpellBook feature unlocked the tutorial does not open; tutorialSeen false
            // leaves it locked so it runs.
            if (tutorialSeen) game.Run("console FeatureSetLockStatus SpellBook Unlocked");
            return Enter(game);
        }

        [Fact]
        public void SpellBookListsOneCardACopyAndThePoolWithCountsAndNewMarks()
        {
            // A new game's deck shows one card per copy: 15 BasicAdditionSpell cards in a total of
            // 30. The subtraction row has all 15 copies in the deck and is marked new, and the
            // addition row's plus button is disabled because every copy is in use.
            var shown = Enter().Run("show");
            Assert.Equal(15, shown.Split('\n').Count(l => l.Contains("deckSpellInstantiator/DeckSpell(Clone)") && l.Contains("\"BasicAdditionSpell\"")));
            Assert.Contains(View + "/deckView/totalText \"Total: 30\"", shown);
            Assert.Contains(View + "/saveButton [button]", shown);
            Assert.Contains(Pool + "#2/deckSpellContainer/icon(Clone) \"BasicSubtractionSpell\"", shown);
            Assert.Contains(Pool + "#2/quantityInDeck \"15\"", shown);
            Assert.Contains(Pool + "#2/newIndicator \"new\"", shown);
            Assert.Contains(Pool + "/addButton [button, disabled]", shown);
            // No spell purchase is open before the tenth level.
            Assert.DoesNotContain(View + "/shopButton", shown);
        }

        [Fact]
        public void MinusPlusSaveAndResetChangeTheDeckAndTheSavedDeckSurvivesARestart()
        {
            var game = Enter();
            // The total goes 30, 29, 28, back to 29, and 29 is saved. Two more minuses give 27,
            // and reset returns to the saved 29.
            var shown = game.Run("click " + Pool + "/subtractButton");
            Assert.Contains("Total: 29", shown);
            Assert.Contains(Pool + "/quantityInDeck \"14\"", shown);
            Assert.Contains(Pool + "/addButton [button]", shown);
            game.Run("click " + Pool + "/subtractButton");
            game.Run("click " + Pool + "/addButton");
            game.Run("click " + View + "/saveButton");
            game.Run("click " + Pool + "/subtractButton");
            Assert.Contains("Total: 27", game.Run("click " + Pool + "/subtractButton"));
            Assert.Contains("Total: 29", game.Run("click " + View + "/resetButton"));

            // After a restart the row still reads 14 and the store's QuantityInUse is 14, so the
            // save persisted.
            game = Enter(game.Restart());
            Assert.Contains(Pool + "/quantityInDeck \"14\"", game.Run("show"));
            Assert.Equal(14, GameManager.Instance.PlayerSpellDataStore.Get(OwnableReference.BasicAdditionSpell).QuantityInUse);
        }

        [Fact]
        public void ADeckBelowTheMinimumCannotBeSaved()
        {
            var game = new Game();
            // The quantities are set before the scene loads, so it opens with 0 additions and 8
            // subtractions.
            GameManager.Instance.PlayerSpellDataStore.Get(OwnableReference.BasicAdditionSpell).QuantityInUse = 0;
            GameManager.Instance.PlayerSpellDataStore.Get(OwnableReference.BasicSubtractionSpell).QuantityInUse = 8;
            Enter(game);
            // One minus brings the total to 7 and disables save; one plus brings it back to 8 and
            // enables save again.
            var shown = game.Run("click " + Pool + "#2/subtractButton");
            Assert.Contains("Total: 7", shown);
            Assert.Contains(View + "/saveButton [button, disabled]", shown);
            Assert.Contains(View + "/saveButton [button]", game.Run("click " + Pool + "#2/addButton"));
        }

        [Fact]
        public void InfoShowsTheSpellsNumbersAndChart()
        {
            var game = Enter();
            // The subtraction spell's info lists its values and a chart; after close, no container
            // line remains once "no active" marks are stripped.
            var shown = game.Run("click " + Pool + "#2/infoButton");
            Assert.Contains("Root/SpellInfoView/container/infoText/text \"values", shown);
            Assert.Contains("[1, 5]", shown);
            Assert.Contains("distributionChart/xMaxLabel \"<color=\"#00000000\">-</color>5\"", shown);
            Assert.Contains("highlightedObjectParent/deckSpellContainer(Clone)/icon(Clone) \"BasicSubtractionSpell\"", shown);
            Assert.DoesNotContain("Root/SpellInfoView/container", game.Run("click Root/SpellInfoView/container/closeButton").Replace("no active", ""));
        }

        [Fact]
        public void BuyingASpellTakesTheCoinsAndLeavingTheShopShowsItInThePool()
        {
            // With 1000 coins the first heal costs 500, leaving 500, and the next one's price
            // shows 1,000.
            var game = AfterLevel10();
            var shown = game.Run("click " + View + "/shopButton");
            Assert.Contains(Row + "/spell/spellName \"BasicHealSpell\"", shown);
            Assert.Contains(Row + "/spell/costObject/cost/text \"500\"", shown);
            Assert.Contains(Shop + "/coinCountView/count/text \"1,000\"", shown);

            game.Run("click " + Row + "/buyButton");
            shown = game.Run("wait 1");
            Assert.Contains(Shop + "/coinCountView/count/text \"500\"", shown);
            Assert.Contains(Row + "/spell/costObject/cost/text \"1,000\"", shown);
            Assert.Equal(500, GameManager.Instance.PlayerOwnedDataStore.GetOrCreate(OwnableType.Currency, OwnableReference.SoftCurrency).Quantity);

            // The second heal spell costs 1000: refused.
            game.Run("click " + Row + "/buyButton");
            Assert.Contains(Shop + "/coinCountView/count/text \"500\"", game.Run("wait 1"));

            // The shop button also leaves the shop; the pool's third row then holds the heal spell
            // with 2 in total.
            shown = game.Run("click " + View + "/shopButton");
            Assert.Contains(View + "/header \"SpellBook\"", shown);
            Assert.Contains(Pool + "#3/deckSpellContainer/icon(Clone) \"BasicHealSpell\"", shown);
            Assert.Contains(Pool + "#3/quantityInTotal \"2\"", shown);
        }

        [Fact]
        public void TutorialAfterNewSpellsWalksFromTheMultiplicationMinusToSaveOnce()
        {
            // The tutorial points at the minus button, asks for a second click, then says "Great
            // work!" and, after save, "Don't forget". After a scene reload it is gone, so it runs
            // only once.
            var game = AfterLevel10(tutorialSeen: false);
            Assert.Contains("Root/DeckBuilderFTUEView/highlightContainer/subtractButton/Pointer(Clone)", game.Run("wait 0.2"));
            Assert.Contains("Root/DeckBuilderFTUEView/ftueText \"Click the minus button", game.Run("show"));
            Assert.Contains("ftueText \"Click once more", game.Run("click Root/DeckBuilderFTUEView/highlightContainer/subtractButton"));
            game.Run("click Root/DeckBuilderFTUEView/highlightContainer/subtractButton");
            Assert.Contains("ftueText \"Great work!", game.Run("wait 0.2"));
            Assert.Contains("ftueText \"Don't forget", game.Run("click " + View + "/saveButton"));
            Assert.DoesNotContain("DeckBuilderFTUEView", game.Run("console ReloadScene"));
        }

        [Fact]
        public void BackGoesToTheWorldMap()
        {
            Assert.Contains("== WorldMap ==", Enter().Run("click " + View + "/backButton"));
        }

        [Fact]
        public void DeckRulesRefuseCopiesBeyondThoseOwnedOrInTheDeck()
        {
            // A new Game is created only to set up GameManager.Instance and its spell store.
            new Game();
            var spells = GameManager.Instance.PlayerSpellDataStore;
            var logic = new DeckBuilderLogic(spells);
            // Adding fails both for an addition with every copy already in the deck and for the
            // heal spell. Removing all 15 additions works, removing one more fails, and removing
            // 16 subtractions from 15 fails. The deck then holds only the 15 subtractions.
            Assert.False(logic.AddToDeck(OwnableReference.BasicAdditionSpell, 1));
            Assert.False(logic.AddToDeck(OwnableReference.BasicHealSpell, 1));
            Assert.True(logic.RemoveFromDeck(OwnableReference.BasicAdditionSpell, 15));
            Assert.False(logic.RemoveFromDeck(OwnableReference.BasicAdditionSpell, 1));
            Assert.False(logic.RemoveFromDeck(OwnableReference.BasicSubtractionSpell, 16));
            Assert.Equal(new[] { 15 }, logic.Deck.Select(s => s.Quantity));

            // With 7 subtractions the deck cannot be saved, and Save leaves the store at 15.
            // Adding one makes 8, and the next Save stores 8 and clears the New mark.
            Assert.True(logic.RemoveFromDeck(OwnableReference.BasicSubtractionSpell, 8));
            Assert.False(logic.Saveable);
            logic.Save();
            Assert.Equal(15, spells.Get(OwnableReference.BasicSubtractionSpell).QuantityInUse);
            Assert.True(logic.AddToDeck(OwnableReference.BasicSubtractionSpell, 1));
            logic.Save();
            Assert.Equal(8, spells.Get(OwnableReference.BasicSubtractionSpell).QuantityInUse);
            Assert.False(spells.Get(OwnableReference.BasicSubtractionSpell).New);
        }
    }
}
