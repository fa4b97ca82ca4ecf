using System;
using System.IO;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Application;
using FOG.Common;
using FOG.Common.ArcGisSystem.Events;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Structure;
using FOG.Project.ProjectCore;
using FOG.Project.ProjectManagement;
using FOG.Project.Structure;
using FOG.Project.Structure.Descriptions;
using Moq;

namespace FOG.Tests.Support
{
    /// <summary>
    /// An open HystemExtran 7 project over an empty model database: the database gets one empty
    /// table or feature class for every element of the shipped structure description, and the
    /// project is created by its type's factory through the configuration manager and loaded as
    /// the program loads it. Manholes and pipes can then be created through <see cref="Structure"/>.
    /// </summary>
    public sealed class He7ProjectFixture : IDisposable
    {
        public He7ProjectFixture()
        {
            Host = Host.Create(null);
            Host.StartExtensions(false);
            Extension = new ProjectExtension(Host.Application);
            var configurationManager = new FogConfigurationManager(Extension);
            configurationManager.LoadXmlConfiguration();
            // A project reads the settings of the user logged on.
            UserName = "He7Project" + Guid.NewGuid().ToString("N");
            configurationManager.AddUser(UserName);
            configurationManager.Logon(UserName);
            Extension.ConfigurationManager = configurationManager;
            // The repository only hands out the project loaded here (the real one needs the
            // installed templates).
            var repository = new Mock<IFogProjectRepository>();
            repository.SetupGet(r => r.CurrentProject).Returns(() => Project);
            repository.SetupGet(r => r.ConfigurationManager).Returns(configurationManager);
            Extension.ProjectRepository = repository.Object;

            ProjectFolder = Path.Combine(Path.GetTempPath(), "He7Project" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ProjectFolder);
            WriteDefaultMetadata(configurationManager);
            Workspace = CreateEmptyModelDatabase(Path.Combine(ProjectFolder, configurationManager.RepositoryDescription.GdbModelFolderName));

            // The project folder is the folder of its map document.
            string mxdPath = Path.Combine(ProjectFolder, "Model.mxd");
            File.WriteAllBytes(mxdPath, new byte[0]);

            var metadata = new FogProjectMetadata(ProjectFolder, configurationManager);
            Project = (FogHystemExtran7Project)configurationManager.CreateProjectObject(ProjectTypes.HystemExtran7, mxdPath, metadata);
            Project.LoadProject();

            // The network layers in the map, as the project's map document shows them.
            foreach (string elementName in new[] { "Manhole", "Pipe" })
            {
                IFogElement element = Structure[elementName];
                Host.Application.MxDocument.FocusMap.AddLayer(CartoUtils.CreateFeatureLayer(element.LayerName, element.ESRIFeatureClass));
            }
        }

        public Host Host { get; }

        public string UserName { get; }

        public ProjectExtension Extension { get; }

        public string ProjectFolder { get; }

        public IWorkspace Workspace { get; }

        public FogHystemExtran7Project Project { get; }

        public IFogStructure Structure => Project.Structure;

        /// <summary>
        /// A manhole at the point, stored with its id and its measured invert (bottom) level.
        /// </summary>
        public IFeature AddManhole(string id, double x, double y, double bottomLevel)
        {
            IFogElement manholes = Structure["Manhole"];
            IFeature manhole = manholes.ESRIFeatureClass.CreateFeature();
            manhole.Shape = GeometryUtils.CreatePointAsIs(x, y);
            manholes.SetRowValue(manhole, manholes.Fields.IDFieldName, id);
            manholes.SetRowValue(manhole, "BottomLevel", bottomLevel);
            manholes.SetRowValue(manhole, "BottomStatus", (short)fogMeasurementTypes.Measured);
            manhole.Store();
            return manhole;
        }

        /// <summary>
        /// Selects the feature in its element's layer, as a click in the map does.
        /// </summary>
        public void Select(string elementName, IFeature feature)
        {
            ((IFeatureSelection)Structure[elementName].ESRIFeatureLayer).Add(feature);
        }

        /// <summary>
        /// A straight pipe between two manholes, with their ids at its ends.
        /// </summary>
        public IFeature AddPipe(string id, IFeature from, IFeature to)
        {
            IFogElement manholes = Structure["Manhole"];
            IFogElement pipes = Structure["Pipe"];
            IFeature pipe = pipes.ESRIFeatureClass.CreateFeature();
            var line = new PolylineClass();
            line.AddPoint((IPoint)from.Shape);
            line.AddPoint((IPoint)to.Shape);
            pipe.Shape = line;
            pipes.SetRowValue(pipe, pipes.Fields.IDFieldName, id);
            pipes.SetRowValue(pipe, "FromManholeID", manholes.GetRowValue(from, manholes.Fields.IDFieldName));
            pipes.SetRowValue(pipe, "ToManholeID", manholes.GetRowValue(to, manholes.Fields.IDFieldName));
            pipe.Store();
            return pipe;
        }

