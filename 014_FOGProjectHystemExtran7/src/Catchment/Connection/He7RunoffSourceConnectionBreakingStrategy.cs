/*
 * Finds the runoff-source features of a site layer whose connection the selector marks as invalid,
 * then removes those connections in two ways. First it collects the ids of every invalid feature,
 * plus the subset that still holds a connection-point reference. Then it nullifies that reference
 * in the runoff-source dataset for the subset only. Finally it deletes the connection lines for
 * every collected id. Structure must be set before use, while ProgressBar may be left null and is
 * then replaced by a dummy. The work is split into three progress shares, one per step.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    class He7RunoffSourceConnectionBreakingStrategy : IHe7SiteAreaConnectionBreakingStrategy
    {
        public IFogStructure Structure { get; set; }
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// The cast throws InvalidCastException if the catchment model of Structure does not
        /// implement IHe7CatchmentModel.
        /// </summary>
        protected IHe7CatchmentModel CatchmentModel => (IHe7CatchmentModel)Structure.Catchment.CatchmentModel;

        /// <summary>
        /// A null element or one that is not a site layer ends the call at once, with nothing
        /// changed and no progress shown.
        /// </summary>
        public void BreakSiteConnections( IFogElement siteElement, IHe7RunoffSourceFeaturesSelector sitesSelection )
        {
            if(siteElement == null || !siteElement.IsSiteLayer)
                return;
            // The dummy stays assigned, so later calls reuse it instead of a null progress bar.
            if ( ProgressBar == null )
                ProgressBar = new Common.ProgressBars.DummyProgressBar();

            // Three shares, one for each CreateShareCoverer block below.
            ProgressBar.PrepareSimpleTaskSharing(3);

            RunoffSourcesNotAllowedToHaveConnections sourcesNotAllowedToHaveConnectiosn;
            using ( IFogProgressBar progressSharer = ProgressBar.CreateShareCoverer() )
                sourcesNotAllowedToHaveConnectiosn = CollectIdsForSiteAreasNotAllowedToHaveConnections( siteElement, sitesSelection, progressSharer );
            // With no invalid features, neither the dataset nor the connection lines are touched,
            // and the last two progress shares are never used.
            if(sourcesNotAllowedToHaveConnectiosn.AllIds.Count == 0)
                return;

            // Only ids that still reference a connection point need nullifying, but lines are
            // deleted for all invalid ids, including those without a reference.
            using ( IFogProgressBar progressSharer = ProgressBar.CreateShareCoverer() )
                BreakSiteConnectionsInDataset( siteElement, sourcesNotAllowedToHaveConnectiosn.IdsWithErroneousConnectionPointReference, progressSharer );
            using ( IFogProgressBar progressSharer = ProgressBar.CreateShareCoverer() )
                BreakConnectionVisualizationToSources(siteElement, sourcesNotAllowedToHaveConnectiosn.AllIds, progressSharer);
        }

        /// <summary>
        /// Counts the features that match the selector's query filter to size the progress bar,
        /// then visits them with a search cursor. Features that pass IsConnectionReallyInvalid add
        /// their id to AllIds. Because both sets are HashSets, a duplicate id is stored once.
        /// </summary>
        private RunoffSourcesNotAllowedToHaveConnections CollectIdsForSiteAreasNotAllowedToHaveConnections( IFogElement siteElement, IHe7RunoffSourceFeaturesSelector sitesSelection, IFogProgressBar progressBar )
        {
            var runoffSourcesNotAllowedToHaveConnections = new RunoffSourcesNotAllowedToHaveConnections();
            var siteAreaDataset = (IHe7RunoffSourceAssignmentDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset( siteElement );
            IQueryFilter queryFilter = sitesSelection.CreateQueryFilter();
            int count = siteElement.ESRIFeatureClass.FeatureCount( queryFilter );
            progressBar.Initialize( null, count );
            using(var featureCursor = FOGCursor.MakeSearchCursor(siteElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach ( IFeature feature in featureCursor.Features )
                {
                    progressBar.Step();

                    if(sitesSelection.IsConnectionReallyInvalid(feature))
                    {
                        string siteAreaId = (string)feature.GetRowValue(siteElement.Fields.IDField.ESRIIndex);
                        runoffSourcesNotAllowedToHaveConnections.AllIds.Add(siteAreaId);

                        // Any id added here was added to AllIds just above, so the second set is
                        // always a subset of the first.
                        if(siteAreaDataset.IsContainingConnectionPointReference(feature))
                            runoffSourcesNotAllowedToHaveConnections.IdsWithErroneousConnectionPointReference.Add(siteAreaId);
                    }
                }
            }
            return runoffSourcesNotAllowedToHaveConnections;
        }

        /// <summary>
        /// Deletes the connection lines whose source is one of the given ids in the site element;
        /// the progress bar is sized to the id count.
        /// </summary>
        private void BreakConnectionVisualizationToSources(IFogElement siteElement, HashSet<string> sourceIds, IFogProgressBar progressBar)
        {
            var connectionLineBuilder = new He7ConnectionLineBuilder( Structure );
            progressBar.Initialize( null, sourceIds.Count );
            connectionLineBuilder.DeleteAllConnectionsForSourceObjects( siteElement, sourceIds.ToArray() );
        }

        private void BreakSiteConnectionsInDataset( IFogElement siteElement, IEnumerable<string> unassignableSiteAreaIds, IFogProgressBar progressBar )
        {

            // Gets the dataset through the CatchmentModel cast, while the collecting step calls
            // CreateRunoffSourceDataset on the uncast model.
            IHe7AssignableDataset siteAreaDataset = CatchmentModel.CreateRunoffSourceDataset( siteElement );
            // The options are set with OnlySelectedAreas false, so the id list alone decides which
            // references are cleared, and with OverrideLocked true.
            var nullifyOptions = new He7NullifyConnectionPointReferenceOptions
                                 {
                                     OnlySelectedAreas = false, 
                                     OverrideLocked = true,
                                 };
            siteAreaDataset.NullifyConnectionPointReferencesForRunoffSources( unassignableSiteAreaIds, progressBar, nullifyOptions );
        }

        /// <summary>
        /// Result of the collecting step: AllIds holds every invalid feature, and
        /// IdsWithErroneousConnectionPointReference holds those among them that still reference a
        /// connection point.
        /// </summary>
        protected class RunoffSourcesNotAllowedToHaveConnections
        {
            public RunoffSourcesNotAllowedToHaveConnections()
            {
                AllIds = new HashSet<string>();
                IdsWithErroneousConnectionPointReference = new HashSet<string>();
            }
            public HashSet<string> AllIds { get; private set; }
            public HashSet<string> IdsWithErroneousConnectionPointReference { get; private set; }
        }
    }
}
