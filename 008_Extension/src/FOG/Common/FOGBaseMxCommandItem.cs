using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Framework;
using Fog.Application;
using FOG.Interfaces;
using FOG.License;

namespace FOG.Common
{
    /// <summary>
    /// Basic FOG command item: texts by project type, bitmap, category, enabled state and demo mode check
    /// of all FOG commands and tools, which work with the extension of the application.
    /// </summary>
    public abstract class FOGBaseMxCommandItem : BaseCommand, IFogCommand
    {
        private const string DEMO_MODE_MESSAGE = "This function is not available for the project in the demo version.";

        /// <summary>
        /// Caption, message and tooltip of the command item for one project type.
        /// </summary>
        private sealed class EntityInfo
        {
            public string Caption { get; set; } = string.Empty;
            public string Message { get; set; } = string.Empty;
            public string Tooltip { get; set; } = string.Empty;
        }

        private readonly Dictionary<ProjectTypes, EntityInfo> m_entityInfos = new Dictionary<ProjectTypes, EntityInfo>();
        private IBelnoTra m_extension;
        private string m_bitmapName;
        private bool m_checked;

        /// <summary>
        /// Command name to be displayed in the workspace to recognize command purpose.
        /// </summary>
        protected string m_commandName = string.Empty;

        protected FOGBaseMxCommandItem()
        {
            ButtonProgID = string.Empty;
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the command item stays enabled while the extension is disabled.
        /// </summary>
        [XmlIgnore]
        public bool AlwaysActive { get; protected set; }

        /// <summary>
        /// Gets the ProgID of this command item, taken from its ProgId attribute when it is created.
        /// </summary>
        [XmlIgnore]
        public string ButtonProgID { get; private set; }

        /// <summary>
        /// Gets the application context.
        /// </summary>
        protected ApplicationContext Context { get; private set; }

        /// <summary>
        /// Gets the FOG extension instance of the application.
        /// </summary>
        protected IBelnoTra Extension
        {
            get
            {
                if (m_extension == null)
                {
                    if (Context == null)
                    {
                        Context = ApplicationContext.Current;
                    }

                    if (Context == null)
                    {
                        throw new Exception("Context is not defined");
                    }

                    m_extension = new FogApplicationFactory().CreateApplication().ExtensionEnvironment.GetExtension(Context.Application);
                }

                return m_extension;
            }
        }

        /// <summary>
        /// Gets the current project, which is edited.
        /// </summary>
        protected IFogProject CurrentProject
        {
            get
            {
                var extension = Extension;
                var projectRepository = extension == null ? null : extension.ProjectRepository;
                return projectRepository == null ? null : projectRepository.CurrentProject;
            }
        }

        /// <summary>
        /// Gets the current project structure.
        /// </summary>
        protected IFogStructure CurrentProjectStructure
        {
            get
            {
                var currentProject = CurrentProject;
                return currentProject == null ? null : currentProject.Structure;
            }
        }

        /// <summary>
        /// Gets the type of the current project, <see cref="ProjectTypes.Unknown"/> without project.
        /// </summary>
        protected ProjectTypes CurrentProjectType
        {
            get
            {
                var currentProject = CurrentProject;
                return currentProject == null ? ProjectTypes.Unknown : currentProject.ProjectType;
            }
        }

        /// <summary>
        /// Determines whether the current project is a Hystem-Extran project.
        /// </summary>
        protected bool IsCurrentProjectHystemExtran
        {
            get { return CurrentProjectType == ProjectTypes.HystemExtran7; }
        }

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
        /// Gets or sets the check state of the command item.
        /// </summary>
        [XmlIgnore]
        public virtual bool CheckedState
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// Sets the category under which the command appears in the ArcGIS Customize dialog box.
        /// </summary>
        protected void ResetCategory()
        {
            m_category = AbstractApplicationDescription.ApplicationName;
        }

        /// <summary>
        /// Sets the caption, message and tooltip texts for a project type: first text is the caption,
        /// second the message, third the tooltip; missing texts are taken from the text before.
        /// </summary>
        protected void SetCaptionMessageTooltip(ProjectTypes projectType, params string[] texts)
        {
            if (texts == null || texts.Length == 0)
            {
                throw new ArgumentNullException(@"texts", @"At least one text must be specified for command item caption, message and tooltip");
            }

            EntityInfo info;
            if (!m_entityInfos.TryGetValue(projectType, out info))
            {
                m_entityInfos[projectType] = (info = new EntityInfo());
            }

            info.Caption = texts[0];
            info.Message = texts.Length > 1 ? texts[1] : info.Caption;
            info.Tooltip = texts.Length > 2 ? texts[2] : info.Message;
        }

        /// <summary>
        /// Sets the caption, message and tooltip texts for Hystem-Extran projects.
        /// </summary>
        protected void SetHystemExtranCaptionMessageTooltip(params string[] texts)
        {
            SetCaptionMessageTooltip(ProjectTypes.HystemExtran7, texts);
        }

        /// <summary>
        /// Gets the texts for the current project type, else the texts set for an undefined project.
        /// </summary>
        private EntityInfo GetEntityInfo()
        {
            EntityInfo info;
            if (m_entityInfos.TryGetValue(CurrentProjectType, out info) || m_entityInfos.TryGetValue(ProjectTypes.Unknown, out info))
            {
                return info;
            }

            return null;
        }

        /// <summary>
        /// Fills caption, message and tooltip texts of the command item; items that set their texts once keep them.
        /// </summary>
        public virtual void ResetCaptionMessageTooltip()
        {
        }

        /// <summary>
        /// Does the work of the command item.
        /// </summary>
        protected virtual void OnClicked()
        {
        }

        /// <summary>
        /// Called after the host created the command item.
        /// </summary>
        protected virtual void OnCreated()
        {
        }

        /// <summary>
        /// Called when changing current project and all tools must be reset.
        /// </summary>
        protected virtual void OnCurrentProjectChanged()
        {
        }

        /// <summary>
        /// Determines whether this instance is enabled: the extension must be enabled, unless the item is always active.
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
        /// Called when user changes current project.
        /// </summary>
        public void CurrentProjectChanged()
        {
            try
            {
                var extension = Extension;
                if (extension != null && extension.Enabled && extension.ConfigurationManager.CurrentUser != null)
                {
                    OnCurrentProjectChanged();
                }
            }
            catch (Exception)
            {
                // pass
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

        public override string Caption
        {
            get { return GetEntityInfo()?.Caption; }
        }

        public override string Message
        {
            get { return GetEntityInfo()?.Message; }
        }

        public override string Tooltip
        {
            get { return GetEntityInfo()?.Tooltip; }
        }

        public override string Name
        {
            get { return m_commandName; }
        }

        public override bool Checked
        {
            get { return CheckedState; }
        }

        public override bool Enabled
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

        public override int Bitmap
        {
            get
            {
                try
                {
                    return base.Bitmap;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// When called by the ArcMap application this method passes a reference to its hook.
        /// </summary>
        public override void OnCreate(object hook)
        {
            var application = hook as IApplication;
            if (application == null)
            {
                return;
            }

            try
            {
                var progIdAttribute = (ProgIdAttribute)TypeDescriptor.GetAttributes(this)[typeof(ProgIdAttribute)];
                ButtonProgID = progIdAttribute.Value;
                Context = new ApplicationContext(application);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }

            try
            {
                OnCreated();
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        /// <summary>
        /// Called when the command item is clicked: checks the demo mode and does the work.
        /// </summary>
        public override void OnClick()
        {
            try
            {
                ValidateDemoMode(GetDemoModeUsage());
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

        #endregion
    }
}
