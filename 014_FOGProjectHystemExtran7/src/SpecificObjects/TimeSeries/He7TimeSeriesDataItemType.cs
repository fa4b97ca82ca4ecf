namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    #region Usings

    using FOG.Interfaces;
    using FOG.Project.SpecificObjects.TimeSeries;

    #endregion

    /// <summary>
    ///     Defines time series dataset type.
    /// </summary>
    internal sealed class He7TimeSeriesDataItemType : FogTimeSeriesDatasetType,
                                                      IHe7TimeSeriesItemType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="He7TimeSeriesDataItemType"/> class.
        /// </summary>
        /// <param name="typeCode">
        /// The type code.
        /// </param>
        public He7TimeSeriesDataItemType(TimeSeriesTypes typeCode)
        {
            Code = typeCode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Type code this item type was created with; it is set only by the constructor.
        /// </summary>
        public TimeSeriesTypes Code { get; private set; }

        /// <summary>
        /// Numeric form of the code, cast to short, so the base type and the dataset filter see the
        /// same value.
        /// </summary>
        public override int NummericCode => (short)Code;

        #endregion
    }
}
