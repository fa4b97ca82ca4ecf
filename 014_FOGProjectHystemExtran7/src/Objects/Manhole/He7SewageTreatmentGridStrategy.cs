/*
 * Feeds a data grid with the sewage treatment rows of one manhole and keeps them in step with the
 * project's pollutant list. UpdateValues detaches the grid and reconciles the dataset. It then
 * loads the rows of ManholeId, drops rows whose pollutant is gone or deleted, adds default rows
 * for pollutants without one, and rebinds the grid. Structure and SewageTreatmentDataset must be
 * set before UpdateValues does any work.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants;
using FOG.Project.Objects;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Objects.Manhole
{
	internal sealed class He7SewageTreatmentGridStrategy : SimpleRowProvidersGridStrategy<IHe7ManholeSewageTreatment>
	{
		public IFogStructure Structure { get; set; }

		public He7ManholeSewageTreatmentDataset SewageTreatmentDataset { get; set; }

		public string ManholeId { get; set; }

		protected override IFogRowProviderCollection<IHe7ManholeSewageTreatment> EditableItems
		{
			get
			{
				return SewageTreatmentDataset.EditableItems;
			}
		}

		private bool IsNotInitialized
		{
			get
			{
				return SewageTreatmentDataset == null;
			}
		}

		public override void UpdateValues()
		{
			// With no dataset set, the call does nothing and the grid keeps its current source.
			if (IsNotInitialized)
			{
				return;
			}
			base.DataGrid.DataSource = null;
			SewageTreatmentDataset.ReconcileEditableItems();
			// With no manhole id, the grid is rebound without loading rows or touching ReadOnly.
			if (ManholeId != null)
			{
				SewageTreatmentDataset.InitializeEditableItemsForParent(ManholeId);
				AdjustPollutantParameters();
				base.DataGrid.ReadOnly = false;
			}
			AssignNewDataSource();
		}

		private void AdjustPollutantParameters()
		{
			// ToLookup builds the groups once, before any row is removed or added, so both loops
			// below check against the original pollutant names.
			ILookup<string, IHe7ManholeSewageTreatment> treatmentsByPollutant = SewageTreatmentDataset.EditableItems.ToLookup((IHe7ManholeSewageTreatment pollutant) => {
				return pollutant.PollutantName;
            });
			He7PollutantDataset he7PollutantDataset = new He7PollutantDataset(Structure);
			((FogRowProviderDataset)he7PollutantDataset).LoadData();
			foreach (IGrouping<string, IHe7ManholeSewageTreatment> treatments in treatmentsByPollutant)
			{
				IHe7Pollutant pollutant = he7PollutantDataset.Items.GetById(treatments.Key);
				// Rows are kept only when their pollutant exists and is not marked deleted; for
				// example, every row for a pollutant absent from the dataset is removed.
				if (pollutant != null && pollutant.Row.RowStatus != FogRowStatuses.Deleted)
				{
					continue;
				}
				foreach (IHe7ManholeSewageTreatment treatment in treatments)
				{
					SewageTreatmentDataset.EditableItems.Remove(new IHe7ManholeSewageTreatment[] { treatment });
				}
			}
			foreach (IHe7Pollutant he7Pollutant in he7PollutantDataset.Items.WithoutDeletedItems<IHe7Pollutant>())
			{
				if (treatmentsByPollutant.Contains(he7Pollutant.Name))
				{
					continue;
				}
				IHe7ManholeSewageTreatment he7ManholeSewageTreatment = SewageTreatmentDataset.CreateStandardParameters(he7Pollutant);
				SewageTreatmentDataset.AddToCurrentlyEditable(he7ManholeSewageTreatment);
			}
		}

		protected override IHe7ManholeSewageTreatment CreateCopy(IHe7ManholeSewageTreatment item)
		{
			return new He7ManholeSewageTreatment(item.Row);
		}

		protected override IHe7ManholeSewageTreatment CreateNewItem()
		{
			return SewageTreatmentDataset.CreateNewItem();
		}
	}
}
