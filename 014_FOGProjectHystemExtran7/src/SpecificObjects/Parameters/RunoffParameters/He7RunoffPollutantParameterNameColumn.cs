/*
 * String runoff pollutant column keyed "Name", with text from the parameter-id resource; unlike
 * the pollutant-name column, it leaves IsReadOnly untouched.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantParameterNameColumn : FogCustomPollutantTableStringColumn
    {
        public He7RunoffPollutantParameterNameColumn(string defaultValue) : base("Name", Resources.COLUMN_RUNOFF_POLLUTANT_PARAMETER_ID, defaultValue)
        {
        }
    }
}
