using System;
using Arithmagic.Data;

namespace Arithmagic.Game.Model
{
    /// <summary>
    /// Countdown timer whose length is drawn from the random getter on each start, and which
    /// resumes from the time left at the last pause.
    /// </summary>
    public class RandomTimer : ITimer
    {
        private float numSeconds;
        private bool isRunning;
        private DateTime startTime;
        private double timeRemainingOnPause;
        private readonly IRandomValueGetter random;

        public RandomTimer(IRandomValueGetter random)
        {
            this.random = random;
            this.startTime = DateTime.MinValue;
        }

        /// <summary>
        /// This query also updates isRunning, so asking whether the timer has ended stops it once
        /// the time reaches zero.
        /// </summary>
        public bool IsEnded(DateTime time)
        {
            var isEnded = SecondsUntilEnd(time) <= 0f;
            isRunning = !isEnded;
            return isEnded;
        }

        public bool IsRunning()
        {
            return isRunning;
        }

        public void Start(DateTime time)
        {
            startTime = time;
            numSeconds = random.Get();
            // A negative draw leaves the timer not running, and SecondsUntilEnd then reports it as
            // never ending.
            isRunning = numSeconds >= 0;
            // Moving the start back makes the remaining time resume where it paused. For example,
            // 3 seconds left at the pause of a 10 second draw moves the start back by 7 seconds.
            if (timeRemainingOnPause > 0)
            {
                startTime = startTime.AddSeconds(timeRemainingOnPause - numSeconds);
                timeRemainingOnPause = 0;
            }
        }

        public void Pause(DateTime time)
        {
            isRunning = false;
            // A timer with no end (not started, or a zero or negative draw) keeps no remainder.
            timeRemainingOnPause = numSeconds > 0 ? SecondsUntilEnd(time) : 0;
        }

        private float SecondsUntilEnd(DateTime time)
        {
            // A zero or negative length means the timer has no end, so MaxValue keeps IsEnded
            // false.
            if (numSeconds <= 0)
            {
                return float.MaxValue;
            }

            return (float) Math.Max((startTime.AddSeconds(numSeconds) - time).TotalSeconds, 0);
        }
    }
}
