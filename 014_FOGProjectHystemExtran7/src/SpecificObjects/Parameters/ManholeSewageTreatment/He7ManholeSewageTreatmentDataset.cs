/*
 * Holds the sewage treatment entries stored in the SewageTreatment element and ties each one to a
 * parent manhole through its ManholeId field. The base dataset drives editing, while this class
 * supplies the row wrapper, the parent test, renaming of the parent link and the reset to a main
 * pollutant. Three columns show the pollutant, treatment type and expression. After each save,
 * rows whose type is None are deleted from the table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Набор данных пользовательских характеристик для очистки стоков в РК.
	/// </summary>
	internal class He7ManholeSewageTreatmentDataset : He7PollutantBasedDependentDataset<IHe7ManholeSewageTreatment>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="He7ManholeSewageTreatmentDataset"/>.
		/// </summary>
		/// <param name="structure">Ячейка гидравлической структуры, к которой относится набор параметров.</param>
		public He7ManholeSewageTreatmentDataset(IFogStructure structure) : base(structure)
		{
			// The pollutant column starts from the schema default of the PollutantId field. A
			// default that is not a string gives null.
			string defaultPollutantName = Element.Fields["PollutantId"].DefaultValue as string;

			Columns = new ReadOnlyCollection<IFogSpecialObjectTableColumn>(new IFogSpecialObjectTableColumn[]
			{
				new He7SewageTreatmentPollutantNameColumn(defaultPollutantName),
				new He7SewageTreatmentTypeColumn(),
				new He7SewageTreatmentExpressionColumn(string.Empty)
			});
		}

		/// <inheritdoc />
		protected sealed override string ElementName => "SewageTreatment";

		/// <inheritdoc cref="SimpleRowProvidersDataset{TRowProvider}.CreateNewItem" />
		protected sealed override IHe7ManholeSewageTreatment CreateNewItem(IFogRow newItemFogRow)
		{
			return new He7ManholeSewageTreatment(newItemFogRow);
		}

		/// <inheritdoc />
		protected sealed override string SecondaryIdInternalFieldName => "ManholeId";

		/// <inheritdoc />
		protected sealed override bool IsItemBelongToParent(IHe7ManholeSewageTreatment item)
		{
			return item.ManholeId == EditableParentId;
		}

		protected sealed override IEnumerable<IHe7ManholeSewageTreatment> SelectItemsCorrespondingToParentId(string parentId)
		{
			// Entries with an empty or null ManholeId are excluded, so a null parentId never pulls
			// in unlinked rows.
			return SelectFromAllItems(item => item.ManholeId == parentId && !string.IsNullOrEmpty(item.ManholeId));
		}

		/// <inheritdoc />
		protected sealed override void RenameParentId(IHe7ManholeSewageTreatment item, string newId)
		{
			item.ManholeId = newId;
		}

		/// <inheritdoc />
		protected sealed override void ResetCustomPollutantToMain(IHe7ManholeSewageTreatment customPollutant, IHe7Pollutant pollutant)
		{
			customPollutant.Reset(pollutant);
		}

		/// <inheritdoc />
		protected sealed override void OnSaved()
		{
			base.OnSaved();

			// The base save runs first. Then a filter on Type equal to the integer value of None
			// selects rows with no treatment, and they are deleted straight from the table.
			string selectExpression = FogQueryConstructor.FieldEquals(Element, "Type", (int)EHe7SewageTreatmentType.None);
			var selectQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, selectExpression);
			Element.ESRITable.DeleteSearchedRows(selectQueryFilter);
		}
	}
}
