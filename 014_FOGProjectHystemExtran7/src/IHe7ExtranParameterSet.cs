/*
 * Parameter set for Extran records, giving their dataset, dependent datasets of selected report
 * curves and diagrams, and a network selection data source.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7ExtranParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Extran> Dataset { get; }

        /// <summary>
        /// Dependent specific-object datasets, unlike the unique-id dataset above.
        /// </summary>
        IFogDependentSpecificObjectDataset<IHe7ReportCurve> SelectedReportCurvesDataset { get; }

        IFogDependentSpecificObjectDataset<IHe7ReportDiagram> SelectedReportDiagramsDataset { get; }

        IHe7NetworkSelectionDataSource NetworkSelectionDataSource { get; }
    }
}
