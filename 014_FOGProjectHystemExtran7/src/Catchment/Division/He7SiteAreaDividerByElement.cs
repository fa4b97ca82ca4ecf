/*
 * Runs the single-element divider once for each site-area element listed in the parameters, all
 * against the same division element and all inside one workspace edit operation. The edit is
 * committed under Caption on success; on any exception it is aborted and the exception is
 * rethrown. Any selection on the division layer is read first, cleared for the run and restored
 * afterwards. One isolated naming factory is shared by all the per-element dividers, and their
 * results are gathered in UpdatedElements and IsDividedByOverlappingDevisionElements.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Division
{
    /// <summary>
    /// Нарезка группы элементов [сегментов] по группе элементов [делящей]
    /// </summary>
    public class He7SiteAreaDividerByElement
    {
        /// <summary>
        /// Контейнер, содержащий структуру водосборов.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Область дольоена
        /// </summary>
        public IEnvelope DomainExtent { get; set; }

        /// <summary>
        /// Supplies the division element, the list of site-area elements, the selection switch and
        /// the minimal area.
        /// </summary>
        public He7SiteAreaDividerByElementParameters Parameters { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Serves both as the progress message and as the name the edit operation is committed
        /// under.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Filled during DivideAreas with each element whose features were rewritten; null before
        /// the first call.
        /// </summary>
        public IList<IFogElement> UpdatedElements { get; private set; }

        /// <summary>
        /// Разделение площадей
        /// </summary>
        public bool IsDividedByOverlappingDevisionElements { get; private set; }

        /// <summary>
        /// Нарезка
        /// </summary>
        public void DivideAreas()
        {
            // A dummy bar lets the inner dividers step progress without null checks.
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }
            
            // Results are reset on each call, so repeated calls don't accumulate elements or
            // flags.
            UpdatedElements = new List<IFogElement>();
            IsDividedByOverlappingDevisionElements = false;

            FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                editingOperation.StartEditing();
                var sw = new Stopwatch();
                sw.Start();
                DivideAreasUnsafe();
                sw.Stop();
                editingOperation.StopEditing(Caption);
            }
            catch (System.Exception )
            {
                // A failure in any element rolls back every element edited so far, since all of
                // them run in this single edit operation.
                editingOperation.AbortEditing();
                throw;
            }
        }
        
        /// <summary>
        /// Нарезка
        /// </summary>
        private void DivideAreasUnsafe()
        {
            IFogElement divisionElement = Parameters.DivisionElement;
            IList<int> selectedElementOids = null;
            // обработка выделения на слое
            if (divisionElement.ESRIFeatureLayer != null && divisionElement.IsExistSelection)
            {
                // The oids are saved before ClearSelection so the finally block can restore them.
                selectedElementOids = GdbUtils.GetSelectedOids(divisionElement.ESRIFeatureLayer, null).ToList();
                divisionElement.ESRIFeatureLayer.ClearSelection();
            }

            try
            {
                // Each site-area element gets an equal share of the progress bar.
                ProgressBar.PrepareSimpleTaskSharing(Parameters.SiteAreaElements.Count);
                ProgressBar.Message = Caption;

                // One isolated factory is created for the whole run and passed to every divider.
                IFogNamingStrategyFactory namingFactory = Structure.NamingPolitics.CreateIsolatedNamingFactory();

                foreach (IFogElement element in Parameters.SiteAreaElements)
                {
                    using (IFogProgressBar subBar = ProgressBar.CreateShareCoverer())
                    {
                        var divider = new He7SingleSiteAreaDividerByElement
                                      {
                                          DevisionElement = divisionElement,
                                          SelectedDevisionElementOids = Parameters.UseSelectedDevisionAreasOnly ? selectedElementOids : null,
                                          SiteAreaElement = element,
                                          Parameters = Parameters,
                                          DomainExtent = DomainExtent,
                                          Structure = Structure,
                                          NamingStrategyFactory = namingFactory,
                                          ProgressBar = subBar
                                      };
                        divider.DivideAreas();
                        if (divider.IsSiteAreaElementUpdated)
                        {
                            UpdatedElements.Add(element);
                        }
                        // OR-accumulated, so one element divided by overlapping division features
                        // sets the flag for the whole run.
                        IsDividedByOverlappingDevisionElements |= divider.IsDividedByOverlappingDevisionElements;
                    }
                }
            }
            finally
            {
                if (selectedElementOids != null)
                {
                    // Runs even when a divider throws, before the outer catch aborts the edit, so
                    // the saved selection is always put back.
                    divisionElement.ESRIFeatureLayer.SelectFeatures(selectedElementOids, false);
                }
            }
        }
    }
}
