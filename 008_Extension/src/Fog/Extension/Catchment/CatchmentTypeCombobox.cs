/*
 * Hosts a CatchmentTypeComboboxControl as a tool control and keeps it in step with the current
 * project's runoff area type collection. OnCreated builds the control, subscribes to its
 * selection, checkbox and activation events, and then fills it through UpdateUnderlyingControl. A
 * project change, or a panel activation with a new project file path, refills it. User selections
 * are written back to the collection as SelectedItem or SelectedGroupIndex, and the checkbox
 * drives the catchment's show-selected-type-only flag. IsEnabled and UpdateUnderlyingControl share
 * m_catchmentTypes: the first clears it when the base disables the tool, and the second binds it
 * again.
 */
using System;
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Catchment
{
    public abstract class CatchmentTypeCombobox : FogToolControl
    {
        protected CatchmentTypeComboboxControl m_toolControl;
        /// <summary>
        /// Cached reference to the bound collection; it is compared by reference to detect that the
        /// project now exposes a different collection.
        /// </summary>
        private IFogConnectableAreaTypesCollection m_catchmentTypes;
        /// <summary>
        /// Last seen project file path; it starts null, so the first activation with an open
        /// project triggers a refresh.
        /// </summary>
        private string m_projectPath;

        protected CatchmentTypeCombobox()
        {
            BitmapName = "Fog.Extension.Catchment.res.Control_ComboBox.bmp";
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.AREA_TYPE_COMBO_CAPTION, Resources.AREA_TYPE_COMBO_CAPTION_TOOLTIP, Resources.AREA_TYPE_COMBO_CAPTION);
            CommandName = "FOG_Extension_Catchment_CatchmentTypeCombobox";
        }

        /// <summary>
        /// LoadControl must run before UpdateUnderlyingControl, because the update dereferences
        /// m_toolControl without a null check.
        /// </summary>
        protected override void OnCreated()
        {
            try
            {
                base.OnCreated();

                LoadControl();

                UpdateUnderlyingControl();
            }
            catch ( Exception ex )
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        private void LoadControl()
        {
            m_toolControl = new CatchmentTypeComboboxControl();
            m_toolControl.SelectedCatchmentTypeChanged += m_toolControl_SelectedCatchmentTypeChanged;
            m_toolControl.VisibilityCheckboxValueChanged += m_toolControl_VisibilityCheckboxValueChanged;
            m_toolControl.ActivationChanged += OnControlActivationChanged;
            SetControl(m_toolControl);
        }

        public override void ReloadControlView()
        {
            this.m_toolControl.ReloadContol();
        }

        private void m_toolControl_VisibilityCheckboxValueChanged(object sender, EventArgs e)
        {
            // A user-made change (IsInternalChange false) completes the pending notification once
            // and then drops it, so later changes do not signal it again.
            if ( m_completionNotify != null && !m_toolControl.IsInternalChange )
            {
                m_completionNotify.SetComplete();
                m_completionNotify = null;
            }

            // The flag is written for both user and internal checkbox changes, so forcing the box
            // off in combobox-only mode also clears the catchment setting.
            if ( m_toolControl != null )
                CurrentProject.Structure.Catchment.ShowCatchmentOfSelectedTypeOnly = m_toolControl.ShowOnlySelectedItem;
        }

        private void m_toolControl_SelectedCatchmentTypeChanged(object sender, EventArgs e)
        {
            try
            {
                if ( m_completionNotify != null && !m_toolControl.IsInternalChange )
                {
                    m_completionNotify.SetComplete();
                    m_completionNotify = null;
                }

                if ( m_toolControl != null )
                {
                    // In simple mode each combobox entry is a group, and SelectedAreaType is that
                    // group's first area type, which is null for an empty group; the value is
                    // assigned as is.
                    if ( m_toolControl.IsSimple )
                    {
                        m_catchmentTypes.SelectedItem = m_toolControl.SelectedAreaType;
                    }
                    else
                    {
                        // In tree mode a group node carries no single area type, so a null type
                        // means a group was picked and its index is stored instead. For example,
                        // choosing the second root node stores SelectedGroupIndex 1.
                        var type = m_toolControl.SelectedAreaType;
                        if ( type != null )
                            m_catchmentTypes.SelectedItem = type;
                        else
                            m_catchmentTypes.SelectedGroupIndex = m_toolControl.SelectedGroupIndex;
                    }

                    // Layer visibility only depends on the selection while the filter is on, so
                    // the refresh is skipped otherwise.
                    if ( CurrentProject.Structure.Catchment.ShowCatchmentOfSelectedTypeOnly )
                        CurrentProject.Structure.Catchment.UpdateCatchmentLayerVisibility();
                }
            }
            catch ( Exception ex )
            {
                // Failures here are traced rather than shown to the user.
                Trace.WriteLine(ex);
            }
        }


        protected override bool IsEnabled()
        {
            // When the base disables the tool, the cached collection is dropped and the control is
            // emptied and reset to flat combobox mode. The next UpdateUnderlyingControl then sees
            // a null cache and rebinds.
            if ( !base.IsEnabled() )
            {
                m_catchmentTypes = null;
                m_toolControl.CatchmentTypes = null;
                m_toolControl.IsSimple = true;
                return false;
            }

            // The tool stays disabled until a collection has been bound.
            return m_catchmentTypes != null;
        }

        protected virtual void UpdateUnderlyingControl()
        {
            var project = CurrentProject;
            if ( project != null && project.Structure.RunoffAreaTypes != null )
            {
                // Rebinding only for a new reference avoids clearing and refilling the lists, and
                // losing the current selection, on every update.
                if ( m_catchmentTypes == null || m_catchmentTypes != project.Structure.RunoffAreaTypes )
                {
                    m_catchmentTypes = project.Structure.RunoffAreaTypes;
                    // HystemExtran projects get the flat group combobox; other projects get the
                    // tree drop-down.
                    m_toolControl.IsSimple = !IsCurrentProjectHystemExtran;
                    m_toolControl.CatchmentTypes = m_catchmentTypes;
                }

                var t = project.Structure.RunoffAreaTypes.SelectedItem;
                // For HystemExtran projects the selected item decides the mode; other projects use
                // the first item of the selected group. With no such item the control enters
                // combobox-only mode, which disables and unchecks the checkbox.
                if ( !IsCurrentProjectHystemExtran )
                    t = project.Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;

                m_toolControl.IsComboboxOnlyMode = t == null;
            }
        }

        protected override void OnCurrentProjectChanged()
        {
            base.OnCurrentProjectChanged();

            // UpdateUnderlyingControl выполняем вручную, т.к. надо учесть, что что-то может быть не готово. В частности,
            // для проекта XPSWMM, структура которого передается асинхронно (из XPSWMM) и ее заполнение может начаться
            // не до, а после инициализации этого контрола. В связи с этим, реагируем на событие активации панели и делаем
            // обновление контрола только при фактической смене пути к текущему проекту.
            UpdateUnderlyingControl();
        }

        /// <summary>
        /// Raised when the checkbox's visibility changes. The refresh runs only if the project file
        /// path differs from the last one seen, and no project counts as a null path.
        /// </summary>
        private void OnControlActivationChanged( object sender, EventArgs eventArgs )
        {
            try
            {
                var project = CurrentProject;
                var projectPath = project != null ? project.MxdFilePath : null;
                if ( m_projectPath == projectPath )
                    return;

                m_projectPath = projectPath;
                UpdateUnderlyingControl();
            }
            catch ( Exception ex )
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }
    }
}
