using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Столбец с выражением для пользовательской характеристики стока.
	/// </summary>
	internal sealed class He7SewageTreatmentExpressionColumn : FogCustomPollutantTableStringColumn
	{
		/// <inheritdoc cref="FogCustomPollutantTableStringColumn(string, string, string)" />
		public He7SewageTreatmentExpressionColumn(string defaultValue)
			: base("Expression", Resources.COLUMN_POINT_SOURCE_POLLUTANT_NAME, defaultValue)
		{
		}
	}
}
