/*
 * Copies Hystem parameter sets from the geodatabase element "HystemParameterSets" into native
 * HystemParametersatzDO entities and rebuilds each set's rain-gauge assignments next to them.
 * DoExport loads the rain-assignment dataset, the auxiliary gauge and series lists, and a snapshot
 * of the model's existing assignments grouped by parent set, then runs the base export that the
 * overrides below hook into. After an inserted set its current assignments are created; after an
 * updated set the old ones are deleted by name and then recreated. The hooks read fields that only
 * DoExport fills.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem;
using FOG.Project.Objects.Row;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Export the HystemParameterSets.
    /// </summary>
    internal sealed class He7HystemParameterSetsExporter :
            He7IndependentElementExporter<HystemParametersatzDO>
    {
        #region Fields

        /// <summary>
        /// Created and loaded at the start of DoExport and disposed at its end, so the insert and
        /// update hooks only work while a DoExport call is running.
        /// </summary>
        private He7HystemRainDataset m_rainAssignmentDataset;
        /// <summary>
        /// Created once per exporter but re-initialized from Structure on every DoExport; it
        /// supplies the rain gauges and rain series used when editable assignments are built for a
        /// parent.
        /// </summary>
        private readonly He7HystemRaingaugeAssignmentAuxiliaryDataset m_auxiliaryDataset =
            new He7HystemRaingaugeAssignmentAuxiliaryDataset();
        /// <summary>
        /// Snapshot of the model's assignments taken before the base export, keyed by the parent
        /// parameter set; assignments created during this run are not in it.
        /// </summary>
        private ILookup<string, RegenschreiberZuordnungDO> m_existingModelRainAssignments;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes an instance of <see cref="He7HystemParameterSetsExporter"/>.
        /// </summary>
        /// <param name="project">The <see cref="IFogProject"/>.</param>
        public He7HystemParameterSetsExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["HystemParameterSets"];
        }

        #endregion

        #region Implementation

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Order matters: the dataset, the auxiliary lists and the lookup must be ready before
            // base.DoExport reaches the per-row hooks.
            m_rainAssignmentDataset = new He7HystemRainDataset(Structure);
            m_rainAssignmentDataset.LoadData();
            
            m_auxiliaryDataset.Initialize(Structure);
            
            m_existingModelRainAssignments = model.GetList<RegenschreiberZuordnungDO>()
                                                  .ToLookup(groupItem => groupItem.HystemParametersatz);
            
            base.DoExport(model);

            // Release the dataset and drop the lookup so the next call starts from freshly loaded
            // data.
            m_rainAssignmentDataset.Dispose();
            m_rainAssignmentDataset = null;
            m_existingModelRainAssignments = null;
        }

        protected override void Assign(
            HystemParametersatzDO entity,
            IRowBuffer row)
        {
            // Missing values get defaults: ScreenOutput and WaveToIdbf become false, simulation
            // start and end become DateTime.MinValue, and the pipe-flow percentage becomes 0; the
            // rain origin is translated to the native enum.
            var hystem = CreateHystemParameterSet(row);

            entity.Kommentar = hystem.Comments;
            entity.Kommentar1 = hystem.Comments1;
            entity.Kommentar2 = hystem.Comments2;
            entity.Bildschirmausgabe = hystem.ScreenOutput ?? false;
            entity.ErgebnisAusgabedatei = hystem.ResultDatabase;
            entity.Anwendername = hystem.UserName;
            entity.SimulationAnfang = hystem.SimulationStart ?? System.DateTime.MinValue;
            entity.SimulationEnde = hystem.SimulationEnd ?? System.DateTime.MinValue;
            entity.Gruppe = hystem.GroupName;
            entity.AnteilUntererSchacht = hystem.PercentOfPipeWaterFlowingInToManhole ?? 0;
            entity.GueteSimulation = hystem.WithPollutantSimulation;
            entity.WelleNachErgebnisDB = hystem.WaveToIdbf ?? false;
            entity.Regenraster = hystem.RainRasterId;
            entity.HerkunftRegenreihe = He7NativeDomainsConverter.GetNativeHe7RainOrigin(hystem.RainOrigin);
            entity.Verdunstung = hystem.Evaporation;
        }

        /// <summary>
        /// Wraps the row in a new He7Hystem bound to ExportedElement on every call; it also accepts
        /// the IRow passed to the hooks, since an ArcObjects IRow is also an IRowBuffer.
        /// </summary>
        private IHe7Hystem CreateHystemParameterSet(IRowBuffer row)
        {
            return new He7Hystem(row,
                                 ExportedElement);
        }

        protected override void OnMainItemInserted(
            IHe7NativeObjectModel model,
            IRow row,
            HystemParametersatzDO modelHystem)
        {
            var hystem = CreateHystemParameterSet(row);
            
            InsertRainAssignments(model,
                                  hystem);
        }

        private void InsertRainAssignments(
            IHe7NativeObjectModel model,
            IHe7Hystem hystem)
        {
            // Fills EditableItems with this set's assignments, resolved against the auxiliary
            // gauge and series lists; items marked as deleted are skipped in the loop.
            m_rainAssignmentDataset.InitializeEditableItemsForParent(hystem,
                                                                     m_auxiliaryDataset.AvailableRaingauges,
                                                                     m_auxiliaryDataset.AvailableRainseries);

            foreach (var rainAssignment in m_rainAssignmentDataset.EditableItems.WithoutDeletedItems())
            {
                CreateModelRainAssignment(model,
                                          rainAssignment);
            }
        }
        
        protected override void OnMainItemUpdated(
            IHe7NativeObjectModel model,
            IRow row,
            HystemParametersatzDO modelHystem)
        {
            var hystem = CreateHystemParameterSet(row);
            
            UpdateRainAssignments(model,
                                  hystem);
        }

        private void UpdateRainAssignments(
            IHe7NativeObjectModel model,
            IHe7Hystem hystem)
        {
            // Delete all exising rain assignments with the parent id.
            var exisitingRainAssignments = m_existingModelRainAssignments[hystem.ID];
            
            // An ILookup indexer returns an empty sequence rather than null for an unknown key, so
            // a set with no earlier assignments deletes nothing.
            if (exisitingRainAssignments != null &&
                exisitingRainAssignments.Any())
            {
                foreach (var existingRainAssignment in exisitingRainAssignments)
                {
                    // Deletion goes by Name, which CreateModelRainAssignment builds from the set
                    // id and the gauge id.
                    model.DeleteEntity<RegenschreiberZuordnungDO>(existingRainAssignment.Name);
                }
            }
           
            // Recreate from the current dataset once the old entries are removed, so the model
            // ends up with this set's current list.
            InsertRainAssignments(model, hystem);
        }

        private void CreateModelRainAssignment(
            IHe7NativeObjectModel model,
            IHe7HystemRainAssignment rainAssignment)
        {
            // Get "parents".
            var modelHystemParameterSet = model.GetEntity<HystemParametersatzDO>(rainAssignment.HystemId);
            // The parameter set must already exist in the model; an assignment whose rain gauge is
            // missing from the model is not written.
            var modelRaingauge = model.GetEntity<RegenschreiberDO>(rainAssignment.RaingaugeId);
            if (modelRaingauge == null)
            {
                return;
            }

            // SetDefaultValues runs before the explicit assignments, so any field not set here
            // keeps the model default.
            var modelRainAssignment = model.CreateEntity<RegenschreiberZuordnungDO>();

            modelRainAssignment.SetDefaultValues();
            // Example: set id H1 and gauge id RG2 give the name "H1-RG2", which is the name the
            // update path later deletes by.
            modelRainAssignment.Name =  $"{modelHystemParameterSet.Id}-{modelRaingauge.Id}";
            modelRainAssignment.Kommentar = rainAssignment.Comments;
            // A missing rain start or end becomes DateTime.MinValue, and a missing pre-rain value
            // becomes 0.
            modelRainAssignment.RegenBeginn = rainAssignment.RainStart ?? System.DateTime.MinValue;
            modelRainAssignment.RegenEnde = rainAssignment.RainEnd ?? System.DateTime.MinValue;
            modelRainAssignment.HystemParametersatz = rainAssignment.HystemId;
            modelRainAssignment.Regenschreiber = rainAssignment.RaingaugeId;
            modelRainAssignment.Regenreihe = rainAssignment.RainserieId;
            modelRainAssignment.Vorregen = rainAssignment.PreRain ?? 0D;
        }

        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            // Fills ExistingItemIds with every parameter-set id already present in the model.
            ExistingItemIds = model.GetAllIds<HystemParametersatzDO>();
        }

        #endregion Implementation
    }
}
