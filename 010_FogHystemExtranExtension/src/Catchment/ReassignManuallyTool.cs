/*
 * A variant of the manual assignment tool that moves existing assignments. In source mode a
 * selection on connection points or manholes selects the sources already assigned to them, and
 * target mode then works as in the parent tool. The current source type decides, through
 * m_targetType, whether pipes or manholes are the reference, and both selection and the
 * source-mode cursor follow it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.SimpleManual;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network.Location;
using FOG.Project.Properties;
using FogHeInterfaces;
using ESRI.ArcGIS.Display;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [Guid("4449E0E0-A363-4490-9600-F6CEB4362291")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ReassignManuallyTool")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ReassignManuallyTool : ManualAssignmentTool
    {
        /// <summary>
        /// The kind of network object that the sources are currently assigned to.
        /// </summary>
        private enum ETargetType
        {
            Pipe,
            Manhole
        }

        /// <summary>
        /// Set only in UpdateSourceType. Until then it holds the enum default, Pipe.
        /// </summary>
        private ETargetType m_targetType;
        private readonly Cursor m_reassignPipeCursor;
        private readonly Cursor m_reassignManholeCursor;

        #region Constructors
        public ReassignManuallyTool()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension.Catchment.res.ReassignManuallyTool.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Catchment_Reassign_Manually_Tool";

            var ms1 = new System.IO.MemoryStream(Fog.HystemExtran.Extension.Properties.Resources.Cursor_Reassign_Pipe);
            m_reassignPipeCursor = new Cursor(ms1);

            var ms2 = new System.IO.MemoryStream(Fog.HystemExtran.Extension.Properties.Resources.Cursor_Reassign_Manhole);
            m_reassignManholeCursor = new Cursor(ms2);
        }
        #endregion Constructors
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] {
				FOG.Project.HystemExtran7.Properties.Resources.REASSIGN_MANUALLY_TOOL,
                Fog.HystemExtran.Extension.Properties.Resources.MANUAL_ASSIGN_TOOL_MESSAGE,
                FOG.Project.HystemExtran7.Properties.Resources.REASSIGN_MANUALLY_TOOL });

        }
        /// <summary>
        /// Skips the base conditions, so unlike the parent it stays enabled for the reassigned
        /// source types. It requires a project, a current user and an edit session on the current
        /// project.
        /// </summary>
        protected override bool IsEnabled()
        {
            return CurrentProject != null && Extension.ConfigurationManager.CurrentUser != null && Extension.Editor.IsEditingCurrentProject;
        }

        protected override void SelectSourceFeatures(IGeometry selection)
        {
            // Starts from the application's selection combination method. Holding exactly Shift
            // switches to XOR, so features toggle in and out of the selection.
            var mode = Context.MxApplication.SelectionEnvironment.CombinationMethod;
            if (Control.ModifierKeys == Keys.Shift)
            {
                mode = esriSelectionResultEnum.esriSelectionResultXOR;
            }

            MapContext map = Context.DefaultMapContext;

            if (m_targetType == ETargetType.Pipe)
            {
                SelectSourceFeaturesForPipe(selection, map, mode);
            }
            else if (m_targetType == ETargetType.Manhole)
            {
                SelectSourceFeaturesForManhole(selection, map, mode);
            }
        }

        /// <summary>
        /// Selects the sources assigned to the connection points under the selection. Point
        /// sources, sanitary catchments and stormwater treatments keep their connection point in
        /// InletID, the other runoff sources in StormInletID.
        /// </summary>
        private void SelectSourceFeaturesForPipe(IGeometry selection, MapContext map, esriSelectionResultEnum mode)
        {
            SelectAssignedSources(FindTargetIds("ConnectionPoint", selection), map, mode,
                elementName => elementName == "PointSource" || elementName == "SanitaryCatchment" || elementName == "StormwaterTreatment"
                    ? "InletID"
                    : "StormInletID");
        }

        /// <summary>
        /// Selects the sources assigned to the manholes under the selection: external areas by
        /// ManholeId, inlets by ManholeConnection.
        /// </summary>
        private void SelectSourceFeaturesForManhole(IGeometry selection, MapContext map, esriSelectionResultEnum mode)
        {
            // Element names other than ExternalAreas and Inlets give no field, so
            // SelectAssignedSources skips those layers.
            SelectAssignedSources(FindTargetIds("Manhole", selection), map, mode,
                elementName => elementName == "ExternalAreas" ? "ManholeId"
                    : elementName == "Inlets" ? "ManholeConnection"
                    : null);
        }

        /// <summary>
        /// Returns the IDs of all objects of the given element found under the selection, or an
        /// empty array when none are hit.
        /// </summary>
        private string[] FindTargetIds(string targetElementName, IGeometry selection)
        {
            var locator = new FogElementItemsLocator(CurrentProject.Structure);
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(locator.Find(targetElementName, selection), name => name.ID));
        }

        /// <summary>
        /// For each source element, selects features with a query built by IdFieldInList from that
        /// element's assignment field and the target IDs, using the chosen combination mode, then
        /// redraws that layer's selection.
        /// </summary>
        private void SelectAssignedSources(string[] targetIds, MapContext map, esriSelectionResultEnum mode, Func<string, string> assignmentFieldName)
        {
            // Nothing under the click selects nothing, whatever the combination mode.
            if (targetIds.Length == 0)
            {
                return;
            }

            foreach (var elemName in SourceElementNames)
            {
                // SourceElementNames comes from the base class. An element missing from the
                // structure yields a null layer through the null-conditional access.
                var elem = CurrentProject.Structure[elemName];
                var lyr = elem?.ESRIFeatureLayer;
                string fieldName = assignmentFieldName(elemName);
                // As in the base selection, hidden layers are skipped.
                if (lyr == null || lyr.Visible == false || fieldName == null)
                {
                    continue;
                }

                var filter = GdbUtils.CreateQueryFilter(string.Empty, FOG.Common.ArcGisSystem.FogQueryConstructor.IdFieldInList(elem, fieldName, targetIds));
                map.SelectFeatures(lyr, filter, mode);
                map.Refresh(lyr, esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// m_targetType must be set before base.UpdateSourceType, because the base ends by calling
        /// UpdateCursor, which this class overrides to read m_targetType. For example, ExternalArea
        /// gives Manhole, and the base then sets the target names to Manhole.
        /// </summary>
        protected override void UpdateSourceType()
        {
            var type = SourceType;

            if (type == ManualAssignmentSourceType.Catchment || type == ManualAssignmentSourceType.SanitaryCatchment || type == ManualAssignmentSourceType.SiteArea 
                || type == ManualAssignmentSourceType.PointSource || type == ManualAssignmentSourceType.StormwaterTreatment
                || type == ManualAssignmentSourceType.ReassignedToPipe)
            {
                m_targetType = ETargetType.Pipe;
            }
            else
            {
                m_targetType = ETargetType.Manhole;
            }

            base.UpdateSourceType();
        }

        /// <summary>
        /// Target mode uses the parent's pipe or manhole cursor, while source mode shows the
        /// reassign cursor for the current reference type.
        /// </summary>
        protected override void UpdateCursor()
        {
            if (m_targetMode)
            {
                base.UpdateCursor();
            }
            else
            {
                CurrentCursor = m_targetType == ETargetType.Manhole ? m_reassignManholeCursor : m_reassignPipeCursor;
            }
        }
    }
}
