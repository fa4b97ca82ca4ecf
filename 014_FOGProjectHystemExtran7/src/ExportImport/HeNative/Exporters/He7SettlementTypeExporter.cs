/*
 * Exports subcatchment rows as TeileinzugsgebietDO entities together with their pollutant
 * assignments. DoExport loads the pollutant dataset once, runs the base per-row export, and
 * disposes the dataset afterwards. Each Assign copies the row's scalar columns, then rebuilds the
 * entity's pollutant list from the dataset items for that entity.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7SettlementTypeExporter : He7IndependentElementExporter<TeileinzugsgebietDO>
    {
        /// <summary>
        /// Only usable during DoExport: Assign reaches it through AssignPollutants, so it must be
        /// loaded before the base export runs.
        /// </summary>
        private He7SettlementTypePollutantDataset m_pollutantDataset;

        public He7SettlementTypeExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Subcatchments.ELEMENT_NAME];
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            m_pollutantDataset = new He7SettlementTypePollutantDataset(Structure);
            m_pollutantDataset.LoadData();

            base.DoExport(model);

            // Disposal has to follow the base export because every Assign call reads from the
            // dataset.
            m_pollutantDataset.Dispose();
        }

        protected override void Assign(TeileinzugsgebietDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Einwohnerdichte = ExportedElement.GetRowValueOrDefault<double>(row, "PopulationDensity");
            entity.Wasserverbrauch = ExportedElement.GetRowValueOrDefault<double>(row, "WaterConsumption");
            entity.Stundenmittel = ExportedElement.GetRowValueOrDefault<double>(row, "AverageHourlyUsage");
            entity.Fremdwasseranteil = ExportedElement.GetRowValueOrDefault<double>(row, "InfiltrationWater");
            entity.Zeitmuster = ExportedElement.GetRowValue<string>(row, "DryWeatherFlowPatternId");

            AssignPollutants(entity);
        }

        /// <summary>
        /// Replaces rather than merges. Pollutants already attached are deleted from the model by
        /// name and the list is cleared. Then one new StoffSiedlungstypDO is created per dataset
        /// item for this parent.
        /// </summary>
        private void AssignPollutants(TeileinzugsgebietDO entity)
        {
            // The item lookup is keyed by entity.Name, so the name must already be set when Assign
            // runs.
            m_pollutantDataset.InitializeEditableItemsForParent(entity.Name);

            foreach (var pollutant in entity.Stoffzuordnung)
            {
                // Deleting before Clear removes the old pollutant entities from the model as well
                // as from the list, so a repeated export does not leave stale entries behind.
                Model.DeleteEntity<StoffSiedlungstypDO>(pollutant.Name);
            }

            entity.Stoffzuordnung.Clear();

            foreach (var pollutant in m_pollutantDataset.EditableItems)
            {
                var textPollutant = Model.CreateEntity<StoffSiedlungstypDO>();
                AssignPollutant(textPollutant, pollutant);

                entity.Stoffzuordnung.Add(textPollutant);
            }

            // Called once per entity after the loop, pairing with the initialization call above.
            m_pollutantDataset.ReconcileEditableItems();
        }

        private void AssignPollutant(StoffSiedlungstypDO entity, IHe7SettlementTypePollutant pollutant)
        {
            entity.Name = pollutant.Name;
            entity.Kommentar = pollutant.Comment;
            entity.Stoff = pollutant.PollutantName;
            entity.Siedlungstyp = pollutant.SettlementTypeName;
            // A missing concentration is exported as 0.
            entity.Konzentration = pollutant.Concentration ?? 0;
            entity.Zeitmuster = pollutant.TimePatternId;
        }
    }
}
