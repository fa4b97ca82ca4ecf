using FOG.Project.GUI.DataGrid;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    /// <summary>
    /// HE7 dry weather flow variation table column base class.
    /// </summary>
    internal class He7DryWeatherFlowVariationColumn<ValueT> : FogSpecialObjectTableColumn<ValueT>,
        IHe7DryWeatherFlowVariationColumn
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        public He7DryWeatherFlowVariationColumn(string name, string caption) : base(name, caption)
        { }
        #endregion

        #region IHe7DryWeatherFlowVariationColumn Members

        /// <summary>
        /// Tells factor columns apart from step columns; SetVariation relies on it to find the
        /// factor column.
        /// </summary>
        public He7DryWeatherFlowVariationDataSourceType DataSourceType
        {
            get;
            set;
        }
        #endregion
    }
}
