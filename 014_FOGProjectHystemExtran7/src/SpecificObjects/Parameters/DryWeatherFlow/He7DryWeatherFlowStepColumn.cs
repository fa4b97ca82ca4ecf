using FOG.Project.GUI.DataGrid;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    /// <summary>
    /// Dry weather flow step column in tabular data.
    /// </summary>
    internal sealed class He7DryWeatherFlowStepColumn : He7DryWeatherFlowVariationColumn<object>
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        public He7DryWeatherFlowStepColumn(string name, string caption)
            : base(name, caption)
        {
            DataSourceType = He7DryWeatherFlowVariationDataSourceType.Step;
            // Step cells are read-only labels, so their text is returned unchanged.
            ParseFunction = (text)=> text;
        }
        #endregion
    }
}
