/*
 * Wraps a CatchmentTypeComboboxControl as a toolbar control and keeps it in sync with the
 * project's runoff area types. OnCreated builds the control and subscribes to its events, and
 * ReloadControl and IsEnabled both depend on that control existing. IsEnabled binds the project's
 * RunoffAreaTypes collection to the control when it changes, and clears the binding when the base
 * check fails. The two event handlers push the user's choices back into the project: the selected
 * type or group, and the "selected type only" visibility flag. Both handlers also complete a
 * pending m_completionNotify once.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using Fog.Extension.Catchment;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// For catchment types
    /// </summary>
    [ComVisible(true)]
    [ProgId("FOG.Extension.Catchment.CatchmentTypeCombobox")]
    [Guid("27CE5FAD-3D87-4b6c-9B24-2785626E5C95")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class CatchmentTypeCombobox : FogToolControl
    {
        /// <summary>
        /// A tool control
        /// </summary>
        private CatchmentTypeComboboxControl m_toolControl = null;

        /// <summary>
        /// Catchment types
        /// </summary>       
        private IFogConnectableAreaTypesCollection m_catchmentTypes = null;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CatchmentTypeCombobox() : base()
        {
            ResetCategory();
            BitmapName = "FOG.Extension.Base.res.Control_ComboBox.bmp";
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CATCHMENT_TYPE_COMBO_CAPTION);
            SetHystemExtranCaptionMessageTooltip(Resources.AREA_TYPE_COMBO_CAPTION);
            m_commandName = "FOG_Extension_Catchment_CatchmentTypeCombobox";
        }

        /// <summary>
        /// When created
        /// </summary>
        protected override void OnCreated()
        {
            base.OnCreated();
            // LoadControl must run here because m_toolControl stays null until then, and
            // ReloadControl and IsEnabled dereference it.
            LoadControl();
        }

        /// <summary>
        /// Loads dropdown list of catchment types into the tool control
        /// </summary>
        private void LoadControl()
        {
            m_toolControl = new CatchmentTypeComboboxControl();
            // Handlers are attached before SetControl hands the control to the host.
            m_toolControl.SelectedCatchmentTypeChanged +=
                new EventHandler(m_toolControl_SelectedCatchmentTypeChanged);
            m_toolControl.VisibilityCheckboxValueChanged +=
                new EventHandler(m_toolControl_VisibilityCheckboxValueChanged);
            SetControl(m_toolControl);
        }

        /// <summary>
        /// Reloads Tool control
        /// </summary>
        public override void ReloadControl()
        {
            m_toolControl.ReloadContol();
        }

        /// <summary>
        /// Handles visibility checkbox value changed event.
        /// </summary>
        private void m_toolControl_VisibilityCheckboxValueChanged(object sender, EventArgs e)
        {
            // Changes the control marks as internal do not complete the notification. Clearing the
            // field afterwards means SetComplete is called at most once.
            if (m_completionNotify != null && !m_toolControl.IsInternalChange)
            {
                m_completionNotify.SetComplete();
                m_completionNotify = null;
            }
            if (m_toolControl != null)
            {
                // Copies the checkbox state into the catchment structure's
                // ShowCatchmentOfSelectedTypeOnly flag.
                CurrentProject.Structure.Catchment.ShowCatchmentOfSelectedTypeOnly = m_toolControl.ShowOnlySelectedItem;
            }
        }
        
        /// <summary>
        /// Handles selected catchment type changed event
        /// </summary>
        private void m_toolControl_SelectedCatchmentTypeChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_completionNotify != null && !m_toolControl.IsInternalChange)
                {
                    m_completionNotify.SetComplete();
                    m_completionNotify = null;
                }

                if (m_toolControl != null)
                {
                    // IsSimple is true for non-HystemExtran projects, as set in IsEnabled. In that
                    // mode the selected area type is assigned as-is, even when it is null.
                    if (m_toolControl.IsSimple)
                    {
                        m_catchmentTypes.SelectedItem = m_toolControl.SelectedAreaType;
                    }
                    else
                    {
                        var areaType = m_toolControl.SelectedAreaType;
                        if (areaType != null)
                        {
                            m_catchmentTypes.SelectedItem = areaType;
                        }
                        else
                        {
                            // In non-simple mode, having no area type selected means a whole group
                            // was chosen, so the group index is passed instead.
                            m_catchmentTypes.SelectedGroupIndex = m_toolControl.SelectedGroupIndex;
                        }
                    }
                    // The layer visibility is refreshed only when the "selected type only" filter
                    // is on.
                    if (CurrentProject.Structure.Catchment.ShowCatchmentOfSelectedTypeOnly)
                    {
                        CurrentProject.Structure.Catchment.UpdateCatchmentLayerVisibility();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to Trace; the user sees no message.
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Is enabled
        /// </summary>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
            {
                // Clearing the cached collection forces the rebind below the next time the control
                // is enabled. The control is also reset to simple mode.
                m_catchmentTypes = null;
                m_toolControl.CatchmentTypes = null;
                m_toolControl.IsSimple = true;
                return false;
            }

            IFogProject fogPrj = CurrentProject;
			
            if (fogPrj != null && fogPrj.Structure.RunoffAreaTypes != null)
            {
                // Comparison on an interface type is by reference, so the control is repopulated
                // only when the project supplies a different collection object, not on every
                // enabled check.
                if (m_catchmentTypes == null || m_catchmentTypes != fogPrj.Structure.RunoffAreaTypes)
                {
                    m_catchmentTypes = fogPrj.Structure.RunoffAreaTypes;
                    // For example, a HystemExtran project sets IsSimple to false, which enables
                    // the group-selection path in the selection handler.
                    m_toolControl.IsSimple = !IsCurrentProjectHystemExtran;
                    m_toolControl.CatchmentTypes = m_catchmentTypes;
                }
                if (fogPrj.ProjectType == ProjectTypes.EpanetDemand)
                {
                    // EpanetDemand projects always use combobox-only mode.
                    m_toolControl.IsComboboxOnlyMode = true;
                }
                else
                {
                    IFogRunoffSourceAreaType areaType = fogPrj.Structure.RunoffAreaTypes.SelectedItem;
                    if (!IsCurrentProjectHystemExtran)
                    {
                        // Non-HystemExtran projects look at the first item of the selected group,
                        // while HystemExtran projects use the selected item directly. A null
                        // result in either case switches the control to combobox-only mode.
                        areaType = fogPrj.Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
                    }
                    m_toolControl.IsComboboxOnlyMode = areaType == null;
                }
                return true;
            }
            
            // A missing project or a missing RunoffAreaTypes disables the control but leaves the
            // cached collection and the control's state as they were.
            return false;
        }
    }
}
