/*
 * The player's holdings keyed by ownable type and reference: spend a cost, grant a reward, check
 * ownership, fetch or create a record, and set an exact quantity.
 */
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
	public interface IPlayerOwnedDataStore
	{
		void Consume(Ownable cost);
		void Grant(Ownable reward);
		bool Has(OwnableType type, OwnableReference reference);
		PlayerOwned GetOrCreate(OwnableType type, OwnableReference reference);
		void SetQuantity(OwnableType type, OwnableReference reference, int quantity);
	}
}
