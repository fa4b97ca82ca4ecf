using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Набор сопоставлений отображаемых имён типам пользовательских характеристик очистки стоков в РК.
	/// </summary>
	internal class He7ManholeSewageTypeNames : NamedItemEquivalencyCollection<EHe7SewageTreatmentType>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="He7ManholeSewageTypeNames"/>.
		/// </summary>
		public He7ManholeSewageTypeNames() : base(new[]
		{
			new NamedItem<EHe7SewageTreatmentType>(Resources.SEWAGE_TREATMENT_TYPE_NONE, EHe7SewageTreatmentType.None),
			new NamedItem<EHe7SewageTreatmentType>(Resources.SEWAGE_TREATMENT_TYPE_RUNOFF_CONCENTRATION, EHe7SewageTreatmentType.RunoffConcentration),
			new NamedItem<EHe7SewageTreatmentType>(Resources.SEWAGE_TREATMENT_TYPE_REDUCTION, EHe7SewageTreatmentType.Reduction)
		}) { }
	}
}
