/*
 * Wraps a list of times in seconds as timing data. Start, end and step are read from the list's
 * ends and first two entries. Lookups scan the list and return a value one outside the span when
 * no entry fits. TimesAsSeconds must be assigned before any member is read, since the constructor
 * leaves it null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Results
{
    public class FOGListBasedTimingData : ISimulationTimingData
    {
        #region Constructors...
        public FOGListBasedTimingData()
        {
            Init();
        }
        #endregion

        #region Methods...
        public void Init()
        {
        }
        #endregion

        #region Properties...
        public List<long> TimesAsSeconds { get; set; }
        public long StartTime { get { if (TimesAsSeconds.Count > 0) return TimesAsSeconds[0]; return 0;} set {} }
        public long EndTime { get { if (TimesAsSeconds.Count > 0) return TimesAsSeconds[TimesAsSeconds.Count - 1]; return 0; } set { } }
        public int StepCount { get { return TimesAsSeconds.Count; } }
        /// <summary>
        /// For [0, 60, 120] this gives 60; fewer than two entries give 0.
        /// </summary>
        public long ImpliedStep { get { if (TimesAsSeconds.Count > 1) return TimesAsSeconds[1] - TimesAsSeconds[0]; return 0; } set { } }
        public long GetNextTime(long time) 
        {
            foreach (long t in TimesAsSeconds)
            {
                if (t > time)
                    return t;
            }
            // No later entry gives one past the end, e.g. [0, 60] with time 60 returns 61.
            return EndTime + 1;
        }

        public long GetPreviousTime(long time)
        {
            for (int i = TimesAsSeconds.Count - 1; i >= 0; i--)
            {
                long t = TimesAsSeconds[i];
                if (t < time)
                    return t;
            }

            // No earlier entry gives one before the start.
            return StartTime - 1;
        }

        public long GetTime(int index)
        {
            if (index >= 0 && index < TimesAsSeconds.Count)
                return TimesAsSeconds[index];
            return StartTime - 1;
        }

        /// <summary>
        /// Picks the first entry at or after time, or the one before it when that is as close or
        /// closer. For [0, 60, 120], time 90 ties and gives 1, while time 100 gives 2. A time past
        /// the last entry, or an empty list, gives -1.
        /// </summary>
        public int GetNearestIndex(long time)
        {
            double prevTime = -1;

            int ret = -1;

            for (int i = 0; i < TimesAsSeconds.Count; i++)
            {
                double t = TimesAsSeconds[i];
                if (time <= t)
                {
                    if (i > 0)
                    {
                        if (Math.Abs(t - time) < Math.Abs(prevTime - time))
                        {
                            ret = i;
                            break;
                        }

                        ret = i - 1;
                        break;
                    }

                    ret = 0;
                    break;
                }

                prevTime = t;
            }

            return ret;
        }

        public string ToString(long time)
        {
            return DefaultConverter.GetTimeAsStringFromSeconds(time);
        }
        public IFogTimeInfoConverter DefaultConverter { get { return FOGBaseAbsoluteTimeSeries.DefaultConverter; } }
        #endregion
    }
}
