/*
 * Loads a structure's raingauges and rain series into two lists, leaving out items marked deleted.
 * ToList copies the items out before each dataset is disposed. Both properties stay null until
 * Initialize runs.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

internal class He7HystemRaingaugeAssignmentAuxiliaryDataset
{
	public IList<IHe7Raingauge> AvailableRaingauges { get; private set; }

	public IList<IHe7RainSerie> AvailableRainseries { get; private set; }

	public void Initialize(IFogStructure structure)
	{
		using (var he7RaingaugeDataset = new He7RaingaugeDataset(structure))
		{
			he7RaingaugeDataset.LoadData();
			AvailableRaingauges = he7RaingaugeDataset.Items.WithoutDeletedItems().ToList();
		}
		using (var he7RainSerieDataset = new He7RainSerieDataset(structure))
		{
			he7RainSerieDataset.LoadData();
			AvailableRainseries = he7RainSerieDataset.Items.WithoutDeletedItems().ToList();
		}
	}
}