        private void WriteDefaultMetadata(IFogConfigurationManager configurationManager)
        {
            var fields = new FogMetadataFields();
            fields.InitializeByDefault();
            using (var serializer = new UsualXmlSerializer(typeof(FogMetadataFields)))
            {
                serializer.Open(FogProjectFileStructureHelper.GetMetadataFileLocation(ProjectFolder, configurationManager));
                serializer.Serialize(fields);
            }
        }

        /// <summary>
        /// One empty dataset per element of the structure description, with the element's fields.
        /// </summary>
        private static IWorkspace CreateEmptyModelDatabase(string path)
        {
            IWorkspace workspace = GdbUtils.CreateWorkspace(path);
            StructureDescription description = new FogHystemExtran7StructureFactory().CreateStuctureDescription();
            foreach (ElementDescription element in description.Elements)
            {
                IFieldsEdit fields = new FieldsClass();
                foreach (FieldDescription field in element.Fields.Fields)
                {
                    if (field.StructureFieldType == StructureFieldType.Blob || field.DatabaseName == null)
                    {
                        continue;
                    }
                    fields.AddField(GdbUtils.CreateField(field.DatabaseName, field.AliasTag, ToEsriType(field.StructureFieldType),
                                                         field.Length > 0 ? field.Length : 255));
                }
                if (element.GeometryType == GeometryType.None)
                {
                    fields.AddField(GdbUtils.CreateField("OBJECTID", "OBJECTID", esriFieldType.esriFieldTypeOID, 4, null, false));
                    GdbUtils.CreateTable(workspace, element.DatabaseName, fields);
                }
                else
                {
                    GdbUtils.CreateFeatureClass(workspace, element.DatabaseName, ToEsriType(element.GeometryType), null, fields);
                }
            }
            return workspace;
        }

        private static esriFieldType ToEsriType(StructureFieldType type)
        {
            switch (type)
            {
                case StructureFieldType.Boolean:
                case StructureFieldType.Short:
                    return esriFieldType.esriFieldTypeSmallInteger;
                case StructureFieldType.Integer:
                case StructureFieldType.Long:
                    return esriFieldType.esriFieldTypeInteger;
                case StructureFieldType.Date:
                    return esriFieldType.esriFieldTypeDate;
                case StructureFieldType.String:
                    return esriFieldType.esriFieldTypeString;
                case StructureFieldType.Blob:
                    return esriFieldType.esriFieldTypeBlob;
                default:
                    return esriFieldType.esriFieldTypeDouble;
            }
        }

        private static esriGeometryType ToEsriType(GeometryType type)
        {
            switch (type)
            {
                case GeometryType.Point:
                    return esriGeometryType.esriGeometryPoint;
                case GeometryType.Multipoint:
                    return esriGeometryType.esriGeometryMultipoint;
                case GeometryType.Polyline:
                    return esriGeometryType.esriGeometryPolyline;
                default:
                    return esriGeometryType.esriGeometryPolygon;
            }
        }

        public void Dispose()
        {
            Project.CloseProjectIgnoreEditor();
            Project.ConfigurationManager.RemoveUser(UserName);
            Directory.Delete(ProjectFolder, true);
        }

        /// <summary>
        /// The extension's services a loaded project reaches: the host's application and editor,
        /// the program's application and the configuration manager.
        /// </summary>
        public sealed class ProjectExtension : IBelnoTra
        {
            public ProjectExtension(IApplication application)
            {
                Application = application;
                // As the extension does when it starts up.
                FogContextEventFactoryProvider.Default.InitializeEmitterFactory(new FogOwnContextEventFactory());
                FogApplication = new FogApplicationFactory().CreateApplication();
                Editor = new FogProjectEditingContext((IEditor)application.FindExtensionByName("ESRI Object Editor"), this);
            }

            public IApplication Application { get; }
            public IFogApplicationDescription ApplicationDescription => FogApplication.Description;
            public IFogApplication FogApplication { get; }
            public IFogProjectEditingContext Editor { get; }
            public IFogDocumentEvents DocumentEvents => null;
            public IFogActiveViewEvents ActiveViewEvents => null;
            public bool Enabled => true;
            public IFogButtonManager ButtonManager => null;
            public IFogConfigurationManager ConfigurationManager { get; set; }
            public IFogProjectRepository ProjectRepository { get; set; }
            public IFogProfileManager ProfileManager => null;
            // Shows no validation message (a message box would wait for a click).
            public IFogVisualizer Visualizer { get; } = new Mock<IFogVisualizer>().Object;
            public IFogSettingsManager Options => null;
            public ILicenseProxy License => null;
            public IHelpFactory HelpFactory => null;
        }
    }
}
