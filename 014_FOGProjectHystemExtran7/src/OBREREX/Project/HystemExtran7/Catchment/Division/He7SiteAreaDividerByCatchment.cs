/*
 * Runs the catchment-border split for every site-area layer listed in the parameters inside one
 * workspace edit operation, delegating each layer to He7SingleSiteAreaDividerByCatchment. If any
 * layer throws, the whole edit is aborted, and any catchment selection present at the start is
 * restored. Afterwards UpdatedElements lists the layers that were changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Project.Catchment.Split;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Division
{
    /// <summary>
    ///   Engine to divide site areas on catchment borders.
    /// </summary>
    internal class He7SiteAreaDividerByCatchment
    {
        #region Calculation

        public void DivideAreas()
        {
            // Without a progress bar a dummy one is used, so the loop below can always create
            // share coverers.
            if (ProgressBar == null)
                ProgressBar = new DummyProgressBar();

            // Results are reset on each call, so they describe only the latest run.
            UpdatedElements = new List<IFogElement>();
            IsDividedByOverlappingCatchments = false;
            var workspaceOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                workspaceOperation.StartEditing();
                var timer = new Stopwatch();
                timer.Start();
                DivideAreasUnsafe();
                timer.Stop();
                // The command caption becomes the name of the committed edit operation.
                workspaceOperation.StopEditing(Resources.DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION);
            }
            catch (Exception)
            {
                // Edits from every layer processed so far are discarded before the exception is
                // rethrown.
                workspaceOperation.AbortEditing();
                throw;
            }
        }

        private void DivideAreasUnsafe()
        {
            var catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            IList<int> selectedCatchmentOids = null;
            // The current catchment selection is saved as OIDs and then cleared.
            if (catchmentElement.ESRIFeatureLayer != null && catchmentElement.IsExistSelection)
            {
                selectedCatchmentOids = catchmentElement.ESRIFeatureLayer.GetSelectedOids().ToList();
                catchmentElement.ESRIFeatureLayer.ClearSelection();
            }
            {
                try
                {
                    // The bar is divided into equal shares, one per site-area layer.
                    ProgressBar.PrepareSimpleTaskSharing(Parameters.SiteAreaElements.Count);
                    ProgressBar.Message = Resources.DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION;

                    // One isolated naming factory is shared by all layers in this run.
                    var namingFactory = Structure.NamingPolitics.CreateIsolatedNamingFactory();

                    foreach (var siteAreaElement in Parameters.SiteAreaElements)
                    {
                        using (var progressBarCoverer = ProgressBar.CreateShareCoverer())
                        {
                            var singleSiteAreaDivider = new He7SingleSiteAreaDividerByCatchment
                            {
                                CatchmentElement = catchmentElement,
                                SelectedCatchmentOids = Parameters.UseSelectedCatchmentsOnly ? selectedCatchmentOids : null,
                                SiteAreaElement = siteAreaElement,
                                Parameters = Parameters,
                                DomainExtent = DomainExtent,
                                Structure = Structure,
                                NamingStrategyFactory = namingFactory,
                                ProgressBar = progressBarCoverer,
                            };

                            singleSiteAreaDivider.DivideAreas();
                            if (singleSiteAreaDivider.IsSiteAreaElementUpdated)
                                UpdatedElements.Add(siteAreaElement);

                            // Set to true if any one layer reports overlapping catchments.
                            IsDividedByOverlappingCatchments |= singleSiteAreaDivider.IsDividedByOverlappingCatchments;
                        }
                    }
                }
                finally
                {
                    // The saved selection is restored even when a layer fails.
                    if (selectedCatchmentOids != null)
                    {
                        catchmentElement.ESRIFeatureLayer.SelectFeatures(selectedCatchmentOids, false);
                    }
                }
            }
        }

        #endregion

        public IFogStructure Structure { get; set; }
        
        /// <summary>
        /// This is the extent passed to each single divider, not Parameters.DomainExtent.
        /// </summary>
        public IEnvelope DomainExtent { get; set; }

        public He7SiteAreaDividerByCatchmentParameters Parameters { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        public IList<IFogElement> UpdatedElements { get; private set; }

        public bool IsDividedByOverlappingCatchments { get; private set; }
    }
}
