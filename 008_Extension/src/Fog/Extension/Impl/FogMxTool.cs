using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;
using FOG.License;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG tool, that provides common infrastructure for all FOG tool.
    /// </summary>
    public abstract class FogMxTool : FogBaseMxCommandItem, ITool, IFOGTool, IFogMapSelectionTool
    {
        private string m_cursorName = string.Empty;
        /// <summary>
        /// Guards OnClick against being entered again while a click is still being handled.
        /// </summary>
        private bool m_clicking;

        /// <summary>
        /// <see cref="IFogMapSelectionTool.MapSelection"/> implementation.
        /// </summary>
        protected IFogMapSelection m_mapSelection;

        /// <summary>
        /// Gets or sets the name of current tool cursor.
        /// </summary>
        /// <value>The name of the cursor.</value>
        [XmlIgnore]
        public string CursorName
        {
            get { return m_cursorName; }
            set
            {
                m_cursorName = value;

                // The name must be a manifest resource of the derived class's assembly, since
                // GetType is used. Null or empty leaves CurrentCursor unchanged. A failed load is
                // traced and the previous cursor is kept.
                if (!string.IsNullOrEmpty(m_cursorName))
                {
                    try
                    {
                        CurrentCursor = new Cursor(GetType().Assembly.GetManifestResourceStream(m_cursorName));
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.Message, string.Format("Invalid cursor: '{0}'", m_cursorName));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current cursor of the tool.
        /// </summary>
        /// <value>The current cursor.</value>
        [XmlIgnore]
        public Cursor CurrentCursor { get; set; }
        
        /// <summary>
        /// Gets or sets the check state of this tool (whether tool is chosen).
        /// </summary>
        public sealed override bool CheckedState
        {
            get
            {
                return base.CheckedState;
            }
            set
            {
                // An unchanged value returns before any ButtonManager call. Checking a tool marks
                // it in ButtonManager; unchecking clears every tool button and the ArcMap current
                // tool.
                if (base.CheckedState == value)
                {
                    return;
                }

                try
                {
                    base.CheckedState = value;

                    if (Extension != null)
                    {
                        if (value)
                        {
                            Extension.ButtonManager.CheckToolButton(ButtonProgID);
                        }
                        else
                        {
                            Extension.ButtonManager.UncheckToolButtons();
                            Context.CurrentTool = null;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors during the change are reported as unknown errors.
                    Context.ShowUnknownErrorMessage(exc);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is enabled.
        /// </summary>
        /// <returns>True, if tool is enabled.</returns>
        protected override bool IsEnabled()
        {
            // A tool is enabled only when a user is logged in.
            return base.IsEnabled() && Extension.ConfigurationManager.CurrentUser != null;
        }

        /// <summary>
        /// Called by <see cref="FogActionsControlFactory.CreateMxCommand"/> method to do specific actions on instance created.
        /// </summary>
        protected override void OnCreated()
        {
            try
            {
                // register button instance to the ButtonManager, so all tool (arrows) will be unchecked when new tool is pressed
                Extension.ButtonManager.AddTool(this);

                Trace.WriteLine(string.Format(">>Registred to BM: '{0}'", ButtonProgID));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when [click].
        /// </summary>
        public sealed override void OnClick()
        {
            if (m_clicking)
            {
                return;
            }

            m_clicking = true;

            try
            {
                // The demo check runs before the tool is checked, so a refused click never checks
                // it. On any failure the ArcMap current tool is cleared.
                DemoModeUsage demoMode = GetDemoModeUsage();
                ValidateDemoMode(demoMode);
                CheckedState = true;
                OnClicked();
            }
            catch (DemoLicenseException ex)
            {
                Context.ShowInfoMessage(ex.Message);
                Context.CurrentTool = null;
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.Message);
                Context.CurrentTool = null;
            }

            m_clicking = false;
        }

        #region ARCGIS STUFF - ESRI.ArcGIS.SystemUI.ITool Members

        /// <summary>
        /// When the tool is active, ArcMap queries the cursor from the tool. Return the handle of a cursor that is created using the Win32 API LoadCursor or LoadImage function.
        /// </summary>
        /// <value>The cursor.</value>
        int ITool.Cursor
        {
            get
            {
                // The default cursor is used when no custom cursor could be loaded.
                return this.CurrentCursor != null ? this.CurrentCursor.Handle.ToInt32() : Cursors.Default.Handle.ToInt32();
            }
        }

        /// <summary>
        /// Determines whether the tool will allow deactivation, which would turn off the tool.
        /// </summary>
        /// <returns>The result of <see cref="OnDeactivate"/>; true, if it failed.</returns>
        bool ITool.Deactivate()
        {
            // If OnDeactivate throws, deactivation is still allowed. The tool is unchecked only
            // when deactivation is allowed; returning false keeps it active and checked.
            bool result = true;
            
            try
            {
                result = OnDeactivate();
            }
            catch (Exception)
            {
            }

            if (result)
            {
                CheckedState = false;
            }

            return result;
        }
        #endregion

        #region IFOGTool Members

        /// <summary>
        /// Called when the tool is deactivated if  this instance has been activated before.
        /// </summary>
        /// <returns>Always true to allow deactivation</returns>
        public virtual bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// When context menu (right click) is performed.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns></returns>
        public virtual bool OnContextMenu(int x, int y)
        {
            return true;
        }

        /// <summary>
        /// Occurs when [double click].
        /// </summary>
        public virtual void OnDblClick()
        {
            // Input events reach m_mapSelection only when a derived class has assigned it;
            // otherwise they are ignored. OnKeyUp is never forwarded.
            if (m_mapSelection != null)
            {
                m_mapSelection.OnDblClick();
            }
        }

        /// <summary>
        /// Occurs when key is dawn down.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <param name="shift">The shift.</param>
        public virtual void OnKeyDown(int keyCode, int shift)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnKeyDown(keyCode, shift);
            }
        }

        /// <summary>
        /// Occurs when key is up.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <param name="shift">The shift.</param>
        public virtual void OnKeyUp(int keyCode, int shift)
        {
        }

        /// <summary>
        /// Occurs when [mouse down].
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseDown(button, shift, x, y);
            }
        }

        /// <summary>
        /// Occurs when [mouse move].
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseMove(button, shift, x, y);
            }
        }

        /// <summary>
        /// Occurs when [mouse up].
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseUp(button, shift, x, y);
            }
        }

        /// <summary>
        /// Used to draw selection operation.
        /// </summary>
        /// <param name="hdc">The hdc (handle of device context).</param>
        public virtual void Refresh(int hdc)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.Refresh( hdc );
            }
        }

        /// <summary>
        /// Used to start the selection operation
        /// </summary>
        public virtual void OnStartSelect()
        {
        }

        /// <summary>
        /// Used to do the selection of elements in the current active data frame
        /// </summary>
        /// <param name="selection">Selection geometry</param>
        public virtual void OnStopSelect(IGeometry selection)
        {
        }

        /// <summary>
        /// Used to break the selection operation.
        /// </summary>
        public virtual void OnBreakSelect()
        {
        }

        /// <summary>
        /// Used to deactivate the tool.
        /// </summary>
        public virtual void OnDeactiveTool()
        {
        }

        #endregion

        #region ARC GIS MrStupid STUFF

        /// <summary>
        /// Same COM registration as FogMxCommand, adding the tool's CLSID to the ArcMap command and
        /// ArcGIS controls command categories.
        /// </summary>
        [global::System.Runtime.InteropServices.ComRegisterFunction]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            FogMxTool.ArcGISCategoryRegistration(registerType);
        }

        [global::System.Runtime.InteropServices.ComUnregisterFunction]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            FogMxTool.ArcGISCategoryUnregistration(registerType);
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
    }
}
#endregion ARC GIS MrStupid STUFF
