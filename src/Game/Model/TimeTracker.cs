/*
 * Start records a level and a start time. CheckAchievements then reports the elapsed seconds as
 * LevelMastery progress for that level. Start must run first, or gameLevel is null when
 * CheckAchievements reads it.
 */
using Arithmagic.Game.Level.Model;
using strange.extensions.context.api;
using System;

namespace Arithmagic.Game.Model {

public class TimeTracker : ITimeTracker {

  	[Inject]
	public IAchievementCompleter achievementCompleter { get; set; }

	private DateTime startTime;
	private IGameLevel gameLevel;

    public void Start(IGameLevel level, DateTime now) {
        gameLevel = level;
        startTime = now;
    }

    public void CheckAchievements(DateTime now) {
        // Check for time spent
        TimeSpan span = now - startTime;
		// Math.Round rounds midpoints to even, so 12.5 seconds is reported as 12 and 13.5 seconds
		// as 14.
		achievementCompleter.SetProgress("GameLevel", gameLevel.Reference,
			"LevelMastery", "TimeTakenSeconds", (int)Math.Round(span.TotalSeconds));
    }
}
}
