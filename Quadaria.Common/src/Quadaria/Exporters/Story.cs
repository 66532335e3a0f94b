/*
 * Holds a named story at an elevation with a level index, and a span between two stories.
 * StorySpan.GetSpan counts the index steps between the span's two ends.
 */
using System;

namespace Quadaria.Exporters
{
    internal class Story
    {
        public double Elevation { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return $"Name {FormattingUtilities.AsQuote(Name)}, Index {Index}, Elev. {Elevation}";
        }
    }

    internal class StorySpan
    {
        public Story From { get; set; }
        public Story To { get; set; }

        public int GetSpan()
        {
            // Returns 0 when either end is missing. Otherwise the order of the ends does not
            // matter; for example, indices 5 and 2 give 3.
            if (From == null || To == null) return 0;
            return Math.Abs(From.Index - To.Index);
        }

        public override string ToString()
        {
            return $"From: {From}, To: {To}";
        }
    }
}
