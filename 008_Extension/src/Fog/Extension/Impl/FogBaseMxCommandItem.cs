using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;
using FOG.License;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG command item: the ArcMap <see cref="ICommand"/> part shared by FOG commands and tools
    /// (bitmap, texts by project type, enabled state, demo mode check).
    /// </summary>
    public abstract class FogBaseMxCommandItem : FogMxGuiEntity, ICommand, IFogProjectChangeListener
    {
        private const string DEMO_MODE_MESSAGE = "This function is not available for the project in the demo version.";

        private string m_bitmapName;
        private Bitmap m_bitmap;
        private bool m_checked;

        /// <summary>
        /// Gets or sets the name of the manifest resource of the command bitmap (in the assembly of the derived class).
        /// </summary>
        [XmlIgnore]
        public string BitmapName
        {
            get { return m_bitmapName; }
            set
            {
                m_bitmapName = value;
                m_bitmap = null;

                if (!string.IsNullOrEmpty(m_bitmapName))
                {
                    try
                    {
                        var stream = GetType().Assembly.GetManifestResourceStream(m_bitmapName);
                        if (stream != null)
                        {
                            m_bitmap = new Bitmap(stream);
                            m_bitmap.MakeTransparent(m_bitmap.GetPixel(0, 0));
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.Message, string.Format("Invalid bitmap: '{0}'", m_bitmapName));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the command item stays enabled while the extension is disabled.
        /// </summary>
        [XmlIgnore]
        public bool AlwaysActive { get; protected set; }

        /// <summary>
        /// Gets or sets the check state of the command item.
        /// </summary>
        [XmlIgnore]
        public virtual bool CheckedState
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// Sets the caption, message and tooltip texts for Hystem-Extran projects.
        /// </summary>
        protected void SetHystemExtranCaptionMessageTooltip(params string[] texts)
        {
            SetCaptionMessageTooltip(ProjectTypes.HystemExtran7, texts);
        }

        /// <summary>
        /// Fills caption, message and tooltip texts of the command item; items that set their texts once keep them.
        /// </summary>
        public virtual void ResetCaptionMessageTooltip()
        {
        }

        /// <summary>
        /// Called when the command item is clicked.
        /// </summary>
        public abstract void OnClick();

        /// <summary>
        /// Does the work of the command item.
        /// </summary>
        protected virtual void OnClicked()
        {
        }

        /// <summary>
        /// Determines whether this instance is enabled: the extension must be there and enabled.
        /// </summary>
        protected virtual bool IsEnabled()
        {
            if (AlwaysActive)
            {
                return true;
            }

            var extension = Extension;
            return extension != null && extension.Enabled;
        }

        /// <summary>
        /// Gets the demo mode usage of the current project, <see cref="DemoModeUsage.Undefined"/> without project.
        /// </summary>
        protected DemoModeUsage GetDemoModeUsage()
        {
            var projectLicense = CurrentProject as IFogProjectLicense;
            return projectLicense == null ? DemoModeUsage.Undefined : projectLicense.GetDemoModeUsage();
        }

        /// <summary>
        /// Throws <see cref="DemoLicenseException"/> when the project exceeds the demo limits and only a demo licence is there.
        /// </summary>
        protected virtual void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden && Extension.License.IsDemoLicense(CurrentProjectType))
            {
                throw new DemoLicenseException(DEMO_MODE_MESSAGE);
            }
        }

        /// <summary>
        /// Shows the command message in the status bar of ArcMap.
        /// </summary>
        public void ShowArcGISStatusString()
        {
            try
            {
                Context.StatusBarText = Message;
            }
            catch (Exception)
            {
                // pass
            }
        }

        #region ICommand Members

        public int Bitmap
        {
            get
            {
                try
                {
                    return m_bitmap == null ? 0 : m_bitmap.GetHbitmap().ToInt32();
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public string Caption
        {
            get { return GetCaptionByProjectType(); }
        }

        public bool Checked
        {
            get { return CheckedState; }
        }

        public bool Enabled
        {
            get
            {
                try
                {
                    return IsEnabled();
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public int HelpContextID
        {
            get { return 0; }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Message
        {
            get { return GetMessageByProjectType(); }
        }

        public string Name
        {
            get { return CommandName; }
        }

        public string Tooltip
        {
            get { return GetTooltipByProjectType(); }
        }

        public void OnCreate(object hook)
        {
            OnMxEntityCreate(hook as IMxApplication);
        }

        #endregion
    }
}
