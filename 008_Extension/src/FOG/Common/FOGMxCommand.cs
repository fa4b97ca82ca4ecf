using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;
using FOG.License;

namespace FOG.Common
{
    /// <summary>
    /// Abstract FOG command of the FOG extension: button type (simple, radio, docked toolbar, dialog),
    /// licence and demo mode check on click, and registration in the ArcMap command category.
    /// </summary>
    public abstract class FOGMxCommand : FOGBaseMxCommandItem, IFOGButton, IComparable
    {
        private FOGForm m_mainForm;
        private bool m_checked;
        private Dictionary<ProjectTypes, string[]> m_dockedToolBarProgIDsDictionary;

        protected FOGMxCommand()
        {
            ButtonType = FogButtonTypes.Simple;
        }

        /// <summary>
        /// Sets the ProgIDs of the toolbars docked by this command for a type of project; the toolbars for
        /// <see cref="ProjectTypes.Unknown"/> are taken for project types without own toolbars.
        /// </summary>
        protected void SetDockedToolBarProgIDs(ProjectTypes projectType, params string[] dockedToolBarProgIDs)
        {
            if (m_dockedToolBarProgIDsDictionary == null)
            {
                m_dockedToolBarProgIDsDictionary = new Dictionary<ProjectTypes, string[]>();
            }

            m_dockedToolBarProgIDsDictionary[projectType] = dockedToolBarProgIDs;
        }

        /// <summary>
        /// Sets the ProgIDs of the toolbars docked by this command for Hystem-Extran projects.
        /// </summary>
        protected void SetHystemExtranDockedToolBarProgIDs(params string[] dockedToolBarProgIDs)
        {
            SetDockedToolBarProgIDs(ProjectTypes.HystemExtran7, dockedToolBarProgIDs);
        }

