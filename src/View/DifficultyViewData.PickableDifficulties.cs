/*
 * Adds the difficulties a player may pick to DifficultyViewData.
 */
namespace Arithmagic.View
{
	public partial class DifficultyViewData
	{
		public GameDifficulty[] PickableDifficulties { get; set; }
	}
}
