/*
 * Runs automatic assignment of site areas to connection points over every valid site layer. Assign
 * checks the options and the representation-point layer, then opens the valid site layers and two
 * catchment intersection indicators. When existing connections are to be removed, it backs up each
 * layer's assignments and then breaks all connections. Each layer is then assigned by a
 * He7SiteAreaClassAssigner; all of these share one connection-point set, one connection-type
 * dictionary and the same domain extent. After each layer, newly created areas are stored, results
 * are merged and connection lines are rebuilt. Finally, once the indicators are disposed,
 * connections that are still empty are restored from the backup and visualized.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Automatic;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
    internal class He7BatchSiteAreaAssigner : BatchRunoffSourceAssigner, IHe7BatchSiteDataAssigner
    {
        /// <summary>
        /// Set only inside the using block in Assign and disposed when that block ends; NeedsBackup
        /// dereferences it, so it is usable only during that block.
        /// </summary>
        private IHe7AreaIntersectingCatchmentIndicator m_catchmentIntersectionIndicator;
        private IHe7AreaIntersectingCatchmentIndicator m_sanitaryCatchmentIntersectionIndicator;
        private ValidSiteLayers m_validSiteLayers;
        /// <summary>
        /// Initialized in AssignSiteLayers and shared by every layer's class assigner; its element
        /// also supplies the spatial reference for the buffer distance and the domain extent.
        /// </summary>
        private readonly IHe7AssignableConnectionPoints m_connectionPoints = new He7AssignableConnectionPoints();
        /// <summary>
        /// Created and prepared once in AssignSiteLayers, then handed to each layer's class
        /// assigner.
        /// </summary>
        private He7RunoffSourceConnectionTypeDictionary m_runoffSourceConnectionTypeDictionary;

        public He7BatchSiteAreaAssigner(IFogStructure structure)
            : base(structure)
        {
        }

        public IHe7AutomaticAssigningOptions Options { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        protected override void Initialize()
        {
            base.Initialize();
            // Everything that follows needs Options; a missing auxiliary progress bar is replaced
            // by a dummy, so later code can pass it on without null checks.
            if (Options == null)
            {
                throw new System.Exception(@"Options is null");
            }

            if (AuxiliaryProgressBar == null)
            {
                AuxiliaryProgressBar = new DummyProgressBar();
            }
        }

        /// <summary>
        /// The cast throws for any dataset that is not a runoff source dataset, and the call
        /// depends on m_catchmentIntersectionIndicator being alive.
        /// </summary>
        protected override bool NeedsBackup(IFogAssignableDataset dataset, IFeature feature)
        {
            // Сохраняем только те подключения, для которых полигоны водосбора и площадные объекты не пересекаются
            return !m_catchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(
                (IHe7RunoffSourceAssignmentDataset)dataset, feature);
        }

        public override void Assign()
        {
            Initialize();
            // Representation-point modes need a usable point layer; without one, nothing is backed
            // up, broken or assigned.
            if (!IsRepresentationPointLayerValid())
            {
                return;
            }

            using (m_validSiteLayers = new ValidSiteLayers(Structure, Options))
            {
                // With no valid site layers, there is nothing to back up, break or assign.
                if (m_validSiteLayers.Count == 0)
                {
                    return;
                }

                IDictionary<string, IDictionary<string, string>> backupAssignmentsByLayerName = null;
                using (m_catchmentIntersectionIndicator = ((He7CatchmentEngine)Structure.Catchment).CreateCatchmentIntersectionIndicator())
                using (m_sanitaryCatchmentIntersectionIndicator = ((He7CatchmentEngine)Structure.Catchment).CreateSanitaryCatchmentIntersectionIndicator())
                {
                    // Backups are taken before BreakAllConnectionsToConnectionPoints runs, so they
                    // hold the assignments as they were before cleaning, keyed by the element's
                    // internal name.
                    if (Options.RemoveExistingConnections)
                    {
                        backupAssignmentsByLayerName = new Dictionary<string, IDictionary<string, string>>();

                        foreach (IFogSiteLayer siteLayer in m_validSiteLayers.ValidLayers)
                        {
                            IFogAssignableDataset dataset = ((He7CatchmentModel)Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(siteLayer.Element);
                            IDictionary<string, string> backupAssignments = CreateBackupAssignmentDictionary(
                                dataset,
                                GetAssignmentFieldName(siteLayer.Element.InternalName),
                                Options.SelectedData);
                            backupAssignmentsByLayerName.Add(siteLayer.Element.InternalName, backupAssignments);
                        }

                        BreakAllConnectionsToConnectionPoints();
                    }

                    // Even when no connection type is enabled, connections may already have been
                    // broken above; the restore step afterwards writes back those that are still
                    // empty.
                    if (Options.AssignToStormConnectionPoints || Options.AssignToCombinedConnectionPoints || Options.AssignToSanitaryConnectionPoints)
                    {
                        AssignSiteLayers();
                    }
                }

                // This runs after the using block, so both intersection indicators are already
                // disposed at this point.
                if (Options.RemoveExistingConnections && backupAssignmentsByLayerName != null)
                {
                    foreach (IFogSiteLayer siteLayer in m_validSiteLayers.ValidLayers)
                    {
                        IDictionary<string, string> backupAssignments = backupAssignmentsByLayerName[siteLayer.Element.InternalName]; // Gets names of areas with non-modified connections, that needs to be visualized
                        // Restoration reads the same field that was backed up, chosen for this
                        // element by GetAssignmentFieldName.
                        string[] unempyOriginalAssignmentAreaIds = RestoreNullifiedConnectionsIfStillNull(siteLayer.Element, backupAssignments, GetAssignmentFieldName(siteLayer.Element.InternalName));
                        AddConnectionVisualization(siteLayer.Element.InternalName, unempyOriginalAssignmentAreaIds);
                    }
                }
            }
        }

        /// <summary>
        /// PointSource elements keep their connection in InletID; every other site element uses
        /// StormInletID.
        /// </summary>
        private string GetAssignmentFieldName(string elementInternalName)
        {
            if (elementInternalName == "PointSource")
            {
                return "InletID";
            }

            return "StormInletID";
        }

        private bool IsRepresentationPointLayerValid()
        {
            // Only the two representation-point positions depend on the point layer; all other
            // positions pass.
            if (Options.RelativePosition == FeatureRelativePosition.RepresentationPointToCentroid
                || Options.RelativePosition == FeatureRelativePosition.RepresentationPointToNearest)
            {
                IFeatureLayer repPointLayer = Options.RepresentationPointsLayer;
                if (repPointLayer == null)
                {
                    return false;
                }

                // A layer whose Valid is false is not checked for emptiness and so passes.
                if (repPointLayer != null && repPointLayer.Valid && GdbUtils.IsEmpty((ITable)repPointLayer.FeatureClass))
                {
                    return false;
                }
            }

            return true;
        }

        private void BreakAllConnectionsToConnectionPoints()
        {
            // Areas with a stormwater treatment connection are always skipped, while selection and
            // lock handling follow the options.
            He7ConnectionCleaningStrategy cleaningStrategy = new He7ConnectionCleaningStrategy
            {
                Structure = Structure,
                IsAreaSelection = Options.SelectedData,
                OverrideLockedConnections = Options.OverrideLockedConnections,
                SkipAreasWithStormwaterTreatmentConnection = true,
            };
            // Cleans Options.SiteLayers, not only the layers that passed validation.
            cleaningStrategy.BreakAllRunoffSourceConnections(Options.SiteLayers);
        }

        private void AssignSiteLayers()
        {
            // The main bar is split into one share per valid layer, and each share is covered by
            // the per-layer bar created below.
            ProgressBar.PrepareSimpleTaskSharing(m_validSiteLayers.Count);
            m_connectionPoints.Initialize(Structure["ConnectionPoint"]);
            m_connectionPoints.Options = Options;
            m_runoffSourceConnectionTypeDictionary = new He7RunoffSourceConnectionTypeDictionary
            {
                Structure = Structure,
            };
            m_runoffSourceConnectionTypeDictionary.Prepare();
            foreach (IFogSiteLayer siteLayer in m_validSiteLayers.ValidLayers)
            {
                using (IFogProgressBar delegatedProgressBar = ProgressBar.CreateShareCoverer())
                {
                    IHeRunoffSourceClassAssignerResults results = DoAssignSiteLayer(siteLayer, delegatedProgressBar);

                    // For each layer the order is: store created areas, merge the empty-name flag,
                    // then rebuild connection lines for created and affected areas.
                    StoreAreasCreatedDuringAssignments(results);
                    UpdateBatchResults(results);
                    SynchronizeConnectionVisualization(results);
                }
            }
        }

        private IHeRunoffSourceClassAssignerResults DoAssignSiteLayer(IFogSiteLayer siteLayer, IFogProgressBar delegatedProgressBar)
        {
            // Buffer distance and domain extent are recomputed for each layer from the same
            // options and layers, so every layer gets the same values.
            double maxBufferDistance = GetMaxBufferDistance();
            He7SiteAreaClassAssigner assigner = new He7SiteAreaClassAssigner
            {
                Structure = Structure,
                ConnectionPoints = m_connectionPoints,
                DomainExtent = CalculateAssignmentDomainExtent(maxBufferDistance),
                RunoffSourceConnectionTypeDictionary = m_runoffSourceConnectionTypeDictionary,
                SiteLayer = siteLayer,
                ProgressBar = delegatedProgressBar,
                AuxiliaryProgressBar = AuxiliaryProgressBar,
                CatchmentIntersectionIndicator = m_catchmentIntersectionIndicator,
                SanitaryCatchmentIntersectionIndicator = m_sanitaryCatchmentIntersectionIndicator,
                Options = Options,
            };
            assigner.Assign();
            return assigner.Results;
        }

        private double GetMaxBufferDistance()
        {
            double distance = Options.MaximumDistance; // In Meters
            // Invalid or negative distances fall back to 0; for example, -5 or NaN becomes 0, and
            // the domain extent is then not enlarged.
            if (double.IsNaN(distance) || double.IsInfinity(distance) || distance < 0)
            {
                distance = 0;
            }

            // Converted into the connection point spatial reference, because the extent this
            // distance enlarges is expressed in that reference.
            return GeometryUtils.GetDistanceFromMeters(m_connectionPoints.ConnectionPointElement.ESRISpatialReference, distance); // project to connection point feature coordinate system, i.e. "StormCoordinateSystem"
        }

        private IEnvelope CalculateAssignmentDomainExtent(double bufferDistance)
        {
            IFogElement element = m_connectionPoints.ConnectionPointElement;
            // Uses only the selected connection points when SelectedConnectionPoints is set;
            // otherwise it uses the whole class.
            IEnvelope connectionPointsDomainEnvelope = Options.SelectedConnectionPoints
                                                           ? GdbUtils.GetCommonEnvelopeForSelectedFeatures(element.ESRIFeatureLayer, null)
                                                           : GdbUtils.GetCommonEnvelope(element.ESRIFeatureClass);
            // An empty envelope in the connection point reference gives the union below a starting
            // envelope and spatial reference when no point envelope exists.
            if (connectionPointsDomainEnvelope == null)
            {
                connectionPointsDomainEnvelope = new EnvelopeClass
                                                     {
                                                         SpatialReference = element.ESRISpatialReference,
                                                     };
            }

            // This is the same object as the point envelope, so the union grows it in place; each
            // layer envelope is projected into its reference first.
            IEnvelope siteLayersDomainEnvelope = connectionPointsDomainEnvelope;
            foreach (IFogSiteLayer siteLayer in m_validSiteLayers.ValidLayers)
            {
                IFogElement siteElement = siteLayer.Element;
                // Empty site elements contribute nothing to the extent.
                if (siteElement.IsEmpty)
                {
                    continue;
                }

                IEnvelope currentLayerDomainEnvelope = Options.SelectedData
                                                           ? GdbUtils.GetCommonEnvelopeForSelectedFeatures(siteElement.ESRIFeatureLayer, null)
                                                           : GdbUtils.GetCommonEnvelope(siteElement.ESRIFeatureClass);
                GeometryUtils.Project(currentLayerDomainEnvelope, siteLayersDomainEnvelope.SpatialReference);
                siteLayersDomainEnvelope.Union(currentLayerDomainEnvelope);
            }

            // With asRatio false the values are absolute distances, not scale factors; for
            // example, a buffer of 100 passes 200 for both X and Y.
            siteLayersDomainEnvelope.Expand(2 * bufferDistance, 2 * bufferDistance, false);
            return siteLayersDomainEnvelope;
        }

        private void UpdateBatchResults(IHeRunoffSourceClassAssignerResults results)
        {
            // ORed into the batch results, so the flag survives later layers that report false.
            Results.WereSourcesWithEmptyNamesFoundAndIgnored |= results.WereSourcesWithEmptyNamesFoundAndIgnored;
        }

        private void StoreAreasCreatedDuringAssignments(IHeRunoffSourceClassAssignerResults results)
        {
            He7EditedSiteAreasUpdater updater = new He7EditedSiteAreasUpdater
            {
                Structure = Structure,
                ProgressBar = AuxiliaryProgressBar,
            };
            // Cast throws if any created source is not a He7SiteAreaDescription.
            updater.StoreAreasCreatedDuringAssignments(results.NewlyCreatedSources.Cast<He7SiteAreaDescription>().ToList());
            // The OIDs of the new areas are read from the updater only after it has stored them.
            Results.AddNewlyCreatedOids(updater.NewlyCreatedOids);
        }

        private void SynchronizeConnectionVisualization(IHeRunoffSourceClassAssignerResults assignmentResults)
        {
            // Existing affected names and newly created areas (turned into row names by element
            // name and ID) are grouped by element, so one visualization builder runs per element.
            IGrouping<IFogElement, IFogRowName>[] namesGroupedByElement =
                assignmentResults.ExistingSourcesAffected.Concat(
                    assignmentResults.NewlyCreatedSources.Select(s => new FogRowName(Structure[s.ElementName], s.ID)))
                                 .ToLookup(name => name.Element)
                                 .ToArray();
            foreach (IGrouping<IFogElement, IFogRowName> group in namesGroupedByElement)
            {
                HeItemsForConnectionLineVisualization items = new HeItemsForConnectionLineVisualization(group.Key)
                {
                    Ids = group.Select(n => n.ID),
                };

                new He7AssignmentVisualizationBuilder
                {
                    Structure = Structure,
                    Areas = items,
                }.Build();
            }
        }

        private void AddConnectionVisualization(string siteAreaElementName, string[] areaIds)
        {
            IFogElement el = Structure[siteAreaElementName];
            new He7AssignmentVisualizationBuilder
            {
                Structure = Structure,
                Areas = new HeItemsForConnectionLineVisualization(el)
                {
                    Ids = areaIds,
                },
            }.Build();
        }

        /// <summary>
        /// Exposes the base class results through the batch assigner interface.
        /// </summary>
        IFogBatchRunoffSourceAssignerResults IFogBatchRunoffSourceAssigner.Results => base.Results;
    }
}
