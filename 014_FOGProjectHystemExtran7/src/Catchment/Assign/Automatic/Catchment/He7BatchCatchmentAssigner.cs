/*
 * Runs a batch assignment of catchment areas to connection points. Assign first checks the
 * options. When existing connections are to be removed, it backs up the current inlet IDs and then
 * breaks the connections. It assigns only if at least one connection point type is enabled, and
 * then restores any backed-up connection whose field is still null. During assignment, one
 * connection point set is initialized and handed to the class assigner. The results then flow in
 * order into storing the newly created catchments, the batch results flag, and the connection line
 * visualization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Assignment.Automatic;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class He7BatchCatchmentAssigner : BatchRunoffSourceAssigner, IFogBatchRunoffSourceAssigner
    {
        /// <summary>
        /// Connection point set shared with the class assigner; AssignCatchments re-initializes it
        /// from the ConnectionPoint element on every run.
        /// </summary>
        private readonly IHe7AssignableConnectionPoints m_connectionPoints = new He7AssignableConnectionPoints();

        public He7BatchCatchmentAssigner(IFogStructure structure)
            : base(structure)
        { }

        public IHe7AutomaticAssigningOptions Options { get; set; }
        
        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public ICatchmentIntersectionConstructorFactory CatchmentIntersectionConstructorFactory { get; set; }
        
        /// <summary>
        /// SanitaryCatchment is used only when the source type is SanitaryCatchment; every other
        /// source type maps to the Catchment element.
        /// </summary>
        private IFogElement CatchmentElement
        {
            get
            {
                return Options.AssignmentSourceType != AssignmentSourceType.SanitaryCatchment
                    ? Structure["Catchment"] 
                    : Structure["SanitaryCatchment"];
            }
        }

        /// <summary>
        /// Called from Assign, so properties set after construction are checked at run time:
        /// missing Options is an error, while a missing progress bar or factory gets a default.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            if (Options == null)
            {
                throw new Exception("Options is null");
            }
            if (AuxiliaryProgressBar == null)
            {
                AuxiliaryProgressBar = new DummyProgressBar();
            }
            if (CatchmentIntersectionConstructorFactory == null)
            {
                CatchmentIntersectionConstructorFactory = new CatchmentIntersectionConstructorFactory();
            }
        }

        public override void Assign()
        {
            Initialize();
            IDictionary<string,string> oldConnections = null;
            var element = CatchmentElement;
            // The field name follows the same rule as CatchmentElement: InletID for sanitary
            // catchments, StormInletID for everything else.
            var idField = Options.AssignmentSourceType == AssignmentSourceType.SanitaryCatchment
                ? "InletID"
                : "StormInletID";
            var dataset = ((He7CatchmentModel)Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(element) ;
            if (Options.RemoveExistingConnections)
            {
                // The backup is taken before the connections are broken, so it holds the inlet IDs
                // as they were before this run.
                oldConnections = CreateBackupAssignmentDictionary(dataset, idField, Options.SelectedData);
                BreakAllConnectionsToConnectionPoints();
            }
            // If none of the three connection point types is enabled, nothing is assigned, but a
            // removal requested above is still followed by the restore step below.
            if (Options.AssignToStormConnectionPoints || Options.AssignToCombinedConnectionPoints || Options.AssignToSanitaryConnectionPoints)
            {
                AssignCatchments();
            }
            if (Options.RemoveExistingConnections)
            {
                // oldConnections is non-null here because this branch has the same condition as
                // the one that filled it; only entries still null after assignment are restored,
                // and their IDs are then drawn.
                var ids = RestoreNullifiedConnectionsIfStillNull(element, oldConnections, idField);
                AddConnectionVisualization(ids);
            }
        }

        /// <summary>
        /// Merges the existing sources that were affected with the newly created ones, each turned
        /// into a row name by looking up its element by name, then groups them by element and
        /// builds one visualization per element.
        /// </summary>
        private void SynchronizeConnectionVisualization(IHeRunoffSourceClassAssignerResults catchmentAssignmentResults)
        {
            var connectionLinesPackages = catchmentAssignmentResults.ExistingSourcesAffected.Concat(
                catchmentAssignmentResults.NewlyCreatedSources
                    .Select(
                        s => 
                            new FogRowName(Structure[s.ElementName], s.ID))).ToLookup(
                        name => name.Element);
            foreach (var connectionLineDescription in connectionLinesPackages.Select(
                    g => new HeItemsForConnectionLineVisualization(g.Key) { Ids = g.Select(n => n.ID) }))
            {
                new He7AssignmentVisualizationBuilder
                {
                    Structure = Structure,
                    Areas = connectionLineDescription
                }.Build();
            }
        }

        private void AddConnectionVisualization(string[] catchmentIds)
        {
            var element = CatchmentElement;
            new He7AssignmentVisualizationBuilder
                       {
                           Structure = Structure,
                           Areas = new HeItemsForConnectionLineVisualization(element)
                                       {
                                           Ids = catchmentIds
                                       }
                       }.Build();
        }

        private void BreakAllConnectionsToConnectionPoints()
        {
            var cleaningStrategy = new He7ConnectionCleaningStrategy
                                       {
                                           Structure = Structure,
                                           IsAreaSelection = Options.SelectedData,
                                           OverrideLockedConnections = Options.OverrideLockedConnections,
                                       };
            cleaningStrategy.BreakAllConnections(CatchmentElement);
        }

        /// <summary>
        /// The connection points must be initialized and given the options before the class
        /// assigner reads them; newly created catchments are stored before the results flag is
        /// merged and the lines are drawn.
        /// </summary>
        private void AssignCatchments()
        {
            m_connectionPoints.Initialize(Structure["ConnectionPoint"]);
            m_connectionPoints.Options = Options;
            var catchmentAssignmentResults = DoAssignCatchments();
            StoreCatchmentsCreatedDuringAssignments(catchmentAssignmentResults);
            UpdateBatchResults(catchmentAssignmentResults);
            SynchronizeConnectionVisualization(catchmentAssignmentResults);
        }

        private IHeRunoffSourceClassAssignerResults DoAssignCatchments()
        {
            var element = CatchmentElement;
            var catchmentClassAssigner = new He7CatchmentClassAssigner(ProgressBar)
                                         {
                                             Structure = Structure,
                                             Options = Options,
                                             AuxiliaryProgressBar = AuxiliaryProgressBar,
                                             ConnectionPoints = m_connectionPoints,
                                             CatchmentElement = element,
                                         } ;
            catchmentClassAssigner.AssignCatchments();
            return catchmentClassAssigner.Results;
        }

        private void StoreCatchmentsCreatedDuringAssignments(IHeRunoffSourceClassAssignerResults catchmentAssignmentResults)
        {
            var updater = new He7EditedCatchmentsUpdater
                              {
                                  Structure = Structure
                              };
            updater.ProgressBar = AuxiliaryProgressBar;
            // Cast throws InvalidCastException if any newly created source is not a
            // FogCatchmentDescription; the updater reports the object IDs it created, and these
            // are added to the batch results.
            updater.StoreAreasCreatedDuringAssignments((catchmentAssignmentResults.NewlyCreatedSources.Cast<FogCatchmentDescription>()).ToList());
            Results.AddNewlyCreatedOids(updater.NewlyCreatedOids);
        }

        private void UpdateBatchResults(IHeRunoffSourceClassAssignerResults results)
        {
            // Uses |= so that a flag set earlier in the batch is never cleared by a later run that
            // found no empty names.
            Results.WereSourcesWithEmptyNamesFoundAndIgnored |= results.WereSourcesWithEmptyNamesFoundAndIgnored;
        }

        /// <summary>
        /// Exposes the base class Results through the batch assigner interface.
        /// </summary>
        IFogBatchRunoffSourceAssignerResults IFogBatchRunoffSourceAssigner.Results
        {
            get
            {
                return Results;
            }
        }
    }
}
