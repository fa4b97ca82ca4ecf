using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {
    /// <summary>
    /// This class supports the batch assignment of catchments of a project on HystemExtran 7
    /// </summary>
    internal class He7BatchCatchmentAssigner : HeCoreBatchCatchmentAssigner {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="structure">The fog structure</param>
        public He7BatchCatchmentAssigner(IFogStructure structure) : base(structure) {
        }

        /// <summary>
        /// Creates the catchment assigner instance
        /// </summary>
        /// <param name="progressDialog">The progress bar used by the assigner</param>
        /// <returns>The catchment class assigner</returns>
        protected override IHeCatchmentClassAssigner InstantiateCatchmentClassAssigner(
                IFogProgressBar progressDialog) {
            // Gives the HystemExtran 7 specific class assigner to the shared batch logic.
            return new He7CatchmentClassAssigner(progressDialog);
        }

        protected override EditedCatchmentsUpdater CreatedEditedCatchmentsUpdater() {
            return new He7EditedCatchmentsUpdater {Structure=Structure};
        }


        /// <summary>
        /// The proper assignment of catchments with the streets
        /// </summary>
        /// <param name="connectionTableRowCollection">The collection of connection sections</param>
        /// <returns>The collected assignment results</returns>
        protected override IHeRunoffSourceClassAssignerResults AssignCatchments(
                IFogConnectionTableRowCollection connectionTableRowCollection) {
            var results = new HeRunoffSourceClassAssignerResults();

            var spatialFilter = new SpatialFilterClass();

            // The distance is given in metres and is converted into units of the connection point
            // layer's spatial reference before it is compared with geometries.
            double maxDistance =
                    GeometryUtils.GetDistanceFromMeters(m_connectionPointElement.ESRISpatialReference, m_distance);


            string[] catchmentElementNames = CatchmentEngine.FOGCatchmentElementNames;
            // Each catchment element gets its own new class assigner, and all of them share the
            // same connection table rows. Later elements therefore see the connections added by
            // earlier ones.
            foreach (string huntEle in catchmentElementNames) {
                IFogElement catchmentElement = Structure[huntEle];
                // A factory method, so subclasses decide which concrete assigner is used.
                IHeCatchmentClassAssigner catchmentClassAssigner =
                        InstantiateCatchmentClassAssigner(ProgressBar);
                catchmentClassAssigner.Structure = Structure;
                catchmentClassAssigner.Options = Options;
                catchmentClassAssigner.AuxiliaryProgressBar = AuxiliaryProgressBar;
                catchmentClassAssigner.ConnectionPointElement = m_connectionPointElement;
                // Fixed to false, because this path does not depend on the sanitary flag.
                catchmentClassAssigner.IsSanitaryCatchment = false; // Dieser wert ist egal

                catchmentClassAssigner.MaxDistance = maxDistance;
                catchmentClassAssigner.CatchmentElement = catchmentElement;
                catchmentClassAssigner.AssignCatchments(connectionTableRowCollection);
                IHeRunoffSourceClassAssignerResults assignResult = catchmentClassAssigner.Results;

                // Results from every element are merged into one collection for the caller.
                results.Add(assignResult);
            }

            CommonUtils.ReleaseComObject(spatialFilter);
            return results;
        }
    }
}
