using System;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TimeSeries;

namespace FOG.Project
{
    /// <summary>
    /// Base Class for all relative time series. Implements the Interface IFOGIntervalTimeSeries
    /// </summary>
    public class FOGBaseIntervalTimeSeries : FOGBaseTimeSeries, IFOGIntervalTimeSeries
    {
        #region publics
        /// <summary>
        /// Defines the default converter to use.
        /// </summary>
        public static IFogTimeInfoConverter DefaultConverter = new FogRelativeTimeInfoConverter();
        #endregion

        #region methods
        /// <summary>
        /// Creates a new instance of the time series from a type description object.
        /// </summary>
        public FOGBaseIntervalTimeSeries(IFOGSpecificObjectType typeObject)
            : base(typeObject)
        { }

        /// <summary>
        /// Reduces the step pattern to the given value. Returns true if the operation was successful, false if not.
        /// This can implicitly change the time duration.
        /// </summary>
        /// <param name="newTimeStep"></param>
        /// <returns></returns>
        public bool ReduceStepPattern(double newTimeStep)
        {
            var result = false;

            // The rebuilt table uses the shared relative converter, not this series' own
            // Converter.
            var newTable = new FOGTable4TimeSeries(DefaultConverter);
            var durationTime = GetMaxTime();
            // An empty series has nothing to resample and counts as success.
            if (durationTime < 0)
                return true;

            double time = 0;

            try
            {
                // Times run from 0 up to but excluding the old maximum, e.g. max 7200 and step
                // 1800 give 0, 1800, 3600, 5400. A step of zero or less never ends this loop.
                while (time < durationTime)
                {
                    newTable.Add(time, 1);
                    time += newTimeStep;
                }

                // Values are filled by nearest time from the current table, so this must run
                // before Table is replaced.
                result = InterpolateByTemplate(newTable);

                // assign result
                Table = newTable;
                // The table and step are replaced even if interpolation returned false; only an
                // exception leaves them unchanged.
                TimeStep = newTimeStep;
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Reduces the duration pattern to the given value. Returns true if the operation was successful, false if not.
        /// </summary>
        /// <param name="newTimeDuration"></param>
        /// <returns></returns>
        public bool ReduceDurationPattern(double newTimeDuration)
        {
            var result = false;
            try
            {
                var durationTime = GetMaxTime();
                // An empty series has nothing to resize and counts as success.
                if (durationTime < 0)
                    return true;

                // extent table
                if (durationTime < newTimeDuration)
                {
                    // Rows with value 1 are appended from one TimeStep after the current maximum
                    // onward, and a TimeStep of zero never ends
                    // this loop.
                    durationTime += TimeStep;
                    while (durationTime < newTimeDuration)
                    {
                        Add(durationTime, 1);
                        durationTime += TimeStep;
                    }
                }
                else // reduce table
                {
                    // Rows are removed from the end until the last row time is within the new
                    // duration. DeleteRow re-adds a default row if the table becomes empty.
                    for (int i = Count-1; i >= 0; i--)
                    {
                        if (GetMaxTime() <= newTimeDuration)
                            break;
                        DeleteRow(i);
                    }
                }

                // assign result
                TimeDuration = newTimeDuration;

                // TimeDuration is set directly here and is not recalculated from the rows.
                result = true;
            }
            catch (Exception) { }

            return result;
        }

        #region methods for data spezific stuff

        /// <summary>
        /// Returns a set of tabulated data, which are displayed in the time series chart
        /// </summary>
        /// 
        public override IFOGSetOfTabData2D SetOfTabData2D
        {
            get
            {
                var setOfTabData2Ds =  GetEmptySetOfTabData2D();
                try
                {
                    // An empty but non-null table throws on row 0 below; the exception is
                    // swallowed and an empty set is returned.
                    if (Table != null)
                    {
                        double[] dataPoints=null;
                        IFOGTabData2D tabData2DPoints = new FOGTabData2D();

                        // The chart draws steps: each value holds until the next row time. This
                        // gives point pairs (t[i+1], v[i]) and (t[i+1], v[i+1]).
                        dataPoints = new double[2];
                        dataPoints[0] = GetTimeInSeconds(0);
                        dataPoints[1] = GetDataValue(0);
                        tabData2DPoints.Add(dataPoints);

                        for (int i=0; i<Table.RowCount-1; i++)
                        {
                            dataPoints = new double[2];
                            dataPoints[0] = GetTimeInSeconds(i+1);
                            dataPoints[1] = GetDataValue(i);
                            tabData2DPoints.Add(dataPoints);

                            dataPoints = new double[2];
                            dataPoints[0] = GetTimeInSeconds(i + 1);
                            dataPoints[1] = GetDataValue(i + 1);
                            tabData2DPoints.Add(dataPoints);
                        }

                        dataPoints = new double[2];
                        // The last value is held for one TimeStep past the final row time, e.g.
                        // last row at 82800 with step 3600 ends at 86400.
                        dataPoints[0] = GetTimeInSeconds(Table.RowCount-1) + TimeStep;
                        dataPoints[1] = GetDataValue(Table.RowCount-1);
                        tabData2DPoints.Add(dataPoints);

                        tabData2DPoints.IsVisible = true;
                        tabData2DPoints.NameSettings = ID;
                        // Index 1 of Units4Type is taken as the data unit.
                        tabData2DPoints.Unit = TypeObject.Units4Type[1];
                        tabData2DPoints.Caption = Description;
                        if (LineSetting != null)
                        {
                            tabData2DPoints.LineSetting = LineSetting;
                        }

                        setOfTabData2Ds.Add(tabData2DPoints);
                    }
                }
                catch (Exception) { }
                return setOfTabData2Ds;
            }
        }
        #endregion
        /// <summary>
        /// Returns the next row time.
        /// Used to create default values.
        /// </summary>
        /// <returns></returns>
        protected override double GetNextTime()
        {
            var currentTimeStep = TimeStep <= 0 ? SECONDS_PER_HOUR : TimeStep;
            double currentMaxTime = 0;
            double currentMinTime = 0;
            // Uses the virtual min/max so derived types can define what counts as the maximum
            // time.
            GetMaxAndMinTimes(out currentMaxTime, out currentMinTime);

            // no data in table asume initialisation
            if (currentMaxTime < 0)
                return 0;

            // return next data
            return currentMaxTime + currentTimeStep;
        }

        /// <summary>
        /// Makes a new converter from the relative time info.
        /// </summary>
        /// <returns></returns>
        protected override IFogTimeInfoConverter MakeConverter()
        {
            return new FogRelativeTimeInfoConverter();
        }

        /// <summary>
        /// Fill the given table with the best match in this interval time series.
        /// The match is done by time
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public bool InterpolateByTemplate(IFOGTable4TimeSeries target)
        {
            var result = false;
            try
            {
                for (int i = 0; i < target.RowCount; i++)
                {
                    var currentTime = target.GetTimeInSeconds(i);
                    // Each target time takes the value of this series' closest row. Ties keep the
                    // earlier row, because the comparison is strict.
                    var nearestIndex = FindNearest(currentTime);
                    target.SetData(i, 0, GetDataValue(nearestIndex));
                }
                result = true;
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Find nearst to a given time value.
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public int FindNearest(double timeValue)
        {
            // On an empty series, and on any exception, index 0 is returned.
            double nearestTime = double.MaxValue;
            int nearestIndex = 0;

            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    double currentTime = this.GetTimeInSeconds(i);
                    if (Math.Abs(currentTime - timeValue) < nearestTime)
                    {
                        nearestTime = Math.Abs(currentTime - timeValue);
                        nearestIndex = i;
                    }
                }
            }
            catch (Exception) { }

            return nearestIndex;
        }
        #endregion
    }
}