        /// <summary>
        /// Gets the ProgIDs of the toolbars docked by this command for the current type of project.
        /// </summary>
        [XmlIgnore]
        public string[] DockedToolBarProgIDs
        {
            get
            {
                if (m_dockedToolBarProgIDsDictionary == null)
                {
                    return null;
                }

                string[] value;
                if (m_dockedToolBarProgIDsDictionary.TryGetValue(CurrentProjectType, out value)
                    || m_dockedToolBarProgIDsDictionary.TryGetValue(ProjectTypes.Unknown, out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the check state of a dialog, a docked toolbar or a radio button.
        /// </summary>
        [XmlIgnore]
        public sealed override bool CheckedState
        {
            get
            {
                switch (ButtonType)
                {
                    case FogButtonTypes.Radio:
                    case FogButtonTypes.Toolbar:
                        m_checked = IsAttachedToolbarVisible();
                        break;
                    case FogButtonTypes.Form:
                        m_checked = IsAttachedDialogVisible();
                        break;
                }

                return m_checked;
            }
            set
            {
                try
                {
                    if (IsNativeToolbarVisible())
                    {
                        CheckedStateBeforeToolbarClosed = m_checked;
                    }

                    if (m_checked == value)
                    {
                        return;
                    }

                    m_checked = value;

                    switch (ButtonType)
                    {
                        case FogButtonTypes.Simple:
                            Extension?.ButtonManager.SetButtonCheckedState(ButtonProgID, value);
                            break;
                        case FogButtonTypes.Form:
                            if (MainForm != null)
                            {
                                if (value)
                                {
                                    MainForm.Show(Context.ApplicationWnd);
                                }
                                else
                                {
                                    MainForm.Close();
                                }
                            }
                            break;
                        case FogButtonTypes.Radio:
                        case FogButtonTypes.Toolbar:
                            if (value)
                            {
                                DockToolbar();
                            }
                            else
                            {
                                HideToolbar();
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                    // pass
                }
            }
        }

        /// <summary>
        /// Returns true, if the command was checked before its toolbar was closed.
        /// </summary>
        [XmlIgnore]
        public bool CheckedStateBeforeToolbarClosed { get; private set; }

        /// <summary>
        /// Gets or sets the type of the button.
        /// </summary>
        [XmlIgnore]
        public FogButtonTypes ButtonType { get; protected set; }

        /// <summary>
        /// Gets or sets the name of the radio button group.
        /// </summary>
        [XmlIgnore]
        public string GroupName { get; protected set; }

        /// <summary>
        /// Docks the toolbars of this command that are not visible and restores the checked states of their buttons.
        /// </summary>
        public void DockToolbar()
        {
            var dockedToolBarProgIDs = DockedToolBarProgIDs;
            if (dockedToolBarProgIDs == null)
            {
                return;
            }

            foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
            {
                var dockedToolbar = Context.GetCommandItem(dockedToolBarProgID) as ICommandBar;
                if (dockedToolbar == null || dockedToolbar.IsVisible())
                {
                    continue;
                }

                dockedToolbar.Dock(esriDockFlags.esriDockShow, null);

                for (int i = 0; i < dockedToolbar.Count; i++)
                {
                    try
                    {
                        var fogButton = dockedToolbar[i].Command as IFOGButton;
                        if (fogButton != null)
                        {
                            fogButton.CheckedState = fogButton.CheckedStateBeforeToolbarClosed;
                        }
                    }
                    catch (Exception)
                    {
                        // pass
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks the buttons of the toolbars of this command and hides the toolbars.
        /// </summary>
        public void HideToolbar()
        {
            var dockedToolBarProgIDs = DockedToolBarProgIDs;
            if (dockedToolBarProgIDs == null)
            {
                return;
            }

            foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
            {
                var dockedToolbar = Context.GetCommandItem(dockedToolBarProgID) as ICommandBar;
                if (dockedToolbar == null)
                {
                    continue;
                }

                for (int i = 0; i < dockedToolbar.Count; i++)
                {
                    try
                    {
                        var fogButton = dockedToolbar[i].Command as IFOGButton;
                        if (fogButton != null)
                        {
                            fogButton.CheckedState = false;
                        }
                    }
                    catch (Exception)
                    {
                        // pass
                    }
                }

                dockedToolbar.Dock(esriDockFlags.esriDockHide, dockedToolbar);
            }
        }

        /// <summary>
        /// Checks the licence of the current project type and the demo mode, updates the checked state and does the work.
        /// </summary>
        public sealed override void OnClick()
        {
            try
            {
                bool licensed = false;
                try
                {
                    licensed = Extension.License.IsProjectTypeLicensed(CurrentProjectType);
                }
                catch
                {
                }

                if (!licensed)
                {
                    Context.ShowErrorMessage(FOG.Common.Properties.Resources.LICENCE_IS_NOT_AVAILABLE);

                    var extensionConfig = Extension as IExtensionConfig;
                    if (extensionConfig != null)
                    {
                        extensionConfig.State = esriExtensionState.esriESUnavailable;
                    }

                    return;
                }

                ValidateDemoMode(GetDemoModeUsage());
                UpdateCheckedState();
                OnClicked();
            }
            catch (DemoLicenseException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Gets the form of a dialog command, created by <see cref="CreateMainForm"/> when not there or disposed.
        /// </summary>
        protected FOGForm MainForm
        {
            get
            {
                if (m_mainForm == null || m_mainForm.IsDisposed)
                {
                    if ((m_mainForm = CreateMainForm()) != null)
                    {
                        InitializeHostControls(m_mainForm);
                    }
                }

                return m_mainForm;
            }
        }

        /// <summary>
        /// Creates the form of a dialog command; null for other commands.
        /// </summary>
        protected virtual FOGForm CreateMainForm()
        {
            return null;
        }

        private void InitializeHostControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                (child as IFOGHostControl)?.Initialize(Context.Application);

                if (child.HasChildren)
                {
                    InitializeHostControls(child);
                }
            }
        }

        /// <summary>
        /// Registers the button in the button manager of the extension.
        /// </summary>
        protected override void OnCreated()
        {
            try
            {
                Extension.ButtonManager.AddButtonForEnabledStateControl(this);
                Trace.WriteLine(">>Registred to BM for bse control: '" + ButtonProgID + "'");

                if (ButtonType == FogButtonTypes.Radio)
                {
                    Extension.ButtonManager.AddButton(GroupName, ButtonProgID);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Determines whether this instance is enabled: a user must be logged on.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && (AlwaysActive || Extension.ConfigurationManager.CurrentUser != null);
        }

        private void UpdateCheckedState()
        {
            try
            {
                switch (ButtonType)
                {
                    case FogButtonTypes.Toolbar:
                    case FogButtonTypes.Form:
                        CheckedState = !CheckedState;
                        break;
                    case FogButtonTypes.Radio:
                        if (Extension != null && !CheckedState)
                        {
                            Extension.ButtonManager.SetRadioButtonChecked(GroupName, ButtonProgID);
                        }
                        else
                        {
                            CheckedState = !CheckedState;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Determines whether the toolbar holding this button is visible.
        /// </summary>
        protected bool IsNativeToolbarVisible()
        {
            var commandItem = Context?.GetCommandItem(ButtonProgID);
            return commandItem?.Parent != null && commandItem.Parent.IsVisible();
        }

        /// <summary>
        /// Determines whether one of the docked toolbars of this command is visible.
        /// </summary>
        protected bool IsAttachedToolbarVisible()
        {
            try
            {
                var dockedToolBarProgIDs = DockedToolBarProgIDs;
                if (dockedToolBarProgIDs == null || dockedToolBarProgIDs.Length == 0)
                {
                    return m_checked;
                }

                foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
                {
                    var dockedToolBar = Context.GetCommandItem(dockedToolBarProgID) as ICommandBar;
                    if (dockedToolBar != null && dockedToolBar.IsVisible())
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // pass
            }

            return false;
        }

        /// <summary>
        /// Determines whether the form of this command is visible.
        /// </summary>
        protected bool IsAttachedDialogVisible()
        {
            return m_mainForm != null && !m_mainForm.IsDisposed && m_mainForm.Visible;
        }

        /// <summary>
        /// Hides the form of this command.
        /// </summary>
        protected void CloseAttachedDialog()
        {
            if (IsAttachedDialogVisible())
            {
                m_mainForm.Hide();
            }
        }

        #region ArcGIS component category registration

        [ComRegisterFunction]
        [ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);
        }

        [ComUnregisterFunction]
        [ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares this command with another command by tooltip.
        /// </summary>
        public int CompareTo(object obj)
        {
            var cmd = obj as ICommand;
            string thisTooltip = Tooltip ?? string.Empty;
            string otherTooltip = cmd != null ? cmd.Tooltip : string.Empty;
            return string.Compare(thisTooltip, otherTooltip, StringComparison.CurrentCulture);
        }

        #endregion
    }
}
