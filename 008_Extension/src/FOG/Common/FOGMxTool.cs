using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;
using FOG.License;

namespace FOG.Common
{
    /// <summary>
    /// Abstract FOG tool of the FOG extension: cursor, checked state kept in the button manager, mouse and key
    /// events handed to the map selection of the tool, and registration in the ArcMap command category.
    /// </summary>
    public abstract class FOGMxTool : FOGBaseMxCommandItem, ITool, IFOGTool, IFogMapSelectionTool
    {
        private string m_cursorName = string.Empty;
        private bool m_clicking;

        /// <summary>
        /// The map selection that receives the mouse and key events of the tool.
        /// </summary>
        protected IFogMapSelection m_mapSelection;

        /// <summary>
        /// Gets or sets the name of the manifest resource of the tool cursor.
        /// </summary>
        [XmlIgnore]
        public string CursorName
        {
            get { return m_cursorName; }
            set
            {
                m_cursorName = value;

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
        [XmlIgnore]
        public Cursor CurrentCursor { get; set; }

        /// <summary>
        /// Gets or sets whether the tool is chosen; unchecking clears the tool buttons and the current tool of ArcMap.
        /// </summary>
        public sealed override bool CheckedState
        {
            get { return base.CheckedState; }
            set
            {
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
                    Context.ShowUnknownErrorMessage(exc);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is enabled: a user must be logged on.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Extension.ConfigurationManager.CurrentUser != null;
        }

        /// <summary>
        /// Registers the tool in the button manager, so all other tools are unchecked when it is chosen.
        /// </summary>
        protected override void OnCreated()
        {
            try
            {
                Extension.ButtonManager.AddTool(this);
                Trace.WriteLine(string.Format(">>Registred to BM: '{0}'", ButtonProgID));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the demo mode, checks the tool and does the work; on failure the current tool of ArcMap is cleared.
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
                ValidateDemoMode(GetDemoModeUsage());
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

        #region ITool Members

        int ITool.Cursor
        {
            get
            {
                var cursor = CurrentCursor ?? Cursors.Default;
                return cursor.Handle.ToInt32();
            }
        }

        bool ITool.Deactivate()
        {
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

        public virtual bool OnDeactivate()
        {
            return true;
        }

        public virtual bool OnContextMenu(int x, int y)
        {
            return true;
        }

        public virtual void OnDblClick()
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnDblClick();
            }
        }

        public virtual void OnKeyDown(int keyCode, int shift)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnKeyDown(keyCode, shift);
            }
        }

        public virtual void OnKeyUp(int keyCode, int shift)
        {
        }

        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseDown(button, shift, x, y);
            }
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseMove(button, shift, x, y);
            }
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.OnMouseUp(button, shift, x, y);
            }
        }

        public virtual void Refresh(int hdc)
        {
            if (m_mapSelection != null)
            {
                m_mapSelection.Refresh(hdc);
            }
        }

        public virtual void OnStartSelect()
        {
        }

        public virtual void OnStopSelect(IGeometry selection)
        {
        }

        public virtual void OnBreakSelect()
        {
        }

        public virtual void OnDeactiveTool()
        {
        }

        #endregion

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
    }
}
