using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project.Updater;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Template;
using Google.Protobuf;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Project factory for Fog-Hystem Extran 7.0 project.
    /// </summary>
    [Export(typeof(IFogProjectFactory))]
    public class FogHystemExtran7ProjectFactory : IFogProjectFactory, IFogProjectTypeConfiguration, IFogProjectUpdaterFactory
    {
        /// <summary>
        /// Helper provides lazy resolution of the assemblies
        /// referenced in the references directory and version conflict resolution.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA2207:InitializeValueTypeStaticFieldsInline", Justification = "Dependency to other static members.")]
        private static readonly AssemblyResolutionHelper AssemblyResolutionHelper;

        /// <summary>
        /// Initialize static members, attach to AssemblyResolve.
        /// </summary>
        static FogHystemExtran7ProjectFactory()
        {
            // add library assemblies if required.
            AssemblyResolutionHelper = new PredefinedAssemblyResolutionHelper();
            // Every entry carries a null token, so these assemblies are defined by simple name
            // only, with no public key check.
            foreach (KeyValuePair<string, string> simpleAssemblyDefinition in new Dictionary<string, string>
            {
                //packages of FogProjectHystemExtranGlobals
                {"Google.Protobuf", null},
                {"System.Buffers", null},
                {"System.Memory", null},
                {"System.Resources.Extensions", null},
                {"System.Runtime.CompilerServices.Unsafe", null},

                //packages of FogProjectHystemExtran7
                {"System.CodeDom", null},
                {"System.Configuration.ConfigurationManager", null},
                {"System.Data.OleDb", null},
                {"System.Drawing.Common", null},
                {"System.Security.AccessControl", null},
                {"System.Security.Permissions", null},
                {"System.Text.Encoding.CodePages", null},
                {"Microsoft.Data.Sqlite", null},

                {"Microsoft.Extensions.Logging.Abstractions", null},

                //packages of C1WinForms
                {"C1.C1Excel.4.8", null},
                {"C1.C1Pdf.4.8", null},
                {"C1.C1Report.4.8", null},
                {"C1.C1Word.4.8", null},
                {"C1.Excel", null},
                {"C1.Win.4.8", null},
                {"C1.Win.Barcode.4.8", null},
                {"C1.Win.Bitmap.4.8", null},
                {"C1.Win.C1Chart.4.8", null},
                {"C1.Win.C1Chart3D.4.8", null},
                {"C1.Win.C1Command.4.8", null},
                {"C1.Win.C1Document.4.8", null},
                {"C1.Win.C1DX.4.8", null},
                {"C1.Win.C1FlexGrid.4.8", null},
                {"C1.Win.C1Input.4.8", null},
                {"C1.Win.C1List.4.8", null},
                {"C1.Win.C1Report.4.8", null},
                {"C1.Win.C1Sizer.4.8", null},
                {"C1.Win.C1SuperTooltip.4.8", null},
                {"C1.Win.C1TrueDBGrid.4.8", null},
                {"C1.Win.C1TrueDBGrid.Excel.4.8", null},
                {"C1.Win.Calendar.4.8", null},
                {"C1.Win.FlexChart.4.8", null},
                {"C1.Win.FlexChart.Designer.4.8", null},
                {"C1.Win.FlexChart.Extended.4.8", null},
                {"C1.Win.FlexChart.Toolbar.4.8", null},
                {"C1.Win.ImportServices.4.8", null},
                {"C1.Win.Ribbon.4.8", null},
                {"C1.Zip", null}
            })
            {
                AssemblyResolutionHelper.AddDefinition(new AssemblyResolutionDefinition(simpleAssemblyDefinition.Key)
                {
                    PublicKeyToken = simpleAssemblyDefinition.Value
                });
            }

            // Registered once per AppDomain from the static constructor, which runs before any
            // factory member is used, so bundled assemblies can be resolved when first needed.
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        /// <summary>
        /// Helps to resolve assemblies for this project.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The factory type is passed so that resolution is tied to this assembly's own
            // location.
            return AssemblyResolutionHelper.TryResolveAssembly(typeof(FogHystemExtran7ProjectFactory), args);
        }
        
        #region IFogProjectFactory Members

        /// <summary>
        /// Initializes a project.
        /// </summary>
        /// <returns>Evdania.Fog.Project implementation.</returns>
        /// <exception cref="ApplicationException">Project creation exception.</exception>
        public IFogProject InstantiateProject()
        {
            // Factory is set on the new project so it can reach back to this factory.
            return
                new FogHystemExtran7Project
                {
                    Factory = this
                };
        }

        #endregion

        #region IFogProjectUpdaterFactory Members

        /// <summary>
        /// Provides project type specific updater instance.
        /// </summary>
        /// <param name="project">Project which should be updated.</param>
        /// <param name="applicationContext">Link to application context.</param>
        /// <returns></returns>
        public IFogProjectUpdator CreateUpdater(IFogProject project, ApplicationContext applicationContext)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            if (applicationContext == null)
            {
                throw new ArgumentNullException("applicationContext");
            }
            // The caller must pass a HystemExtran7 project; any other project type is rejected
            // before the updater is built.
            if (!(project is FogHystemExtran7Project))
            {
                throw new ArgumentOutOfRangeException("project");
            }
            IFogConfigurationManager configurationManager = project.ConfigurationManager;

            // The template dataset gets empty name and path here; only its configuration manager
            // is set.
            var templateDataset = new FogProjectTemplateDataset(string.Empty, string.Empty)
                {
                    ConfigurationManager = configurationManager
                };
            var projectContext = new InternalProjectUpdaterProjectContext(configurationManager.Extension.FogApplication)
                {
                    Context = applicationContext
                };
            return new He7InternalProjectUpdater
                {
                    TemplateDataset = templateDataset,
                    RepositoryLayout = new FogRepositoryDescription(configurationManager.Extension.ApplicationDescription),
                    ProjectContext = projectContext,
                    DatabaseVersion = project.DatabaseVersion
                };
        }

        #endregion
        /// <summary>
        /// Gets the project name in human readable form.
        /// </summary>
        public string Caption
        {
            get { return Resources.HYSTEM_EXTRAN_PROJECT_NAME; }
        }

        /// <summary>
        /// Gets the project name which is also used in installation folder name.
        /// </summary>
        public string Name
        {
            get { return "HystemExtran7"; }
        }

        /// <summary>
        /// Gets the project synonim names.
        /// </summary>
        public IEnumerable<string> SynonimNames
        {
            get
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Geometry distance based appliance gets metric reference systems.
        /// </summary>
        public int DefaultDistanceSpatialReferenceCode
        {
            // Distance-based work uses the same code as the default map, which is metric.
            get { return DefaultMapSpatialReferenceCode; }
        }

        /// <summary>
        /// Defines the type of the project.
        /// </summary>
        public ProjectTypes ProjectType
        {
            get { return ProjectTypes.HystemExtran7; }
        }

        /// <summary>
        /// The name of folder with GDB templates.
        /// </summary>
        public string GdbTemplatesFolderName
        {
            get { return "HystemExtran7"; }
        }

        /// <summary>
        /// Gets default spatial reference code for template.
        /// </summary>
        public int DefaultSpatialReferenceCode
        {
            // Templates use a different default code from the map default below.
            get { return 4326; }
        }

        /// <summary>
        /// Create HystemExtran help object.
        /// </summary>
        /// <param name="configurationManager">Link to configuration manager.</param>
        /// <returns>HelpSystem</returns>
        public IHelpSystem CreateHelpSystem(IFogConfigurationManager configurationManager)
        {
            return new He7HelpSystem(configurationManager);
        }

        /// <summary>
        /// Gets the default map coordinate system. Used to define configuration settings.
        /// </summary>
        public int DefaultMapSpatialReferenceCode
        {
            get { return 25832; }
        }
    }
}
