using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Столбец с идентификатором загрязнения пользовательской характеристики стока.
	/// </summary>
	internal sealed class He7SewageTreatmentPollutantNameColumn : FogCustomPollutantTableStringColumn
	{
		/// <inheritdoc cref="FogCustomPollutantTableStringColumn(string, string, string)" />
		public He7SewageTreatmentPollutantNameColumn(string defaultValue)
			: base("PollutantId", Resources.COLUMN_POINT_SOURCE_POLLUTANT_NAME, defaultValue)
		{
			// Reset sets the pollutant, so users cannot edit it in the grid.
			IsReadOnly = true;
		}
	}
}
