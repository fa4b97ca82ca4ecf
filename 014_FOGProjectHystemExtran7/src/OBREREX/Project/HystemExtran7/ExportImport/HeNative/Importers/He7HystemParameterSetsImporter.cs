/*
 * Imports Hystem parameter sets from the native object model into the HystemParameterSets table,
 * and for each set updates its items in a rain-assignment dataset. DoImport loads that dataset and
 * builds a lookup of the model's rain assignments keyed by parameter set, runs the base import,
 * then saves and disposes the dataset. Assign and AddRainAssignment depend on that state, which
 * exists only inside DoImport. ClearTable empties the RainAssignments table along with the base
 * table.
 */
#region Using Directives

using System;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7HystemParameterSetsImporter : He7SingleElementCenteredSectionImporter<HystemParametersatzDO>
    {
        #region Fields

        /// <summary>
        /// Created once per importer and re-initialized with the structure at the start of every
        /// DoImport; it supplies the available rain gauges and rain series to AddRainAssignment.
        /// </summary>
        private readonly He7HystemRaingaugeAssignmentAuxiliaryDataset m_auxiliaryDataset =
                                                                       new He7HystemRaingaugeAssignmentAuxiliaryDataset();
        /// <summary>
        /// This field and the lookup below are set only while DoImport runs and are reset to null
        /// afterwards, so Assign depends on being reached from inside DoImport.
        /// </summary>
        private He7HystemRainDataset m_rainAssignmentDataset;
        private ILookup<String, RegenschreiberZuordnungDO> m_modelRainAssignmentsByHystemId;

        #endregion

        #region Constructor

        public He7HystemParameterSetsImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["HystemParameterSets"];
        }

        #endregion

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_rainAssignmentDataset = new He7HystemRainDataset(Structure);
            m_auxiliaryDataset.Initialize(Structure);

            // Loaded before base.DoImport because AddRainAssignment edits its items for each
            // imported set.
            m_rainAssignmentDataset.LoadData();

            var modelRainAssignments = model.GetList<RegenschreiberZuordnungDO>();

            // Groups assignments by the parameter set they name; a set with no assignments later
            // yields an empty sequence from the lookup, not an exception.
            m_modelRainAssignmentsByHystemId = modelRainAssignments.ToLookup(assignment => assignment.HystemParametersatz);

            base.DoImport(model);

            // Changes from every set are written once here, after all sets were assigned; the
            // fields are then cleared so no dataset or lookup outlives the import.
            m_rainAssignmentDataset.SaveData();
            m_rainAssignmentDataset.Dispose();
            m_rainAssignmentDataset = null;
            m_modelRainAssignmentsByHystemId = null;
        }

        protected override void Assign(
                HystemParametersatzDO entity,
                ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            //  create
            IHe7Hystem hystem = CreateHystemParameterSet(row);

            //  assign copied properties
			hystem.AssignId(entity.Name);

			hystem.Comments = entity.Kommentar;
			hystem.Comments1 = entity.Kommentar1;
			hystem.Comments2 = entity.Kommentar2;
			hystem.ScreenOutput = entity.Bildschirmausgabe;
			hystem.ResultDatabase = entity.ErgebnisAusgabedatei;
			hystem.UserName = entity.Anwendername;
			// Native date values go through ConvertHeDateTimeToNullableDateTime before they are
			// stored.
			hystem.SimulationStart = ConvertHeDateTimeToNullableDateTime(entity.SimulationAnfang);
			hystem.SimulationEnd = ConvertHeDateTimeToNullableDateTime(entity.SimulationEnde);
			hystem.GroupName = entity.Gruppe;
			hystem.PercentOfPipeWaterFlowingInToManhole = entity.AnteilUntererSchacht;
			hystem.WithPollutantSimulation = entity.GueteSimulation;
			hystem.WaveToIdbf = entity.WelleNachErgebnisDB;
			hystem.RainRasterId = entity.Regenraster;
			hystem.RainOrigin = He7NativeDomainsConverter.GetHe7RainOrigin(entity.HerkunftRegenreihe);
			hystem.Evaporation = entity.Verdunstung;

            // Runs before the row buffer is filled and looks up assignments by hystem.ID, so it
            // must come after AssignId above.
            AddRainAssignment(entity, hystem);

            //  save changes to row buffer
            hystem.Row.ToRowBuffer(row);
        }

        private IHe7Hystem CreateHystemParameterSet(ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // Properties are set on a fresh row of the target element and reach the buffer passed
            // to Assign only through ToRowBuffer.
            return new He7Hystem(this.ElementToImportInto.CreateNewRow());
        }

        private void AddRainAssignment(HystemParametersatzDO entity, IHe7Hystem hystem)
        {
            // Prepares this set's editable items from the auxiliary gauges and series; both exit
            // paths below end with ReconcileEditableItems to close this step.
            m_rainAssignmentDataset.InitializeEditableItemsForParent(hystem, m_auxiliaryDataset.AvailableRaingauges, m_auxiliaryDataset.AvailableRainseries);

            RegenschreiberZuordnungDO[] rainAssignments =  m_modelRainAssignmentsByHystemId[hystem.ID].ToArray();

            // With no assignments from the model, the prepared items are reconciled without any
            // values copied onto them.
            if (!rainAssignments.Any())
            {
                m_rainAssignmentDataset.ReconcileEditableItems();
                return;
            }

            // Keyed by rain gauge so each editable item finds its model values; if two assignments
            // name the same gauge, FirstOrDefault below takes the first.
            ILookup<String, RegenschreiberZuordnungDO> rainAssignmentsByRaingauge =
                rainAssignments.ToLookup(assignment => assignment.Regenschreiber);

            // Deleted items are skipped, and an item whose gauge has no assignment in the model is
            // passed over by the continue and keeps its values.
            foreach (IHe7HystemRainAssignment he7RainAssignment in m_rainAssignmentDataset.EditableItems.WithoutDeletedItems())
            {
                RegenschreiberZuordnungDO assignment = rainAssignmentsByRaingauge[he7RainAssignment.RaingaugeId].FirstOrDefault();

                if (assignment == null)
                    continue;

                he7RainAssignment.RainserieId = assignment.Regenreihe;
                he7RainAssignment.RainStart = ConvertHeDateTimeToNullableDateTime(assignment.RegenBeginn);
                he7RainAssignment.RainEnd = ConvertHeDateTimeToNullableDateTime(assignment.RegenEnde);
                he7RainAssignment.PreRain = Convert.ToDouble(assignment.Vorregen);
            }

            m_rainAssignmentDataset.ReconcileEditableItems();
        }

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);

            // The rain-assignment table is emptied too, since this importer also writes to it.
            GdbUtils.ClearTable(Structure["RainAssignments"].ESRITable);
        }
    }
}
