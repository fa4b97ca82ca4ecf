using FOG.Interfaces;
using FOG.Project.SpecificObjects.TimeSeries;

namespace FOG.Project
{
    /// <summary>
    /// Base Class for all absolute time series. Implements the Interface IFOGAbsoluteTimeSeries
    /// </summary>
    public class FOGBaseAbsoluteTimeSeries : FOGBaseTimeSeries, IFOGAbsoluteTimeSeries
    {
        #region publics
        /// <summary>
        /// Unique definition of ticks
        /// </summary>
        public const long TICKS_PER_SECOND = 10000000L;

        /// <summary>
        /// Defines the default converter to use.
        /// </summary>
        public static IFogTimeInfoConverter DefaultConverter = new FogAbsoluteTimeInfoConverter();
        #endregion

        #region methods
        /// <summary>
        /// Creates a new instance of the time series from a type description object.
        /// </summary>
        /// <param name="typeObject"></param>
        public FOGBaseAbsoluteTimeSeries(IFOGSpecificObjectType typeObject)
            : base(typeObject)
        { }

        /// <summary>
        /// Returns the next row time.
        /// Used to create default values.
        /// </summary>
        /// <returns></returns>
        protected override double GetNextTime()
        {
            // A non-positive step falls back to one hour, so a new row never repeats the last
            // time.
            var currentTimeStep = TimeStep <= 0 ? SECONDS_PER_HOUR : TimeStep;
            // GetMaxTime returns double.MinValue on an empty table, which the negative check below
            // treats as initialisation.
            var currentMaxTime = GetMaxTime();

            // no data in table asume initialisation
            if (currentMaxTime < 0)
                return 0;

            // return next data
            return currentMaxTime + currentTimeStep;
        }

        /// <summary>
        /// Makes a new converter from the absolute time info.
        /// </summary>
        /// <returns></returns>
        protected override IFogTimeInfoConverter MakeConverter()
        {
            // Each series gets its own converter instance rather than sharing DefaultConverter.
            return new FogAbsoluteTimeInfoConverter();
        }
        #endregion
    }
}
