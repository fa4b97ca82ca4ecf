/*
 * Dockable ArcGIS window with a result tree view, a dropdown for the active result type, and
 * buttons for curves and reports; the work itself is delegated to the He7NativeResultManager set
 * in NativeResultManager. Dropdown entries are result types plus a postfix taken from the
 * manager's result function. When an entry is chosen, the postfix is stripped and the plain type
 * is passed back to the manager. The COM register functions add the class to the MxDockableWindows
 * category.
 */
using System;
using System.Windows.Forms;
using Evdania.HE_Viewer.Controls;
using ESRI.ArcGIS.Framework;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    [ComVisible(true)]
    [Guid("252ABA19-53B8-428F-8918-E5807CDB6F82")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.GraphControls.He7ViewerManagerWindow")]
    public partial class He7ViewerManagerWindow : IndependentLocalizableControl, IDockableWindowDef
    {
        #region Constructor

        public He7ViewerManagerWindow()
        {
            InitializeComponent();
            // NativeResultManager has to be assigned before the control loads; otherwise OnLoad
            // returns early and the dropdown stays empty.
            NativeResultManager = null;
        }
        #endregion

        public He7NativeResultManager NativeResultManager { get; set; }

        public UcTreeView TreeView
        {
            get { return ucTreeView; }
        }

        #region overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ignore if not initialized
            if (NativeResultManager == null)
            {
                return;
            }

            // The dropdown is filled first because SetActiveResultType reads its selected item;
            // force is true here.
            UpdateCombobox();

            SetActiveResultType(true);
        }
        #endregion

        #region private utilities

        private void UpdateCombobox()
        {
            // Cleared on each call so that refreshing through SetActiveDatabaseInGui does not
            // duplicate entries.
            cmbSelectedResultType.Items.Clear();

            // determine postfix for result types based on the used function
            string function = NativeResultManager.GetResultFunction();
            string postfix = GetPostfixForFunction(function);

            foreach (var resultType in NativeResultManager.GetResultTypes())
            {
                cmbSelectedResultType.Items.Add(resultType + postfix);
            }

            // no init in constructor, because the dropdown doesn't needs to be initialized
            if (cmbSelectedResultType.Items.Count > 0)
            {
                // The same postfix is appended so the text matches an entry in the list.
                cmbSelectedResultType.Text = NativeResultManager.ActiveResultType + postfix;
            }
        }

        /// <summary>
        /// Maps the manager's function names to a suffix; for example "Maximum" turns "Level" into
        /// "Level-MAX". Any other value, including null, gives no suffix.
        /// </summary>
        private string GetPostfixForFunction(string function)
        {
            switch (function)
            {
                case "Minimum":
                    return "-MIN";

                case "Maximum":
                    return "-MAX";

                case "Summe":
                    return "-SUM";

                case "Differenz":
                    return "-DIFF";

                default:
                    return string.Empty;
            }
        }

        private void SetActiveResultType(bool force)
        {
            // Errors are shown in a message box rather than thrown, because this runs from load
            // and event handlers.
            try
            {
                // retrieve result type from dropdown list and change it on the native result type manager
                if (cmbSelectedResultType.SelectedItem is string resulttype)
                {
                    // Keeps the text before the first '-', so "Level-MAX" becomes "Level".
                    resulttype = resulttype.Split('-')[0];
                    NativeResultManager.SetActiveResultType(resulttype, force);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

        /// <summary>
        /// Refreshes the result type list and activates the selected result type.
        /// </summary>
        internal void SetActiveDatabaseInGui(string db)
        {
            UpdateCombobox();
            SetActiveResultType(true);
        }
        #endregion

        private void cmbSelectedResultType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // User changes in the dropdown pass force as false, unlike the load and refresh paths,
            // which pass true.
            SetActiveResultType(false);
        }

        private void btnShowReports_Click(object sender, EventArgs e)
        {
            // Manager exceptions are shown as warnings with their message only; any other
            // exception is shown as an error with its full text.
            try
            {
                NativeResultManager.ShowReports();
            }
            catch (He7NativeResultManagerException ex)
            {
                FOG.Common.CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

        private void btnCurves_Click(object sender, EventArgs e)
        {
            try
            {
                NativeResultManager.ShowCurves();
            }
            catch (He7NativeResultManagerException ex)
            {
                FOG.Common.CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

        #region IDockableWindowDef Members

        public string Caption
        {
            get { return VIEWER_CAPTION; }
        }

        public int ChildHWND
        {
            // Reading Handle creates the window handle if it does not exist yet; ArcGIS hosts the
            // control through this value.
            get { return Handle.ToInt32(); }
        }

        public void OnCreate(object hook)
        {
            if (hook != null)
            {
            }
        }

        public void OnDestroy()
        {
        }

        public object UserData
        {
            // Returns the control itself, so code holding the dockable window can reach this
            // instance.
            get { return this; }
        }

        [ComRegisterFunction]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunction]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            ArcGISCategoryUnregistration(registerType);
        }

        static void ArcGISCategoryRegistration(Type registerType)
        {
            // Builds the registry path of the class's CLSID; the doubled braces produce literal
            // braces around the GUID.
            string guid = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID);
            MxDockableWindows.Register(guid);
        }

        static void ArcGISCategoryUnregistration(Type registerType)
        {
            string guid = string.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID);
            MxDockableWindows.Unregister(guid);
        }

        #endregion

        /// <summary>
        /// Explicit implementation that returns the control's Name, which InitializeComponent sets
        /// to "He7ViewerManagerWindow".
        /// </summary>
        string IDockableWindowDef.Name => base.Name;
    }
}
