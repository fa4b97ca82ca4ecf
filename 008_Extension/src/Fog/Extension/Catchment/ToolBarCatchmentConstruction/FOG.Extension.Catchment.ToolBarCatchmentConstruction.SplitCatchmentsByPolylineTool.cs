/*
 * Tool that splits catchments along a line the user draws. It differs from the polygon split tool
 * only in InstantiateSelectionTool, which installs a polyline selection so that OnStopSelect
 * receives a polyline. The split call, the error display and the enabling rule are the same as in
 * the polygon tool. No workspace edit is opened here around SplitCatchments.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using FOG.Common;


namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.SplitCatchmentsByPolylineTool")]
    [Guid("8B90DEC9-0D0B-47ef-B66D-1C47162B52AD")]
    [ComVisible(true)]
    public sealed class SplitCatchmentsByPolylineTool : CatchmentEditingInteractiveTool
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the SplitCatchmentsByPolylineTool class.
        /// </summary>
        public SplitCatchmentsByPolylineTool()
        {
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.SplitCatchmentsByPolylineTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_SplitCatchmentsByPolylineTool";
        }

        #endregion Constructors

        #region Methods (4)

        // Public Methods (2)

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     new[] { Properties.Resources.SPLIT_CATCHMENTS_BY_LINE_TOOL});
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand,
                                     new[] { Properties.Resources.SPLIT_DEMAND_ZONES_BY_LINE_TOOL});
            SetHystemExtranCaptionMessageTooltip(new[] { Properties.Resources.SPLIT_AREA_BY_LINE_TOOL });
        }

        // Protected Methods (2)
        protected override void InstantiateSelectionTool()
        {
            // Overrides the base selection so the user draws a polyline instead of the default
            // shape; m_mapSelection holds the new instance, with this tool passed in as its owner.
            m_mapSelection = new FogMapSimpleSelectionByPolyline(Context.MxApplication, this, true);
        }

        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // A polyline implements IPolycurve, so the cast keeps the drawn line; any other
                // geometry type becomes null.
                CurrentProject.Structure.Catchment.SplitCatchments(selection as IPolycurve);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown.
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // Uses the same CanSplitFeatures check as the polygon tool, and the result is kept
                // in LastEnabledState on every path.
                LastEnabledState = CurrentProject.Structure.Catchment.CanSplitFeatures;
                return LastEnabledState;
            }
            LastEnabledState = false;
            return LastEnabledState;
        }
        #endregion Methods
    }
}
