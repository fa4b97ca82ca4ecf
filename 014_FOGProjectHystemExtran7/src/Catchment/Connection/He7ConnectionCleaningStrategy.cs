using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    /// <summary>
    /// Strategy for breaking connections of runoff sources.
    /// </summary>
    public class He7ConnectionCleaningStrategy
    {
        /// <summary>
        /// The structure the strategy will operate on.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we should break connections for selected areas only.
        /// </summary>
        /// <value><c>true</c> if the areas selection is considered; otherwise, <c>false</c>.</value>
        public bool IsAreaSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether locked connections should be unassigned.
        /// </summary>
        /// <value><c>true</c> if locked connections should be unassigned. Otherwise, <c>false</c>.</value>
        public bool OverrideLockedConnections { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we should skip all areas with Stormwater treatment connection.
        /// </summary>
        /// <value><c>true</c> if areas with Stormwater treatment connection are skipped; otherwise, <c>false</c>.</value>
        public bool SkipAreasWithStormwaterTreatmentConnection { get; set; }

        /// <summary>
        /// Breaks all runoff source connections for the elements of the specified site layers.
        /// </summary>
        /// <param name="siteLayers">The site layers.</param>
        public void BreakAllRunoffSourceConnections(IEnumerable<IFogSiteLayer> siteLayers)
        {
            BreakAllConnections(
                Structure.RunoffDataset.Layers.Where(layer => siteLayers.Contains(layer)).Select(layer => layer.Element));
        }

        /// <summary>
        /// Breaks all connections (runoff source to area) for the given element.
        /// </summary>
        /// <param name="element">The element.</param>
        public void BreakAllConnections(IFogElement element)
        {
            BreakAllConnections(new[] { element });
        }

        private void BreakAllConnections(IEnumerable<IFogElement> elementsToCleanReferencesIn)
        {
            IFogProgressBar progressBar = new DummyProgressBar();
            elementsToCleanReferencesIn = elementsToCleanReferencesIn.ToList();
            // Each element takes two progress shares: one for the dataset and one for the
            // connection lines.
            progressBar.PrepareSimpleTaskSharing(2 * elementsToCleanReferencesIn.Count());
            foreach (var elementToCleanReferencesIn in elementsToCleanReferencesIn)
            {
                using (var childBar = progressBar.CreateShareCoverer())
                {
                    BreakSiteConnectionsInDataset(elementToCleanReferencesIn, childBar);
                }
                using (progressBar.CreateShareCoverer())
                {
                    BreakConnectionVisualizationToSources(elementToCleanReferencesIn);
                }
            }
        }

        private void BreakSiteConnectionsInDataset(IFogElement siteElement, IFogProgressBar progressBar)
        {
            var dataset = (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(siteElement);

            IHe7NullifyConnectionPointReferenceOptions nullifyOptions = new He7NullifyConnectionPointReferenceOptions
            {
                OverrideLocked = OverrideLockedConnections,
                OnlySelectedAreas = IsAreaSelection,
                SkipRowsWithStormwaterTreatmentConnection = SkipAreasWithStormwaterTreatmentConnection
            };
            // Removes the references in the data, following the lock, selection and stormwater
            // options.
            dataset.NullifyConnectionPointReferences(progressBar, nullifyOptions);
        }

        private void BreakConnectionVisualizationToSources(IFogElement siteElement)
        {
            var builder = new He7ConnectionLineBuilder(Structure);

            // When locks are overridden and there is no selection, every line from this element is
            // removed without a query.
            if (OverrideLockedConnections && !IsAreaSelection)
            {
                // Delete all connection lines from the given area element.
                builder.DeleteAllConnectionLinesForSourceElement(siteElement);
                return;
            }

            string query = null;
            if (IsAreaSelection)
            {
                var selectedOids = CartoUtils.GetSelectedOids(siteElement.ESRIFeatureLayer);
                var selectedOidList = selectedOids as IList<int> ?? selectedOids.ToList();
                // An empty selection leaves no lines to remove for the element.
                if (selectedOids != null && selectedOidList.Any())
                {
                    query = FogQueryConstructor.OidInList(siteElement, selectedOidList);
                }
                else
                {
                    return;
                }
            }

            if (!OverrideLockedConnections) {
	            string lockedAssignmentColumnName = null;
	            if (siteElement.InternalName == "Catchment")
	            {
                    lockedAssignmentColumnName = "LockedAssignment";
	            }
	            else if (siteElement.InternalName == "SanitaryCatchment")
	            {
	                lockedAssignmentColumnName = "LockedAssignment";
	            }
	            else if (He7CatchmentEngine.IsStormSiteAreaElement(siteElement))
	            {
	                lockedAssignmentColumnName = "LockedAssignment";
	            }
	            else if (siteElement.InternalName == "PointSource")
	            {
	                lockedAssignmentColumnName = "LockedAssignment";
	            }

	            if (lockedAssignmentColumnName != null)
	            {
	                // Only unlocked rows, those with a value of 0, lose their lines, so locked
	                // assignments keep their visualization.
	                var lockedQuery = FogQueryConstructor.FieldEquals(siteElement, lockedAssignmentColumnName, 0);
	                query = query == null ? lockedQuery : FogQueryConstructor.And(query, lockedQuery);
	            }
            }

            if (query != null)
            {
	            var sourceIds = new List<string>();
	            using (var cursor = FOGCursor.MakeSearchCursor(siteElement, GdbUtils.CreateQueryFilter(string.Empty, query), true))
	            {
	                sourceIds.AddRange(cursor.Rows.Select(row => siteElement.GetRowValue(row, siteElement.Fields.IDFieldName)).Select(id => id?.ToString()));
	            }

	            // When no source matches, no delete call is made.
	            if (sourceIds.Count > 0)
	            {
	                builder.DeleteAllConnectionsForSourceObjects(siteElement, sourceIds.ToArray());
	            }
            }
            else
            {
                // No restricting query exists, so every line of the element is removed.
                builder.DeleteAllConnectionLinesForSourceElement(siteElement);
            }
        }
    }
}
