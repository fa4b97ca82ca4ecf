/*
 * Exposes one Hystem parameter-set row as typed properties. Each getter reads a named column from
 * Row. Each setter passes the column name, the new value and a lambda returning the property's
 * current value to the base class's SetRowValue. Both constructors end by setting the
 * manhole-inflow percentage to 50 when the row holds none, so new and loaded rows both report a
 * value there. The set's identity is its HystemParamID column: ID returns Name, and AssignId
 * writes Name.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
    internal sealed class He7Hystem : He7Parameter, IHe7Hystem
    {
        #region Constructors

        public He7Hystem(IFogRow row) : base(row)
        {
            InitializeDefaults();
        }

        public He7Hystem(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Called only after the base constructor has bound Row, because the getter it checks reads
        /// that row. A stored value, including 0, is kept. Only a missing value becomes 50.
        /// </summary>
        private void InitializeDefaults()
        {
            if (!PercentOfPipeWaterFlowingInToManhole.HasValue)
                PercentOfPipeWaterFlowingInToManhole = 50;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The name lives in the HystemParamID column, so it doubles as the identifier returned by
        /// ID.
        /// </summary>
        public string Name
        {
            get => Row.GetRowValue<string>("HystemParamID");
            set => SetRowValue("HystemParamID", value, () => Name);
        }

        public string UserName
        {
            get => Row.GetRowValue<string>("UserName");
            set => SetRowValue("UserName", value, () => UserName);
        }

        public string Comments
        {
            get => Row.GetRowValue<string>("Remark");
            set => SetRowValue("Remark", value, () => Comments);
        }

        public string Comments1
        {
            get => Row.GetRowValue<string>("Remark1");
            set => SetRowValue("Remark1", value, () => Comments1);
        }

        public string Comments2
        {
            get => Row.GetRowValue<string>("Remark2");
            set => SetRowValue("Remark2", value, () => Comments2);
        }

        /// <summary>
        /// Start and end are read as nullable, so an empty column yields null rather than a default
        /// date; nothing here checks that start precedes end.
        /// </summary>
        public System.DateTime? SimulationStart
        {
            get => Row.GetNullableRowValue<System.DateTime>("SimulationStart");
            set => SetRowValue("SimulationStart", value, () => SimulationStart);
        }

        public System.DateTime? SimulationEnd
        {
            get => Row.GetNullableRowValue<System.DateTime>("SimulationEnd");
            set => SetRowValue("SimulationEnd", value, () => SimulationEnd);
        }

        public double? PercentOfPipeWaterFlowingInToManhole
        {
            get => Row.GetNullableRowValue<double>("PercentWaterInToManhole");
            set => SetRowValue("PercentWaterInToManhole", value,
                () => PercentOfPipeWaterFlowingInToManhole);
        }

        public bool WithPollutantSimulation
        {
            // A null column reads as false, so this getter cannot tell "unset" from "off".
            // ScreenOutput and WaveToIdbf keep null instead.
            get => Row.GetNullableRowValue<bool>("PollutantSimulation") ?? false;
            set => SetRowValue("PollutantSimulation", value,
                () => WithPollutantSimulation);
        }

        public string RainRasterId
        {
            get => Row.GetRowValue<string>("RainRaster");
            set => SetRowValue("RainRaster", value, () => RainRasterId);
        }

        public He7RainOrigin RainOrigin
        {
            // An empty column falls back to Raster, so callers always get a defined origin, even
            // when RainRasterId is also empty.
            get => Row.GetNullableRowValue<He7RainOrigin>("RainOrigin") ?? He7RainOrigin.Raster;
            set => SetRowValue("RainOrigin", value, () => RainOrigin);
        }

        public string GroupName
        {
            get => Row.GetRowValue<string>("Group");
            set => SetRowValue("Group", value, () => GroupName);
        }

        public string ResultDatabase
        {
            get => Row.GetRowValue<string>("ResultsFile");
            set => SetRowValue("ResultsFile", value, () => ResultDatabase);
        }

        public bool? ScreenOutput
        {
            get => Row.GetNullableRowValue<bool>("ScreenOutput");
            set => SetRowValue("ScreenOutput", value, () => ScreenOutput);
        }

        public bool? WaveToIdbf
        {
            get => Row.GetNullableRowValue<bool>("WaveToIDBF");
            set => SetRowValue("WaveToIDBF", value, () => WaveToIdbf);
        }


        public string Evaporation
        {
            get => Row.GetRowValue<string>("Evaporation");
            set => SetRowValue("Evaporation", value, () => Evaporation);
        }

        /// <summary>
        /// ID is not stored separately; it follows the name column, so changing Name or calling
        /// AssignId also changes the identifier.
        /// </summary>
        public override string ID => Name;

        #endregion

        #region Methods

        /// <summary>
        /// Renames the set by writing the new identifier through the Name setter, which stores it
        /// via SetRowValue.
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }

        #endregion
    }
}
