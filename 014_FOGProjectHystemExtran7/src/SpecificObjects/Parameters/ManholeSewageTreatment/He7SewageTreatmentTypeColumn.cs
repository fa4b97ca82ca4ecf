/*
 * Defines the treatment type column as a list-backed column. Its data source holds every named
 * type, and binding shows Name while storing Value. Cell text is parsed back into the enum through
 * the same name mapping, with None as the default.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Столбец типа пользовательской характеристики очистки стоков.
	/// </summary>
	internal sealed class He7SewageTreatmentTypeColumn : FogSpecialObjectTableColumnWithDefault<EHe7SewageTreatmentType>, IFogSpecialObjectTableColumnWithDataSource
	{
		private readonly He7ManholeSewageTypeNames _manholeSewageTypeNames;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="He7SewageTreatmentTypeColumn"/>.
		/// </summary>
		public He7SewageTreatmentTypeColumn()
			: base("Type", Resources.COLUMN_POINT_SOURCE_POLLUTANT_NAME, EHe7SewageTreatmentType.None)
		{
			_manholeSewageTypeNames = new He7ManholeSewageTypeNames();
			ParseFunction = ParseEnumValue;
			DataSource = _manholeSewageTypeNames.GetAllItems().ToList();
			ValueMember = "Value";
			DisplayMember = "Name";
		}

		private EHe7SewageTreatmentType ParseEnumValue(string cellValue)
		{
			// A null cell yields the default None. Any other text is looked up by its display name
			// in the shared mapping.
			return cellValue != null ? _manholeSewageTypeNames.GetTypeByName(cellValue) : DefaultValue;
		}

		/// <inheritdoc />
		public object DataSource { get; }

		/// <inheritdoc />
		public string ValueMember { get; }

		/// <inheritdoc />
		public string DisplayMember { get; }
	}
}
