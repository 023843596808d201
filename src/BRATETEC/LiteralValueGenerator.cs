/*
 * Draws random integers for expression leaves from a range whose end is exclusive, as Random.Next
 * is, and can keep zero out.
 */
using System;

namespace BRATETEC
{
    public class LiteralValueGenerator : ILiteralValueGenerator
    {
    	private readonly int start;
    	private readonly int end;
        private readonly bool zeroAllowed;
    	private readonly Random rand;

        public LiteralValueGenerator(int start, int end, bool zeroAllowed=false)
        {
            this.start = start;
            this.end = end;
            this.zeroAllowed = zeroAllowed;
            this.rand = new Random();
        }

    	public LiteralValue Get()
    	{
            // When zero is excluded and the range straddles it, one side is picked with odds set
            // by its width. For start -10 and end 10, total is 20, so the negative side comes up
            // half the time, giving -10..-1, and the other half gives 1..9. In any other case zero
            // can still be drawn, for example when start is 0.
            if(!this.zeroAllowed && this.start < 0 && this.end > 0)
            {
                // generate 2 separate #'s, from -10 to 0 and 1 to 10
                float total = Math.Abs(this.start) + Math.Abs(this.end);
                if(this.rand.NextDouble()<Math.Abs(this.start/total))
            		return new LiteralValue(this.rand.Next(this.start, 0));
                else
                    return new LiteralValue(this.rand.Next(1, this.end));
            }

            return new LiteralValue(this.rand.Next(this.start, this.end));
    	}
    }
}
