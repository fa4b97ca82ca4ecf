/*
 * Serves as the base for map tools that pick source features by rectangle for manual assignment.
 * The catchment engine's current manual assignment source type decides which elements are
 * searched. UpdateSourceType turns that type into SourceElementNames on each click, and again
 * whenever the engine raises ManualAssignmetSourceTypeChanged. SelectSourceFeatures,
 * ClearSelections and GetSources all walk the same SourceElementNames, so they work on the same
 * set of layers as long as the source type does not change between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using Fog.Extension.Impl;

using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
    public abstract class BaseManualAssignmentTool : FogMxTool
    {
        /// <summary>
        /// Element names searched by the selection helpers. The property starts null and is filled
        /// by UpdateSourceType.
        /// </summary>
        protected string[] SourceElementNames { get; set; }
        /// <summary>
        /// Set to true only by OnStartSelect, and cleared by a click, by deactivation and by
        /// OnBreakSelect.
        /// </summary>
        protected bool m_startSelect = false;
        /// <summary>
        /// Guards the event subscription in OnClicked so that the handler is attached only once per
        /// tool instance.
        /// </summary>
        private bool m_subscribed = false;

        protected override void OnCreated()
        {
            base.OnCreated();
            m_mapSelection = new FogMapSimpleSelectionByRectangle(this.Context.MxApplication, this);
        }

        protected override bool IsEnabled()
        {
            bool retVal = false;

            // In addition to the base checks, the tool requires an edit session on the current
            // project.
            if (base.IsEnabled() &&
                this.Extension.Editor.IsEditingCurrentProject)
            {
                retVal = true;
            }

            return retVal;
        }

        protected override void OnClicked()
        {
            m_startSelect = false;

            // Refreshes SourceElementNames before subscribing, so the list is already current on
            // the very first click.
            UpdateSourceType();

            // Without this flag, every click would add another handler, and each source type
            // change would then run UpdateSourceType once for every earlier click.
            if (m_subscribed == false)
            {
                ((IHe7CatchmentEngine)CurrentProjectStructure.Catchment).ManualAssignmetSourceTypeChanged += (e, i) => UpdateSourceType();
                m_subscribed = true;
            }
        }

        public override bool OnDeactivate()
        {
            m_startSelect = false;
            return base.OnDeactivate();
        }

        public override void OnStartSelect()
        {
            m_startSelect = true;
        }

        public override void OnBreakSelect()
        {
            m_startSelect = false;
        }

        protected ManualAssignmentSourceType SourceType
        {
            // Read live from the engine on each access. The cast assumes that the project's
            // catchment implements IHe7CatchmentEngine.
            get { return ((IHe7CatchmentEngine)CurrentProjectStructure.Catchment).CurrentManualAssignmentSourceType; }
        }

        protected virtual void UpdateSourceType()
        {
            // Example: IndirectSurface yields five names, Building through VirtualArea.
            // AllCatchments yields nine names but leaves out ExternalAreas and Inlets, which are
            // reached only through ExternalArea, Inlet and ExternalAreaAndInlet. Any other value
            // gives an empty array, so selecting, clearing and GetSources then do nothing.
            switch (SourceType)
            {
                    case ManualAssignmentSourceType.Catchment:
                        SourceElementNames = new string[] { "Catchment" };
                        break;
                    case ManualAssignmentSourceType.SanitarySite:
                        SourceElementNames = new string[] { "SanitaryCatchment" };
                        break;
                    case ManualAssignmentSourceType.IndirectSurface:
                        SourceElementNames = new string[] {
                            "Building", "Road", "Green",
                            "Water", "VirtualArea"
                        };
                        break;
                    case ManualAssignmentSourceType.PointFlowSource:
                        SourceElementNames = new string[] { "PointSource" };
                        break;
                    case ManualAssignmentSourceType.ExternalArea:
                        SourceElementNames = new string[] { "ExternalAreas" };
                        break;
                    case ManualAssignmentSourceType.Inlet:
                        SourceElementNames = new string[] { "Inlets" };
                        break;
                    case ManualAssignmentSourceType.StormwaterTreatment:
                        SourceElementNames = new string[] { "StormwaterTreatment" };
                        break;
                    case ManualAssignmentSourceType.AllCatchments:
                        SourceElementNames = new string[] {
                            "Catchment", "SanitaryCatchment", "Building", 
                            "Road", "Green", "Water",
                            "VirtualArea", "PointSource", "StormwaterTreatment"
                        };
                        break;
                    case ManualAssignmentSourceType.ExternalAreaAndInlet:
                        SourceElementNames = new string[] { "ExternalAreas", "Inlets" };
                        break;
                    default:
                        SourceElementNames = new string[] { };
                        break;
            }
        }

        protected virtual void SelectSourceFeatures(IGeometry selection)
        {
            var combinationMethod = this.Context.MxApplication.SelectionEnvironment.CombinationMethod;
            // Holding Shift alone, with no other modifier key, switches this selection to XOR,
            // toggling features in or out regardless of the application's combination method.
            if (Control.ModifierKeys == Keys.Shift)
            {
                combinationMethod = esriSelectionResultEnum.esriSelectionResultXOR;
            }

            var mapContext = this.Context.DefaultMapContext;
            // Each element is selected separately, so the combination method is applied per layer.
            foreach (var elemName in SourceElementNames)
            {
                SelectFeaturesOfElement(elemName, selection, mapContext, combinationMethod);
            }
        }

        protected void SelectFeaturesOfElement(string elementName, IGeometry selection, MapContext mapContext, esriSelectionResultEnum combinationMethod)
        {
            var elem = CurrentProject.Structure[elementName];
            var lyr = elem?.ESRIFeatureLayer;
            // Missing elements, elements without a layer and hidden layers are skipped, so
            // features that cannot be seen cannot be picked.
            if (lyr == null || lyr.Visible == false)
                return;

            // Calibrate and Project act on the geometry returned by CreateCopy, not on the passed
            // selection. Each element projects it into its own spatial reference, so one drawn
            // shape serves layers in different coordinate systems.
            IGeometry selGeom = GeometryUtils.CreateCopy(selection);
            selGeom.Calibrate(elem.ESRISpatialReference);
            selGeom.Project(elem.ESRISpatialReference);

            mapContext.SelectFeatures(lyr, selGeom, combinationMethod);
            // Redraws only the selection phase of this one layer.
            mapContext.Refresh(lyr, esriViewDrawPhase.esriViewGeoSelection);
        }

        protected void ClearSelections()
        {
            foreach (var elemName in SourceElementNames)
            {
                ClearSelection(elemName);
            }
        }

        protected void ClearSelection(string elementName)
        {
            // Unlike selection, clearing does not check layer visibility, so hidden layers lose
            // their selection too.
            var lyr = CurrentProject.Structure[elementName]?.ESRIFeatureLayer;
            if (lyr == null)
                return;

            Context.DefaultMapContext.ClearSelection(lyr);
            Context.DefaultMapContext.Refresh(lyr, esriViewDrawPhase.esriViewGeoSelection);
        }

        protected IDictionary<IFogElement, IEnumerable<string>> GetSources()
        {
            // Keys are the elements that have at least one selected feature, and values are their
            // ID strings. When nothing is selected, the result is an empty dictionary.
            var source = new Dictionary<IFogElement, IEnumerable<string>>();
            foreach (var elemName in SourceElementNames)
            {
                var elem = CurrentProjectStructure[elemName];
                var selIds = GetSelectedIdsForElement(elem);
                if (selIds.Count > 0)
                {
                    source.Add(elem, selIds);
                }
            }

            return source;
        }

        private List<string> GetSelectedIdsForElement(IFogElement element)
        {
            List<string> selIds = new List<string>();
            var lyr = element?.ESRIFeatureLayer;
            // A null element or layer gives an empty list, so GetSources leaves that element out.
            if (lyr == null)
                return selIds;

            // The cursor covers only the layer's selected rows, and the using block disposes of it
            // after the IDs are read.
            using (FOGCursor ftrs = FOGCursor.MakeSearchCursor(lyr, null, true, CursorOptions.Selected))
            {
                // Each ID is the row's value in the element's ID field, read as a string.
                // Duplicates are not removed.
                selIds.AddRange(ftrs.Rows.Select(row => element.GetRowValue<string>(row, element.Fields.IDFieldName)));
            }
            return selIds;
        }
    }
}
