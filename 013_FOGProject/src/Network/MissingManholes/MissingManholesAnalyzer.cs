/*
 * Builds the inputs for the repair analysis and names its result. AnalyzeRepairing reads the Pipe
 * and Manhole elements and collects existing manholes that have an ID, projected into the
 * calculation spatial reference. It sets up a PipeRepository and an InvolvedSubnetwork that share
 * one tolerance, converted from meters, and asks the subnetwork for the repair. Finally it gives
 * IDs to the new manholes. CurrentProject and Parameters must be set first.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Network.MissingManholes
{
    class MissingManholesAnalyzer
    {
        private IFogElement m_pipeElement;
        private IFogElement m_manholeElement;

        public IFogProject CurrentProject { get; set; }
        private IFogStructure Structure { get { return CurrentProject.Structure; } }

        public CreateMissingManholeParameters Parameters { get; set; }

        private double ManholeTolerance
        {
            get { return Parameters.NewManholseTolerance; }
        }
        private bool UseSelectedPipesOnly { get { return Parameters.UseSelectedPipes; } }

        public MissingManholesNetworkRepairing AnalyzeRepairing()
        {
            m_pipeElement = Structure["Pipe"];
            m_manholeElement = Structure["Manhole"];

            // Returns null on an empty pipe element; callers must check this themselves.
            if (m_pipeElement.IsEmpty)
                return null;

            InvolvedSubnetwork network = CollectNetworkInvolved();

            MissingManholesNetworkRepairing requiredRepairing = network.SuggestMissingManholesLocations();
            GiveNamesToNewManholes(requiredRepairing, network);
            return requiredRepairing;
        }

        private InvolvedSubnetwork CollectNetworkInvolved()
        {
            var spatialReference = Structure.CalculationSpatialReference;
            InvolvedSubnetwork network = new InvolvedSubnetwork { ComputationSpatialReference = spatialReference };
            // The tolerance in Parameters is in meters; it is converted once into calculation
            // units and shared by the subnetwork, the manhole repositories and the pipe
            // repository.
            double tolerance = GeometryUtils.GetDistanceFromMeters(spatialReference, ManholeTolerance);
            network.ManholeTolerance = tolerance;
            network.ExistingManholes = CollectExistingManholes(tolerance);
            var pipeRepository = new PipeRepository
            {
                ManholeTolerance = tolerance,
                ComputationSpatialReference = spatialReference,
                PipeElement = m_pipeElement,
                UseSelectedPipesOnly = this.UseSelectedPipesOnly
            };
            // The pipe repository is initialized before network.Initialize, which hands it the
            // existing manholes.
            pipeRepository.Initialize();
            network.PipesRepository = pipeRepository;
            network.Initialize();
            return network;
        }

        private void GiveNamesToNewManholes(MissingManholesNetworkRepairing missingManholesRepairing, InvolvedSubnetwork involvedSubnetwork)
        {
            // Fresh IDs are requested for every manhole in the list and consumed in order as
            // needed.
            IList<string> newManholeValidIds = m_manholeElement.GetNewUniqueIds(missingManholesRepairing.MissingManholes.Count);
            HashSet<string> usedManholeIds = new HashSet<string>(involvedSubnetwork.ExistingManholes.ExistingManholeIds);
            int id = 0;
            foreach (MissingManhole manhole in missingManholesRepairing.MissingManholes)
            {
                if (!manhole.IsExisting)
                {
                    // A hint is kept only when the option is on, the hint is not null, and neither
                    // an existing manhole nor an earlier new manhole uses it. For example, two new
                    // manholes both hinted M7 give M7 to the first and the next fresh ID to the
                    // second.
                    if (Parameters.TryDeriveNewManholeNameFromReferenceInPipe && manhole.ID != null && !usedManholeIds.Contains(manhole.ID))
                    {
                        usedManholeIds.Add(manhole.ID);
                    }
                    else
                    {
                        manhole.ID = newManholeValidIds[id++];
                    }

                }
            }
        }

        /// <summary>
        /// Collect the manholes in the network - we need it all in order to know 
        ///                                       what is the closest one (1 degree away)
        /// </summary>
        private ExistingManholesRepository CollectExistingManholes(double tolerance)
        {
            // ManholeTolerance is set before any Add, because Add builds each manhole's search
            // envelope from it.
            ExistingManholesRepository existingManholes = new ExistingManholesRepository {ManholeTolerance = tolerance};

            IQueryFilter manholeWithIdFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(m_manholeElement, true, true, "ManholeID"),
                                                       FogQueryConstructor.FieldIsNotNull(m_manholeElement, "ManholeID"));

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_manholeElement.ESRIFeatureClass, manholeWithIdFilter, true))
            {
                foreach (IFeature row in cursor.Features)
                {
                    string manholeId = m_manholeElement.GetRowValue<string>(row, "ManholeID");

                    // Null IDs, IDs already collected and empty shapes are skipped, so the first
                    // row read wins for a duplicate ID.
                    if (manholeId == null || existingManholes.ContainsId(manholeId) || GeometryUtils.IsNullOrEmpty(row.Shape))
                        continue;

                    // Points are projected into the calculation spatial reference so their
                    // distances are comparable with the pipe lines and the converted tolerance.
                    IPoint transformedPoint = GeometryUtils.CopyAndProject((IPoint)row.Shape, Structure.CalculationSpatialReference);
                    LocalizedManhole manhole = new LocalizedManhole(manholeId, row.OID) { Location = transformedPoint };
                    existingManholes.Add(manhole);
                }
            }
            return existingManholes;
        }
    }
}
