/*
 * Creates the game's ITimer, always a RandomTimer built on the given random-value source.
 */
namespace Arithmagic.Game.Model {
	public static class TimerFactory {
		public static ITimer Create(Arithmagic.Data.IRandomValueGetter randomValueGetter) {
			return new RandomTimer(randomValueGetter);
		}
	}
}
