/*
 * Keeps loaded purchases in one list and answers queries over them: grouped by output key for an
 * output type, counted by output, or filtered by both output and input. Each query scans the full
 * list in load order, so results keep the order in which purchases were loaded.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using strange.extensions.injector;

namespace Arithmagic.Data
{
    public class PurchaseDataStore : IPurchaseDataStore
    {
        private List<Purchase> all;
        private Dictionary<OwnableType, List<Purchase>> purchasesByOutputType;

        public PurchaseDataStore()
        {
        }

        /// <summary>
        /// Must run before any query. It replaces both collections, so calling it again drops the
        /// earlier purchases.
        /// </summary>
        public void Load(Purchase[] purchases)
        {
            all = new List<Purchase>();
            purchasesByOutputType = new Dictionary<OwnableType, List<Purchase>>();
            foreach (Purchase p in purchases) {
                OwnableType type = p.Output.TypeEnum;
                if (!purchasesByOutputType.ContainsKey(type)) {
                    purchasesByOutputType[type] = new List<Purchase>();
                }
                purchasesByOutputType[type].Add(p);
                all.Add(p);
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, grouping purchases of the given output type by
        /// their output key. A type with no purchases gives an empty dictionary, not an exception.
        /// </summary>
        public Dictionary<OwnableKey, List<Purchase>> AllByOutputType(OwnableType type)
        {
            Dictionary<OwnableKey, List<Purchase>> result = new Dictionary<OwnableKey, List<Purchase>>();
            foreach (Purchase p in all) {
                if (p.Output.TypeEnum != type) {
                    continue;
                }

                if (!result.ContainsKey(p.Output.Key)) {
                    result[p.Output.Key] = new List<Purchase>();
                }

                result[p.Output.Key].Add(p);
            }

            return result;
        }
        
        /// <summary>
        /// Counts with a linear scan; the output's Matches method decides what counts as a match.
        /// </summary>
        public int CountByOutput(OwnableType outputType, OwnableReference outputReference)
        {
            int count = 0;
            foreach (Purchase purchase in all) {
                if (purchase.Output.Matches(outputType, outputReference)) {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Both the output and the input must match. The list returned is newly built and is empty
        /// when nothing matches.
        /// </summary>
        public IEnumerable<Purchase> AllByOutputAndInput(
            OwnableType outputType, OwnableReference outputReference,
            OwnableType inputType, OwnableReference inputReference)
        {
            List<Purchase> matches = new List<Purchase>();
            foreach (Purchase purchase in all) {
                if (purchase.Output.Matches(outputType, outputReference) &&
                    purchase.Input.Matches(inputType, inputReference)) {
                    matches.Add(purchase);
                }
            }

            return matches;
        }
    }
}
