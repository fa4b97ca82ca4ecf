/*
 * Connects a map tool to the current project's custom manual catchment assignment object and
 * forwards user input to it. Clicking the tool fetches that object, sets up a rectangle selection
 * and calls its OnStarted. Later key, mouse and selection events go to the same object, which is
 * held in one field, and that object's OnStoped result decides whether the tool may be
 * deactivated. When the project changes, the old object is notified first and then replaced by the
 * new project's object.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment
{
    [ProgId("FOG.Extension.Catchment.ManualCatchmentAssignmentCommand")]
    [Guid("30E8377E-1816-468a-A0C2-808BDC377983")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class ManualCatchmentAssignmentCommand : FogMxTool
    {
        #region Class Members

        /// <summary>
        /// Assignment handler taken from the current project; it stays null until a click or
        /// project change finds one, and every forwarding method skips the call while it is null.
        /// </summary>
        private IFogManualAssignmentGui m_manualAssignment;

        #endregion

        #region Class Constructor

        public ManualCatchmentAssignmentCommand()
        {
            // Cross cursor for drawing the selection rectangle on the map.
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.res.ManualCatchmentAssignmentCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_ManualCatchmentAssignmentCommand";
        }

        #endregion

        #region FOGMxTool Overrides

        /// <summary>
        /// Both calls use ProjectTypes.Unknown, so they target the same project-type slot.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.MANUAL_CATCHMENT_ASSIGNMENT_COMMAND);
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.MANUAL_AREA_ASSIGNMENT_COMMAND);
        }

        protected override void OnClicked()
        {
            // Without a custom manual assignment on the project the click does nothing, so no
            // selection is created and the handler field keeps its previous value.
            if(CurrentProject.Structure.Catchment.CustomManualAssignment != null)
            {
                // Rectangle selection that reports to this tool, so OnStartSelect, OnBreakSelect
                // and OnStopSelect below receive its events.
                m_mapSelection = new FOG.Common.ArcGisSystem.MapSelection.FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                m_manualAssignment = CurrentProject.Structure.Catchment.CustomManualAssignment;

                // Called only after the field is set, so later events reach the same handler that
                // was started.
                m_manualAssignment.OnStarted();
            }
        }

        /// <summary>
        /// With no handler the tool can always deactivate; otherwise the handler's OnStoped result
        /// can keep the tool active by returning false.
        /// </summary>
        public override bool OnDeactivate()
        {
            return m_manualAssignment == null || m_manualAssignment.OnStoped();
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            // The base class handles the key first, and the handler receives it afterwards.
            base.OnKeyDown(keyCode, shift);

            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnKeyDown(keyCode, shift);
            }
        }

        public override void OnKeyUp(int keyCode, int shift)
        {
            base.OnKeyUp(keyCode, shift);

            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnKeyUp(keyCode, shift);
            }
        }

        protected override bool IsEnabled()
        {
            // Requires a custom manual assignment and an edit session on the current project
            // before the layers are checked.
            if(base.IsEnabled() && CurrentProject.Structure.Catchment.CustomManualAssignment != null && Extension.Editor.IsEditingCurrentProject)
            {
                IFogElement catchmentConnectionPoints = CurrentProject.Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
                IFogElement catchmentConnectionTable = CurrentProject.Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];

                // Both the connection point feature layer and the connection table must be loaded,
                // because an assignment links areas to connection points through that table.
                if(catchmentConnectionPoints != null && catchmentConnectionPoints.IsFeatureClass && catchmentConnectionPoints.ESRIFeatureLayer != null
                   && catchmentConnectionTable != null && catchmentConnectionTable.ESRITable != null)
                {
                    // RunoffAreaTypes is a set of groups; the tool is enabled if any area type in
                    // any group has a loaded feature layer. For example, two groups where only one
                    // type in the second group has a layer still enable it.
                    return CurrentProject.Structure.RunoffAreaTypes.Any(group => group.Any(areaType => areaType != null && areaType.Element != null && areaType.Element.IsFeatureClass && areaType.Element.ESRIFeatureLayer != null));
                }
            }

            return false;
        }

        public override void OnStartSelect()
        {
            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnStartSelect();
            }
        }

        public override void OnBreakSelect()
        {
            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnBreakSelect();
            }
        }

        public override void OnStopSelect(IGeometry selection)
        {
            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnStopSelect(selection);
            }
        }

        /// <summary>
        /// The outgoing handler is notified before the field is rebound, so it can finish work that
        /// belongs to the old project.
        /// </summary>
        protected override void OnCurrentProjectChanged()
        {
            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnCurrentProjectChanged();
            }

            // With no current project the field keeps the previous handler.
            if(CurrentProject != null)
            {
                m_manualAssignment = CurrentProject.Structure.Catchment.CustomManualAssignment;
            }
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // Base handling runs first so the selection can react to the mouse before the handler
            // sees the event.
            base.OnMouseDown(button, shift, x, y);

            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnMouseDown(button, shift, x, y);
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            base.OnMouseMove(button, shift, x, y);

            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnMouseMove(button, shift, x, y);
            }
        }

        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            base.OnMouseUp(button, shift, x, y);
            if(m_manualAssignment != null)
            {
                m_manualAssignment.OnMouseUp(button, shift, x, y);
            }
        }
        #endregion
    }
}
