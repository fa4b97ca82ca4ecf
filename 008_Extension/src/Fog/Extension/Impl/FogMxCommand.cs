using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using Fog.Application;
using System.Diagnostics;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.License;
using FOG.Common.ArcGisSystem;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG command, that provides common infrastructure for all FOG commands.
    /// </summary>
    public abstract class FogMxCommand : FogBaseMxCommandItem, IFOGButton, IComparable
    {
        private FOGForm m_mainForm;
        private bool    m_checked;

        private Dictionary<ProjectTypes, String[]> m_dockedToolBarProgIDsDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="FogMxCommand"/> class.
        /// </summary>
        protected FogMxCommand()
        {
            // New commands start as Simple; derived constructors reassign ButtonType to get
            // dialog, docked toolbar, radio button or always enabled behaviour.
            ButtonType = FogButtonTypes.Simple;
        }

        /// <summary>
        /// Sets the dockable toolbar types for different types of projects. 
        /// NOTE: if dock toolbar types should be specified for undefined project type (to have default docked toolbar), 
        /// 'undefined' ('-1') key is used in dictionary to mantian default docked toolbar information.
        /// </summary>
        /// <param name="projectType">Type of the project to specify dockable toolbar for.</param>
        /// <param name="dockedToolBarTypes">Dockable toolbar types to set.</param>
        protected void SetDockedToolBarTypes(ProjectTypes projectType, params Type[] dockedToolBarTypes)
        {
            // The dictionary stays null until the first call, and DockedToolBarProgIDs reads a
            // null dictionary as "no docked toolbars at all".
            if (m_dockedToolBarProgIDsDictionary == null)
            {
                m_dockedToolBarProgIDsDictionary = new Dictionary<ProjectTypes, string[]>();
            }

            // Each type is stored as its GUID in "B" format, i.e. wrapped in braces, which is the
            // form passed to GetCommandItem. A second call for the same project type replaces the
            // earlier list rather than adding to it.
            m_dockedToolBarProgIDsDictionary[projectType] = dockedToolBarTypes.Select(type => type.GUID.ToString("B")).ToArray();
        }

        /// <summary>
        /// Sets the ProgIDs of the dockable toolbars for a type of project, as <see cref="SetDockedToolBarTypes"/> does for toolbar types.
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
        /// Sets the ProgIDs of the dockable toolbars for Hystem-Extran projects.
        /// </summary>
        protected void SetHystemExtranDockedToolBarProgIDs(params string[] dockedToolBarProgIDs)
        {
            SetDockedToolBarProgIDs(ProjectTypes.HystemExtran7, dockedToolBarProgIDs);
        }

        /// <summary>
        /// Gets dockable toolbar ProgIDs corresponding to current type of project ('MLSEcss', 'Hystem-Extran' or '') 
        /// for which the command is applied. <see cref="SetDockedToolBarTypes"/> to specify dockable toolbars for particular project types.
        /// </summary>
        [XmlIgnore]
        public String[] DockedToolBarProgIDs
        {
            get
            {
                // no docked tool bars defined at all
                if (m_dockedToolBarProgIDsDictionary == null)
                {
                    return null;
                }

                // Lookup order is the exact project type, then the Unknown default, then null.
                // With no current project the type is Unknown, so only the default list applies.
                var currentProjectType = CurrentProjectType;
                String[] value;

                // specific docked tool bars for current project type defined
                if (m_dockedToolBarProgIDsDictionary.TryGetValue(currentProjectType, out value))
                {
                    return value;
                }
                
                // default docked tool bar defined
                if (m_dockedToolBarProgIDsDictionary.TryGetValue(ProjectTypes.Unknown, out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the check state of a dialog, a tool (arrow is down) or a menu command.
        /// </summary>
        [XmlIgnore]
        public sealed override bool CheckedState
        {
            get
            {
                // For radio, docked-toolbar and dialog buttons the stored flag is refreshed from
                // the real toolbar or form visibility. A toolbar or form the user closed directly
                // therefore reads as unchecked. Simple and SimpleAlwaysEnabled buttons return the stored
                // flag unchanged.
                switch (ButtonType)
                {
                    case FogButtonTypes.Radio:
                    case FogButtonTypes.Toolbar:
                        {
                            m_checked = IsAttachedToolbarVisible();
                            break;
                        }
                    case FogButtonTypes.Form:
                        {
                            m_checked = IsAttachedDialogVisible();
                            break;
                        }
                }

                return m_checked;
            }
            set
            {
                try
                {
                    // This snapshot is taken before the equality check, so it is recorded even
                    // when the value does not change. It holds the state from before the change,
                    // and DockToolbar restores it when the bar is shown again.
                    if (IsNativeToolbarVisible())
                    {
                        CheckedStateBeforeToolbarClosed = m_checked;
                    }

                    // Setting an unchanged value is a no-op, so a visible form is not shown again
                    // and a toolbar is not docked again.
                    if (m_checked == value)
                    {
                        return;
                    }

                    m_checked = value;

                    switch (ButtonType)
                    {
                        case FogButtonTypes.Simple:
                            {
                                // The null-conditional only covers a null extension. An exception
                                // from the Extension getter lands in the catch below and is
                                // ignored.
                                Extension?.ButtonManager.SetButtonCheckedState(ButtonProgID, value);
                                break;
                            }
                        case FogButtonTypes.Form:
                            {
                                // MainForm is null unless CreateMainForm is overridden, so a
                                // Dialog button without a form only changes its flag.
                                if (MainForm != null)
                                {
                                    if (value)
                                    {
                                        // The form is shown modeless and owned by the ArcMap
                                        // window. Closing it disposes it, and MainForm then builds
                                        // a new one on the next show.
                                        MainForm.Show(Context.ApplicationWnd);
                                    }
                                    else
                                    {
                                        MainForm.Close();
                                    }
                                }
                                break;
                            }
                        case FogButtonTypes.Radio:
                        case FogButtonTypes.Toolbar:
                            {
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
                }
                catch (Exception)
                {
                    // pass
                }
            }
        }

        /// <summary>
        /// Returns true, if the toolbar was visible before it was closed.
        /// </summary>
        [XmlIgnore]
        public bool CheckedStateBeforeToolbarClosed { get; private set; }

        /// <summary>
        /// Gets the type of the button (see <see cref="FogButtonTypes"/>).
        /// </summary>
        [XmlIgnore]
        public FogButtonTypes ButtonType { get; protected set; }

        /// <summary>
        /// Gets the name of the button group.
        /// </summary>
        [XmlIgnore]
        public string GroupName { get; protected set; }

        /// <summary>
        /// Docks the dockable toolbar.
        /// </summary>
		public void DockToolbar()
		{
			// Only toolbars that are not yet visible are docked and have their buttons restored.
			// Toolbars that are already visible are left as they are.
			String[] dockedToolBarProgIDs = DockedToolBarProgIDs;

			// unsupported or undefined
			if (dockedToolBarProgIDs == null || dockedToolBarProgIDs.Length == 0)
			{
				return;
			}

			// iteratively processing all docked toolbars
			foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
			{
				var dockedToolbar = Context.GetCommandItem(dockedToolBarProgID, true, false) as ICommandBar;

				if (dockedToolbar != null && !dockedToolbar.IsVisible())
				{
					dockedToolbar.Dock(esriDockFlags.esriDockShow, null);

					// Each FOG command on the shown bar gets back the checked state saved when the
					// bar was hidden. A failing item is skipped so the remaining items are still
					// restored.
					for (int i = 0; i < dockedToolbar.Count; i++)
					{
                        try
                        {
                            ICommandItem item = dockedToolbar[i];

                            if (item.Type == esriCommandTypes.esriCmdTypeCommand)
                            {
                                IFOGButton fogCommandItem = item.Command as IFOGButton;

                                if (fogCommandItem != null)
                                {
                                    fogCommandItem.CheckedState = fogCommandItem.CheckedStateBeforeToolbarClosed;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //pass
                        }
					}
				}
			}
		}

        /// <summary>
        /// Hides the dockable toolbar.
        /// </summary>
		public void HideToolbar()
		{
			String[] dockedToolBarProgIDs = DockedToolBarProgIDs;

			// unsupported or undefined
			if (dockedToolBarProgIDs == null || dockedToolBarProgIDs.Length == 0)
			{
				return;
			}

			// iteratively processing all docked toolbars
			foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
			{
				var dockedToolbar = Context.GetCommandItem(dockedToolBarProgID, true, false) as ICommandBar;

				if (dockedToolbar != null)
				{
					// Buttons are unchecked while the bar is still visible. Each button's
					// CheckedState setter then sees its own toolbar visible and saves its current
					// state into CheckedStateBeforeToolbarClosed. Hiding the bar first would skip
					// that save, and DockToolbar would have nothing to restore.
					for (int i = 0; i < dockedToolbar.Count; i++)
					{
                        try
                        {
                            if (dockedToolbar[i].Type == esriCommandTypes.esriCmdTypeCommand)
                            {
                                IFOGButton fogCommandItem = dockedToolbar[i].Command as IFOGButton;

                                if (fogCommandItem != null)
                                {
                                    fogCommandItem.CheckedState = false;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //pass
                        }
					}

					dockedToolbar.Dock(esriDockFlags.esriDockHide, dockedToolbar);
				}
			}
		}

        /// <summary>
        /// Called when [click].
        /// </summary>
        public sealed override void OnClick()
        {
            try
            {
                //Get license
                bool licensed = false;

                // Any exception during the licence query is treated as unlicensed.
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

                    //#1959 make the extension unavailable if no license to avoid execeptions.
                    var extensionConfig = Extension as IExtensionConfig;
                    // Besides the message, an unlicensed click marks the extension unavailable,
                    // when the extension implements IExtensionConfig.
                    if (extensionConfig != null)
                    {
                        extensionConfig.State = esriExtensionState.esriESUnavailable;
                    }

                    return;
                }

                // The demo check may throw DemoLicenseException before any state change. A refused
                // click therefore neither toggles the checked state nor runs OnClicked.
                // UpdateCheckedState runs before OnClicked, so OnClicked sees the new state.
                var demoMode = GetDemoModeUsage();

                ValidateDemoMode(demoMode);
                UpdateCheckedState();
                OnClicked();
            }
            catch (DemoLicenseException ex)
            {
                // Demo refusals are shown as information, not as errors.
                Context.ShowInfoMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        /// <inheritdoc/>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Docked toolbar buttons are exempt only from the Forbidden
            // restriction; every other case is decided by the base class.
            if (demoMode == DemoModeUsage.Forbidden && ButtonType == FogButtonTypes.Toolbar)
            {
                return;
            }
            base.ValidateDemoMode(demoMode);
        }

        /// <summary>
        /// Gets the main form for command. If not yet created -> creates using <see cref="CreateMainForm"/> method.
        /// </summary>
        protected FOGForm MainForm
        {
            get
            {
                // A disposed form, for example after Close on the modeless dialog, is replaced by
                // a new one. Host controls are initialised once for each newly created form.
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
        /// Creates the main form, if current button in dialog type (see <see cref="FogButtonTypes"/>).
        /// </summary>
        /// <returns>Created main form or null, if button in not dialog type.</returns>
        protected virtual FOGForm CreateMainForm()
        {
            return null;
        }

        /// <summary>
        /// Initializes host controls (e.g. <see cref="FOG.Common.Controls.FOGGridView"/> instances) with current application context.
        /// </summary>
        /// <param name="control">Parent control to check for.</param>
        private void InitializeHostControls(Control control)
        {
            // Walks the whole control tree, so an IFOGHostControl at any nesting depth receives
            // the application.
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
        /// Called by <see cref="FogActionsControlFactory.CreateMxCommand"/> method to do specific actions on instance created.
        /// </summary>
        protected override void OnCreated()
        {
            try
            {
                // SimpleAlwaysEnabled buttons are not registered for enabled-state control. Radio buttons
                // are additionally registered under GroupName, the group later passed to
                // SetRadioButtonChecked.
                if (ButtonType != FogButtonTypes.SimpleAlwaysEnabled)
                {
                    // register button instance to the ButtonManager, so all command controls will update their state constantly
                    Extension.ButtonManager.AddButtonForEnabledStateControl(this);

                    Trace.WriteLine(">>Registred to BM for bse control: '" + ButtonProgID + "'");
                }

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
        /// Determines whether this instance is enabled.
        /// </summary>
        /// <returns>True, if the command or control is enabled>.</returns>
        protected override bool IsEnabled()
        {
            // SimpleAlwaysEnabled buttons need no logged-in user; every other button type also requires
            // ConfigurationManager.CurrentUser.
            return base.IsEnabled() && (ButtonType == FogButtonTypes.SimpleAlwaysEnabled || Extension.ConfigurationManager.CurrentUser != null);
        }

        /// <summary>
        /// Updates the checked state of a dialog, a tool (arrow is down) or a menu command.
        /// </summary>
        private void UpdateCheckedState()
        {
            try
            {
                // Dialogs and docked toolbars toggle on each click. Clicking an unchecked radio
                // button goes through ButtonManager with its group; clicking a checked one, or any
                // click without an extension, toggles it directly. A Simple button's state is not
                // changed by a click.
                switch (ButtonType)
                {
                    case FogButtonTypes.Toolbar:
                    case FogButtonTypes.Form:
                        {
                            CheckedState = !CheckedState;
                            break;
                        }
                    case FogButtonTypes.Radio:
                        {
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
                    case FogButtonTypes.Simple:
                        {
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Determines whether associated native toolbar is visible.
        /// </summary>
        /// <returns>True, if associated native toolbar is visible.</returns>
        protected bool IsNativeToolbarVisible()
        {
            // Looks up this button's own command item. The button counts as visible when the bar
            // that holds it is visible, and a missing item gives false.
            var commandItem = Context.GetCommandItem(ButtonProgID, true, true);
            return commandItem?.Parent.IsVisible() ?? false;
        }   
        
        /// <summary>
        /// Determines whether associated dockable toolbars are visible.
        /// </summary>
        /// <returns>True, if attached dockable toolbar is visible.</returns>
        protected bool IsAttachedToolbarVisible()
        {
            try
            {
                // With no docked toolbars for the current project type, the stored flag is
                // returned. Otherwise the result is true when any listed toolbar is visible, and
                // an error counts as not visible.
                String[] dockedToolBarProgIDs = DockedToolBarProgIDs;

                // unsupported or undefined
                if (dockedToolBarProgIDs == null || dockedToolBarProgIDs.Length == 0)
                {
                    // returning internal state
                    return m_checked;
                }

                foreach (var dockedToolBarProgID in dockedToolBarProgIDs)
                {
                    var dockedToolBar = Context.GetCommandItem(dockedToolBarProgID, true, true) as ICommandBar;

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
        /// Determines whether associated form is visible.
        /// </summary>
        /// <returns>True, if associated form is visible.</returns>
        protected bool IsAttachedDialogVisible()
        {
            // A form that was never created, has been disposed or is hidden all count as not
            // visible.
            return m_mainForm != null && !m_mainForm.IsDisposed && m_mainForm.Visible;
        }

        /// <summary>
        /// Closes associated form.
        /// </summary>
        protected void CloseAttachedDialog()
        {
            if (IsAttachedDialogVisible())
            {
                // Hide rather than Close keeps the form instance, so MainForm reuses it instead of
                // building a new one.
                m_mainForm.Hide();
            }
        }

        #region ARC GIS STUPID STUFF

        /// <summary>
        /// Called during COM registration of each derived class. It adds the class CLSID to the
        /// ArcMap command and ArcGIS controls command component categories, so the command can be
        /// listed in ArcGIS customisation.
        /// </summary>
        [ComRegisterFunction]
        [ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunction]
        [ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            ArcGISCategoryUnregistration(registerType);
        }

        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces produce literal braces around the GUID, giving a key of the form
            // HKEY_CLASSES_ROOT\CLSID\{guid}.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        #endregion ARC GIS STUPID STUFF

        #region IComparable Members

        /// <summary>
        /// Compares this command with the specified object by tooltip.
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Commands sort by tooltip using the current culture. A null own tooltip and a
            // non-ICommand argument both count as empty; a null tooltip on the other command sorts
            // before any text.
            ICommand cmd = obj as ICommand;

            String thisCommandTooltip = this.Tooltip ?? string.Empty;
            String objParamCommandTooltip = (cmd != null) ? cmd.Tooltip : string.Empty;
                        
            return String.Compare(thisCommandTooltip, objParamCommandTooltip, StringComparison.CurrentCulture);
        }

        #endregion
    }
}
