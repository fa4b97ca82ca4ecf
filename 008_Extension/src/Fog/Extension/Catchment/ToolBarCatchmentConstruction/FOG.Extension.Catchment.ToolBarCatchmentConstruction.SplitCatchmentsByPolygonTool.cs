/*
 * Interactive tool that splits catchments along a polygon the user draws. OnStopSelect passes the
 * finished geometry to the catchment model's SplitCatchments and shows any error. Unlike the cut
 * and merge commands, it opens no workspace edit of its own. IsEnabled follows CanSplitFeatures
 * during an edit of the current project and records the result in LastEnabledState.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.SplitCatchmentsByPolygonTool")]
    [Guid("618740B4-CF93-4cf3-B8A8-1A285261B812")]
    public sealed class SplitCatchmentsByPolygonTool : CatchmentEditingInteractiveTool
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the SplitCatchmentsByPolygonTool class.
        /// </summary>
        public SplitCatchmentsByPolygonTool()
        {
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.SplitCatchmentsByPolygonTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_SplitCatchmentsByPolygonTool";
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (2)

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     new[] { Properties.Resources.SPLIT_CATCHMENTS_BY_POLYGON_TOOL });
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand,
                                     new[] { Properties.Resources.SPLIT_DEMAND_ZONES_BY_POLYGON_TOOL });
            SetHystemExtranCaptionMessageTooltip(new[] { Properties.Resources.SPLIT_AREA_BY_POLYGON_TOOL });
        }

        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // The cast uses as, so a geometry that is not a polycurve arrives as null; in
                // ArcObjects a polygon implements IPolycurve, so a drawn polygon passes through
                // unchanged.
                CurrentProject.Structure.Catchment.SplitCatchments(selection as IPolycurve);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the tool stays active after a
                // failed split.
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        // Protected Methods (1)

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // The result is stored in LastEnabledState as well as returned, and both paths set
                // it.
                LastEnabledState = CurrentProject.Structure.Catchment.CanSplitFeatures;
                return LastEnabledState;
            }
            LastEnabledState = false;
            return LastEnabledState;
        }

        #endregion Methods
    }
}
