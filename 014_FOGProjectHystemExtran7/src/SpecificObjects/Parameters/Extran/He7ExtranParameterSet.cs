/*
 * Describes the Extran parameter set. It fixes the set's element name, display name and category,
 * and builds its dataset, a network-selection source and two dependent datasets for report curves
 * and report diagrams. When a Hystem parameter set or an evaporation entry is renamed, it updates
 * the references stored in its rows. CreateControl returns a new He7ExtranParametersControl on
 * each call.
 */
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7ExtranParameterSet : FogParentDatasetParameterSet<IHe7Extran>, IHe7ExtranParameterSet
    {
        public He7ExtranParameterSet()
        {
            ElementName = "ExtranParameterSets";
            DisplayName = Properties.Resources.PARAMETERS_EXTRAN;
            Category = Properties.Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
        }

        /// <summary>
        /// Runs the base setup first, then creates each dataset against Structure. Only the
        /// report-curve and report-diagram datasets are registered as dependent; the
        /// network-selection source is not.
        /// </summary>
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            Dataset = new He7ExtranDataset(Structure);
            NetworkSelectionDataSource = new He7NetworkSelectionDataSource(Structure);
            SelectedReportCurvesDataset = new He7ReportCurveDataset(Structure);
            AddDependentDataset(SelectedReportCurvesDataset);
            SelectedReportDiagramsDataset = new He7ReportDiagramDataset(Structure);
            AddDependentDataset(SelectedReportDiagramsDataset);
        }

        /// <summary>
        /// Rewrites the reference in every Extran row whose stored id equals the old name. For
        /// example, renaming Hystem set "A" to "B" changes only the rows whose HystemParameterSetId
        /// is "A". Renames of any other element leave the rows untouched.
        /// </summary>
        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            if (elementName == "HystemParameterSets")
            {
                foreach (var parameterSet in Dataset.Items)
                {
                    if (parameterSet.HystemParameterSetId == oldName)
                    {
                        parameterSet.HystemParameterSetId = newName;
                    }
                }
            }

            if (elementName == "Evaporation")
            {
                foreach (var parameterSet in Dataset.Items)
                {
                    if (parameterSet.EvaporationId == oldName)
                    {
                        parameterSet.EvaporationId = newName;
                    }
                }
            }
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7ExtranParametersControl();
        }

        /// <summary>
        /// Explicit interface member that exposes the same Dataset under the interface's
        /// row-provider type.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Extran> IHe7ExtranParameterSet.Dataset => Dataset;

        public IHe7NetworkSelectionDataSource NetworkSelectionDataSource { get; private set; }
        public IFogDependentSpecificObjectDataset<IHe7ReportCurve> SelectedReportCurvesDataset { get; private set; }
        public IFogDependentSpecificObjectDataset<IHe7ReportDiagram> SelectedReportDiagramsDataset { get; private set; }
    }
}
