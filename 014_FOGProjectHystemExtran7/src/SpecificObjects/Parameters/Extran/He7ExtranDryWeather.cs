/*
 * Exposes the dry-weather settings of an Extran parameter set as typed properties over the row its
 * parent passes in. Both constructors call InitializeDefaults after the base constructor, and it
 * sets PortionInflowToManhole to 50 when that column is empty. DryWeatherDuration converts between
 * minutes stored in the row and a TimeSpan.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    #region Using directives
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using System;
    using FOG.Project.Objects.Row;
    #endregion

    internal sealed class He7ExtranDryWeather : He7ParameterBuffer, IHe7ExtranDryWeather
    {

        public He7ExtranDryWeather(IFogRow row)
            : base(row)
        {
            InitializeDefaults();
        }

        public He7ExtranDryWeather(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, FOG.Interfaces.IFogElement element) : base(esriRow, element)
        {
            InitializeDefaults();
        }
        /// <summary>
        /// Only an empty column gets the default. A stored 0 or 80 has HasValue true and is left
        /// alone, while null becomes 50. Because this goes through the property setter, the default
        /// is written to the row the same way a user edit is.
        /// </summary>
        private void InitializeDefaults()
        {
            if (!PortionInflowToManhole.HasValue)
            {
                PortionInflowToManhole = 50;
            }
        }

        public double DryWeatherTimeStep
        {
            get { return Row.GetRowValueOrDefault<double>("DryWeatherTimeStep"); }
            set { SetRowValue("DryWeatherTimeStep", value, () => DryWeatherTimeStep); }
        }

        /// <summary>
        /// The column holds minutes, so a stored 90 reads back as 1 hour 30 minutes. An empty
        /// column reads as TimeSpan.Zero, which means the getter cannot tell null apart from 0. The
        /// setter passes the value as TimeSpan? with the TIMESPAN_TO_MINUTES formatter so it is
        /// stored as minutes.
        /// </summary>
        public TimeSpan DryWeatherDuration
        {
            get { return TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("DryWeatherDuration") ?? 0); }
            set { SetRowValue<TimeSpan?>("DryWeatherDuration", value, () => DryWeatherDuration, StandardRowValueFormatters.TIMESPAN_TO_MINUTES); }
        }

        public bool DryWeatherInitOnly
        {
            get { return Row.GetRowValueOrDefault<bool>("DryWeatherInitOnly"); }
            set { SetRowValue("DryWeatherInitOnly", value, () => DryWeatherInitOnly); }
        }

        public bool DryWeatherWithAbortCriteria
        {
            get { return Row.GetRowValueOrDefault<bool>("DryWeatherWithAbortCriteria"); }
            set { SetRowValue("DryWeatherWithAbortCriteria", value, () => DryWeatherWithAbortCriteria); }
        }

        public double DryWeatherMinFlowChange
        {
            get { return Row.GetRowValueOrDefault<double>("DryWeatherMinFlowChange"); }
            set { SetRowValue("DryWeatherMinFlowChange", value, () => DryWeatherMinFlowChange); }
        }

        public int DryWeatherConstantTimeSteps
        {
            get { return Row.GetRowValueOrDefault<int>("DryWeatherConstTimeSteps"); }
            set { SetRowValue("DryWeatherConstTimeSteps", value, () => DryWeatherConstantTimeSteps); }
        }

        /// <summary>
        /// Unlike the other numeric settings here, this one is nullable, and that is what lets
        /// InitializeDefaults detect an empty column.
        /// </summary>
        public double? PortionInflowToManhole
        {
            get { return Row.GetNullableRowValue<double>("PortionInflowToManhole"); }
            set { SetRowValue("PortionInflowToManhole", value, () => PortionInflowToManhole); }
        }

        public bool DryWeatherIdealPumps
        {
            get { return Row.GetRowValueOrDefault<bool>("DryWeatherIdealPumps"); }
            set { SetRowValue("DryWeatherIdealPumps", value, () => DryWeatherIdealPumps); }
        }

        public string DryWeatherInputFile
        {
            get { return Row.GetRowValue<string>("DryWeatherInputFile"); }
            set { SetRowValue("DryWeatherInputFile", value, () => DryWeatherInputFile); }
        }

        public string DryWeatherOutputFile
        {
            get { return Row.GetRowValue<string>("DryWeatherOutputFile"); }
            set { SetRowValue("DryWeatherOutputFile", value, () => DryWeatherOutputFile); }
        }

    }
}
