using System;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Defines an interval / period of two datetimes
    /// </summary>
    public class DateTimeInterval
    {
        public DateTimeInterval() { }

        public DateTimeInterval(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// Returns true if start is DateTime minvalue aka Never
        /// </summary>
        public bool IsEndlessStart
        {
            // DateTime.MinValue marks an open start.
            get { return Start == DateTime.MinValue; }
        }

        /// <summary>
        /// Returns true if end is DateTime maxvalue aka Endless
        /// </summary>
        public bool IsEndlessEnd
        {
            get { return End == DateTime.MaxValue; }
        }

        /// <summary>
        /// Returns true if start is greater than end
        /// </summary>
        public bool IsMeaningless
        {
            // An Intersect of two disjoint intervals produces such an interval, e.g. 1–3 with 5–8
            // gives 5–3.
            get { return Start > End; }
        }


        public TimeSpan GetDuration()
        {
            // The result is negative when IsMeaningless is true.
            return End.Subtract(Start);
        }

        public DateTimeInterval Intersect(DateTimeInterval interval)
        {
            // Takes the later start and the earlier end.
            return new DateTimeInterval(  Start > interval.Start ? Start : interval.Start, End < interval.End ? End : interval.End);
        }

        public override bool Equals(object obj)
        {
            DateTimeInterval interval = obj as DateTimeInterval;
            if (interval == null)
            {
                return false;
            }
            return interval.Start == Start && interval.End == End;
        }

        public override int GetHashCode()
        {
            // Swapping start and end gives the same hash; that is allowed, since equal intervals
            // still hash alike.
            return Start.GetHashCode() ^ End.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0:G} - {1:G}", Start, End);
        }
    }
}
