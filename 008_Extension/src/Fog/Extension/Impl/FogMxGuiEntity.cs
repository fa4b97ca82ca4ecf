using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Interfaces;
using FogApplication = Fog.Application.FogApplicationFactory;
using Framework = ESRI.ArcGIS.Framework;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Basic Fog menu element, containing information about position of element in menu hierarchy and method for initialization of element.
    /// </summary>
    public abstract class FogMxGuiEntity
    {
        /// <summary>
        /// The container for different Button captions, messages and tooltips of GUI command/tool button.
        /// </summary>
        private sealed class EntityInfo
        {   
            /// <summary>
            /// Item text
            /// </summary>
            public String Caption { get; set; } = String.Empty;

            /// <summary>
            /// Text of message, that will be displayed in status bar, if user hovers his mouse over it
            /// </summary>
            public String Message { get; set; } = String.Empty;

            /// <summary>
            /// Text of tooltip, that will be displayed, if user hovers his mouse over it
            /// </summary>
            public String Tooltip { get; set; } = String.Empty;
        }
              

        private IFogApplication m_fogApplication;
        private IBelnoTra m_extension;

        // command name to be displayed in the workspace to recognize command purpose
        protected string m_commandName;

        private string m_category;

        private readonly Dictionary<ProjectTypes, EntityInfo> m_entityInfos = new Dictionary<ProjectTypes, EntityInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FogMxGuiEntity"/> class with default common properties.
        /// </summary>
        protected FogMxGuiEntity()
        {
            CommandName = string.Empty;
            ButtonProgID = string.Empty;
            
            // This runs for every instance and changes the UI culture of the whole current thread,
            // not just of this object. Later resource lookups on that thread use this culture.
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
        }
        
        /// <summary>
        /// Gets the fog application object to operate FOG.
        /// </summary>
        /// <value>The application.</value>
        protected IFogApplication FogApplication
        {
            get
            {
                if (m_fogApplication == null)
                {
                    // Each entity creates and keeps its own application object on first use.
                    m_fogApplication = new FogApplication().CreateApplication();
                }

                return m_fogApplication;
            }
        }

        /// <summary>
        /// Gets the FOG extension instance.
        /// </summary>
        /// <value>The extension instance.</value>
        protected IBelnoTra Extension
        {
            get
            {
                if (m_extension == null)
                {
                    // If OnMxEntityCreate did not set Context, for example because of a null hook,
                    // the current ApplicationContext is taken and kept. With no context at all
                    // this getter throws rather than returning null.
                    if (Context == null)
                    {
                        Context = ApplicationContext.Current;
                    }
                    
                    if (Context == null)
                    {
                        throw new Exception("Context is not defined");
                    }

                    m_extension = FogApplication.ExtensionEnvironment.GetExtension(Context.Application);
                }

                return m_extension;
            }
            private set
            {
                m_extension = value;
            }
        }

        /// <summary>
        /// Gets the application context.
        /// </summary>
        /// <value>The application context.</value>
        protected ApplicationContext Context { get; private set; }

        /// <summary>
        /// Gets or sets the button prog ID.
        /// </summary>
        /// <value>The button prog ID.</value>
        [XmlIgnore]
        public String ButtonProgID { get; private set; }

        /// <summary>
        /// When called by the ArcMap application this method passes a reference to its hook as an argument so that you can get access to its properties.
        /// </summary>
        /// <param name="hook">Reference to the application's IApplication object.</param>
        protected void OnMxEntityCreate(IMxApplication hook)
        {
            // A null hook does nothing: ButtonProgID stays empty, Context stays unset and
            // OnCreated is not called.
            if (hook != null)
            {
                try
                {
                    // The ProgID and Context are set before OnCreated, which uses both for
                    // ButtonManager registration. A failure here is only traced, and OnCreated
                    // still runs in its own try block.
                    DeriveButtonProgIdFromClassAttributes();
                    Context = new ApplicationContext(hook as Framework.IApplication);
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
        }
        
        /// <summary>
        /// Derives the <see cref="ButtonProgID"/> property from current class ProgID attribute, specified in code.
        /// </summary>
        private void DeriveButtonProgIdFromClassAttributes()
        {
            // A class without a ProgId attribute throws here. The caller traces the exception, and
            // ButtonProgID keeps its empty default.
            var progIdAttribute = (ProgIdAttribute)TypeDescriptor.GetAttributes(this)[typeof(ProgIdAttribute)];
            ButtonProgID = progIdAttribute.Value;
        }

        /// <summary>
        /// Called by <see cref="FogActionsControlFactory.CreateMxCommand"/> method to do specific actions on instance created.
        /// </summary>
        protected virtual void OnCreated()
        {
            //Dummy virtual method for child classes
        }

        /// <summary>
        /// Called when user changes current project.
        /// </summary>
        public void CurrentProjectChanged()
        {
            try
            {
                // checking the license
                IBelnoTra extension = Extension;
                // Derived reset logic runs only when the extension is enabled and a user is logged
                // in; any exception is ignored.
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
        /// Called when changing current project and all tools must be reset.
        /// </summary>
        protected virtual void OnCurrentProjectChanged()
        {
        }

        /// <summary>
        /// Gets the current project, which is edited.
        /// </summary>
        /// <value>The current project.</value>
        protected IFogProject CurrentProject
        {
            get
            {
                var extension = Extension;
                if (extension == null)
                {
                    return null;
                }

                var projectRepository = extension.ProjectRepository;
                if (projectRepository == null)
                {
                    return null;
                }

                return projectRepository.CurrentProject;
            }
        }

        /// <summary>
        /// Gets the current project structure.
        /// </summary>
        /// <value>The current project structure.</value>
        protected IFogStructure CurrentProjectStructure
        {
            get
            {
                var currentProject = CurrentProject;
                return currentProject == null ? null : currentProject.Structure;
            }
        }

        /// <summary>
        /// Gets the type of the current project (<see cref="ProjectTypes"/>).
        /// </summary>
        protected ProjectTypes CurrentProjectType
        {
            get
            {
                var currentProject = CurrentProject;
                // With no current project the type is Unknown, the same key used as the default
                // for texts and docked toolbars.
                return currentProject == null ? ProjectTypes.Unknown : currentProject.ProjectType;
            }
        }

        /// <summary>
        /// Determines whether this instance is hystem extran project.
        /// </summary>
        /// <value><c>true</c> if this instance is hystem extran project; otherwise, <c>false</c>.</value>
        protected bool IsCurrentProjectHystemExtran
        {
            get
            {
                return CurrentProjectType == ProjectTypes.HystemExtran7;
            }
        }

        /// <summary>
        /// Gets the category (arbitrary grouping) under which the command appears in the ArcGIS Customize dialog box.
        /// Read from extension.config file, unless <see cref="ResetCategory"/> set it.
        /// </summary>
        public string Category
        {
            get { return m_category ?? FogApplication.ExtensionEnvironment.ExtensionCategory; }
        }

        /// <summary>
        /// Sets the category to the name of the application, the category of the older FOG commands.
        /// </summary>
        protected void ResetCategory()
        {
            m_category = global::Fog.Application.AbstractApplicationDescription.ApplicationName;
        }

        /// <summary>
        /// Gets or sets the name of the command's display mode in window in workspace.
        /// </summary>
        /// <value>Display mode name.</value>
        [XmlIgnore]
        public string CommandName { get { return m_commandName; } protected set { m_commandName = value; } }

        /// <summary>
        /// Gets a value indicating whether this instance is dialog opening command.
        /// </summary>
        /// <value><c>true</c> if the command opens a dialog; otherwise, <c>false</c>.</value>
        protected virtual bool IsDialogOpeningCommand
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the caption, message and tooltip texts for Fog control.
        /// </summary>
        /// <param name="projectType">Type of the project.</param>
        /// <param name="texts">The texts: first string should be Caption, second - Message, third - Tooltip.</param>
        /// <exception cref="System.ArgumentNullException">At least one text must be specified for command item caption, message and tooltip</exception>
        protected void SetCaptionMessageTooltip(ProjectTypes projectType, params string[] texts)
        {
            // Accepts one to three texts; any beyond the third are ignored. An empty array raises
            // ArgumentNullException, not ArgumentException.
            if (texts == null || texts.Length == 0)
            {
                throw new ArgumentNullException(@"texts", @"At least one text must be specified for command item caption, message and tooltip");
            }

            var caption = texts[0];

            // Because missing texts fall back to the caption after this suffix is added, the
            // ellipsis carries over. On a dialog command, ("Open") gives caption, message and
            // tooltip "Open...".
            if (IsDialogOpeningCommand)
            {
                caption += @"...";
            }

            EntityInfo info;

            // A later call for the same project type overwrites that type's texts.
            if (!m_entityInfos.TryGetValue(projectType, out info))
            {
                m_entityInfos[projectType] = (info = new EntityInfo());
            }

            info.Caption = caption;
            info.Message = texts.Length > 1 ? texts[1] : info.Caption;
            info.Tooltip = texts.Length > 2 ? texts[2] : info.Message;
        }

        /// <summary>
        /// Gets the tooltip by project type.
        /// </summary>
        /// <returns>Tooltip</returns>
        protected string GetTooltipByProjectType()
        {
            var entityInfo = GetValueByProjectType();
            return entityInfo?.Tooltip;
        }

        /// <summary>
        /// Gets the message by project type.
        /// </summary>
        /// <returns>Message</returns>
        protected string GetMessageByProjectType()
        {
            var value = GetValueByProjectType();
            return value?.Message;
        }

        /// <summary>
        /// Gets the caption by project type.
        /// </summary>
        /// <returns>Caption</returns>
        protected string GetCaptionByProjectType()
        {
            var value = GetValueByProjectType();
            return value?.Caption;
        }

        /// <summary>
        /// Gets the entity info corresponding to current <see cref="CurrentProjectType"/> or first undefined instance.
        /// </summary>
        /// <returns>The entity info instance.</returns>
        private EntityInfo GetValueByProjectType()
        {
            EntityInfo info;

            // Lookup order is the exact project type, then Unknown, then null; the caption,
            // message and tooltip getters then return null.
            if (m_entityInfos.TryGetValue(CurrentProjectType, out info))
            {
                return info;
            }

            if (m_entityInfos.TryGetValue(ProjectTypes.Unknown, out info))
            {
                return info;
            }

            return null;
        }
    }
}
