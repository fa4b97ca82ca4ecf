/*
 * Writes a 2D model definition as a folder of XML files built from the GIS feature layers of the
 * project structure. Export validates the project and creates the "<name>.def" folder in the 2D
 * workspace. It then writes one or more numbered polygon files per enabled layer group, a file
 * listing those polygon files, a table file of ground classes and segment classes, and a file of
 * coupled manholes, outlets and optional street inlets. Public flags, set directly or through
 * ExportWithDialog, choose which groups are written. When buildings are written as house polygons
 * together with the area layers, runoff links are gathered first, so linked areas become children
 * of their building instead of separate polygons. Any exception during writing removes the target
 * folder and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D;
using FOG.Project.HystemExtran7.Validation;
using FOG.Project.HystemExtran7.Validation.Manholes;
using ExtranInterface.DataObjectsEnums;

namespace FOG.Project.HystemExtran7.FOG2DTools.Export
{
    /// <summary>
    /// Holds the export options plus the workspace folder and calculation spatial reference read
    /// from the structure at construction. Each export writes into the folder named by
    /// ModelDefinitionName at the time of the call.
    /// </summary>
    public class ModelDefinitionExportManager
    {
        /// <summary>
        /// Selects, inside AddPolygonGroupText, the source layer, the group type written into the
        /// file, which row fields become attributes, and whether the segment class comes from a
        /// field or is fixed at 0. Only Boundaries and Buildings get a different group type in
        /// interior ring mode. Groundtypes, special resolution zones and the four area kinds reject
        /// interior ring mode.
        /// </summary>
        private enum PolyType
        {
            Boundaries = 1,
            Buildings = 2,
            Breaklines = 3,
            Measures = 4,
            Groundtypes = 5,
            HystemRoadAreas = 6,
            HystemGreenAreas = 7,
            HystemWaterAreas = 8,
            HystemBuildingAreas = 9,
            SpecialResolutionZones = 10,
            ControlSections = 11,
            BuildingsAsElevation = 12,
            BoundaryConditions = 13
        }

        /// <summary>
        /// When the element count of the current polygon file reaches this value, that file is
        /// saved and the next numbered file is begun. Each ring or path written counts once.
        /// </summary>
        private const int MAX_NUMBER_OF_POLYGONS_IN_ONE_FILE = 10000;
        /// <summary>
        /// Threshold below which a Strickler value counts as zero in ConvertStricklerToManning, so
        /// that no division by zero or by a near-zero value takes place.
        /// </summary>
        private const double ABS_ZERO = 0.000000000001;

        private readonly Encoding m_encodingToBeUsed = Encoding.ASCII;

        /// <summary>
        /// Base names of the polygon files. AddPolygonGroupText appends "_&lt;number&gt;.xml", so
        /// the first boundary file is boundary_1.xml and the file begun after 10000 elements is
        /// boundary_2.xml.
        /// </summary>
        private const string BoundaryFileName = "boundary";
        private const string BoundaryConditionFileName = "boundary_condition";
        private const string BoundaryInteriorRingsFileName = "boundary_interior_rings";
        private const string BuildingsFileName = "buildings";
        private const string BuildingsInteriorRingsFileName = "building_interor_rings";
        private const string BuildingsAsElevationFileName = "buildings_elevation";
        private const string BuildingsAsElevationInteriorRingsFileName = "buildings_elevation_interior_rings";
        private const string BreaklinesFileName = "breaklines";
        private const string MeasuresFileName = "measures";
        private const string MeasuresInteriorRingsFileName = "measures_interior_rings";
        private const string GroundtypeAreaFileName = "groundtype_area";
        private const string HystemRoadFileName = "hystem_area_road";
        private const string HystemGreenFileName = "hystem_area_green";
        private const string HystemBuildingFileName = "hystem_area_building";
        private const string HystemWaterFileName = "hystem_area_water";
        private const string SpecialResolutionZoneFileName = "special_resolution_zone";
        private const string ControlSectionFileName = "control_section";

        /// <summary>
        /// Fixed names of the files written after the polygon files: the list of polygon files, the
        /// manhole and inlet coupling file, and the class table.
        /// </summary>
        private const string PolygFilename = "polyg.xml";
        private const string CityFilename = "city.xml";
        private const string TableFilename = "table.xml";
        /// <summary>
        /// Group type shared by all four area kinds, so their files differ only in file name and
        /// source layer.
        /// </summary>
        private const string HystemAreaRisoSimName = "hystem_areas";

        /// <summary>
        /// Every shape is projected into this reference before its coordinates are written. Its
        /// name and factory code head the polygon files, the list file and the coupling file.
        /// </summary>
        private readonly ESRI.ArcGIS.Geometry.ISpatialReference m_spatialReference;
        /// <summary>
        /// Folder of the 2D workspace; the model definition folder is created directly below it.
        /// </summary>
        private readonly string m_workDir;
        private readonly FOG.Common.ApplicationContext m_appContext;
        private readonly IFogStructure m_structure;

        /// <summary>
        /// Only reads from the structure; nothing is written until ExportWithDialog or Export is
        /// called.
        /// </summary>
        public ModelDefinitionExportManager(IFogStructure structure)
        {
            m_structure = structure;

            // Every optional group and the street inlets start switched off. Boundaries are the
            // only group Export always writes.
            UseBuildings = false;
            BuildingsAsElevation = false;
            UseBreaklines = false;
            Use2DGroundtypeAreas = false;
            UseStreetInlets = false;
            UseMeasures = false;
            Use2DHystemAreas = false;
            UseSpecialResolutionZones = false;
            UseControlSections = false;
            UseBoundaryConditions = false;

            ModelDefinitionName = Resources.DEFAULT_MODEL_DEFINITION_NAME;

            // Stored once as a string, so every export of this instance uses the workspace folder
            // that was current at construction.
            m_workDir = m_structure.Project.GetWorkspace2D();
            m_appContext = new FOG.Common.ApplicationContext(m_structure.Application);

            m_spatialReference = m_structure.CalculationSpatialReference;
        }

        /// <summary>
        /// Export switches read by ExportPolygons and ExportCityFile each time Export runs. Each
        /// one adds one or more polygon files, except UseStreetInlets, which adds inlets to the
        /// coupling file.
        /// </summary>
        public bool UseSpecialResolutionZones;

        public bool Use2DHystemAreas;

        public bool UseBuildings;
        public bool UseBreaklines;
        public bool Use2DGroundtypeAreas;
        public bool UseStreetInlets;
        public bool UseMeasures;

        public bool UseControlSections;

        public bool UseBoundaryConditions;
        /// <summary>
        /// Read only when UseBuildings is set. True writes buildings as fill polygons with a fixed
        /// elevation change. False writes house and courtyard polygons and, together with
        /// Use2DHystemAreas, gathers runoff links first.
        /// </summary>
        public bool BuildingsAsElevation;
        /// <summary>
        /// Folder name without the ".def" suffix. It is checked for disallowed characters only in
        /// ExportWithDialog, not in Export.
        /// </summary>
        public string ModelDefinitionName;


        /// <summary>
        /// Maps a 2D building name to the names of the areas that send their runoff to it; each
        /// name is written as a runoff_from child of that building. Null until
        /// PrepareRunoffLinksFromHystemAreas runs, and that method replaces it with a new
        /// dictionary on each call.
        /// </summary>
        private Dictionary<string, HashSet<string>> m_RunoffLinksHystemAreas;

        /// <summary>
        /// Names of all areas that occur in the runoff links. Such areas are skipped when the area
        /// polygon files are written, because their building already refers to them.
        /// </summary>
        private HashSet<string> m_HystemAreasVia2DBuildings;

        /// <summary>
        /// Shows the options dialog until it is cancelled, or until it returns OK with an
        /// acceptable name. Export runs after the using block, once the dialog is already disposed.
        /// </summary>
        public void ExportWithDialog()
        {
            using (var dialog = new ExportModelDefinitionDialog(this))
            {
                bool ok = false;

                do
                {
                    // Cancel or any other result ends without exporting. ModelDefinitionName is
                    // only checked after an OK.
                    if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        dialog.Close();
                        return;
                    }

                    // An invalid name shows an error and leaves ok false, so the dialog is shown
                    // again.
                    var notAllowedChars = FileNameChecker.NotAllowed2dNameCharacters(ModelDefinitionName);
                    if (notAllowedChars.Length != 0)
                        m_appContext.ShowErrorMessage(Resources.NAME_CONTAINS_INVALID_CHARACTERS + " " +
                                                      String.Join(", ", notAllowedChars));
                    else if (ModelDefinitionExists())
                    {
                        // For an existing folder, Yes accepts it and No reopens the dialog.
                        // Nothing is removed at this point: each writer deletes only the files it
                        // is about to write. Files of groups that are now switched off therefore
                        // stay in the folder, but they are not named in the new list file.
                        if (m_appContext.ShowMessage(Resources.MODEL_DEFINITION_EXISTS_VALIDATION,
                                FOG.Common.Properties.Resources.WARNING_CAPTION,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            ok = true;
                        }
                    }
                    else
                    {
                        ok = true;
                    }
                }
                while (!ok);

                dialog.Close();
            }

            Export();
        }

        /// <summary>
        /// Can be called without the dialog; in that case the name is not checked for disallowed
        /// characters.
        /// </summary>
        public void Export()
        {
            // A failed validation throws with an empty message before any folder is created.
            var validator = new PreExportValidator(m_structure);
            if (!validator.Validate())
                throw new FogValidationException(String.Empty);
            //Werte prüfen -> throw FOGException wenn Fehler auftritt

            var targetDirectoryPath = Path.Combine(m_workDir, ModelDefinitionName + ".def");

            // For the name Model1 the folder is <workspace>\Model1.def. An existing folder is
            // reused.
            if (!Directory.Exists(targetDirectoryPath))
                FileSystemContext.Default.CreateDirectoryIfNecessary(targetDirectoryPath);

            // The polygon files must be written first, because their names are collected for the
            // list file; the table and coupling files follow.
            try
            {
                var exportedPolygonFiles = ExportPolygons(targetDirectoryPath);

                ExportPolygFile(targetDirectoryPath, exportedPolygonFiles);
                ExportTableFile(targetDirectoryPath);
                ExportCityFile(targetDirectoryPath);
            }
            catch (Exception)
            {
                // Removes the target folder, including files left from an earlier export under the
                // same name, then rethrows the original exception, such as the
                // FogValidationException raised for a geometry error.
                FileSystemContext.Default.DeleteDirectory(targetDirectoryPath, true);
                throw;
            }
        }

        /// <summary>
        /// True when the target folder already exists in the workspace; its content is not
        /// inspected.
        /// </summary>
        private bool ModelDefinitionExists()
        {
            return Directory.Exists(Path.Combine(m_workDir, this.ModelDefinitionName + ".def"));
        }

        /// <summary>
        /// Writes only the boundary polygons, with each polygon's holes nested inside it, into
        /// files named after boundaryFileName in the given folder. Passing null as the file list
        /// means the written names are not collected. Unlike Export, it runs no validation and
        /// deletes nothing on failure.
        /// </summary>
        public void ExportBoundary(string directoryPath, string boundaryFileName)
        {
            AddPolygonGroupText(directoryPath, boundaryFileName, PolyType.Boundaries, null, false, true);
        }

        /// <summary>
        /// Calls AddPolygonGroupText once per file group in a fixed order and returns the names of
        /// all files written, in that order. A group that writes no element adds no name.
        /// Boundaries are always written: once as outer polygons, and once more as a separate file
        /// of their holes.
        /// </summary>
        private string[] ExportPolygons(string directoryPath)
        {
            var exportedFiles = new List<string>();

            AddPolygonGroupText(directoryPath, BoundaryFileName, PolyType.Boundaries, exportedFiles, false, false);
            // Interior ring mode writes each hole of a boundary as its own polygon, which is why
            // the outer boundary file is written without nested rings.
            AddPolygonGroupText(directoryPath, BoundaryInteriorRingsFileName, PolyType.Boundaries, exportedFiles, true, false);
            if (UseBoundaryConditions)
            {
                // Boundary conditions take their segment class from the SegmentClass field of each
                // row and have no interior ring file.
                AddPolygonGroupText(directoryPath, BoundaryConditionFileName, PolyType.BoundaryConditions, exportedFiles, false, false);
            }
            if (UseBuildings)
            {
                // In the elevation form, courtyards are nested into the fill polygons and also
                // written to a second file, where each of them gets a change of 0.
                if (BuildingsAsElevation)
                {
                    AddPolygonGroupText(directoryPath, BuildingsAsElevationFileName, PolyType.BuildingsAsElevation, exportedFiles, false, true);
                    AddPolygonGroupText(directoryPath, BuildingsAsElevationInteriorRingsFileName, PolyType.BuildingsAsElevation, exportedFiles, true, false);
                }
                else
                {
                    //RunoffLinks von Hystem-Flächen ermitteln
                    if (Use2DHystemAreas)
                    {
                        // Must run before the building files are written, because buildings
                        // receive runoff_from children from the links. It must also run before the
                        // area files, which skip the linked areas.
                        PrepareRunoffLinksFromHystemAreas();
                    }

                    // House polygons are written without nested rings. Their courtyards go to a
                    // separate file with group type courtyards and carry no name attribute.
                    AddPolygonGroupText(directoryPath, BuildingsFileName, PolyType.Buildings, exportedFiles);
                    AddPolygonGroupText(directoryPath, BuildingsInteriorRingsFileName, PolyType.Buildings, exportedFiles, true);
                }
            }
            if (UseBreaklines)
            {
                // Breaklines take their segment class from the SegmentClass field of each row.
                AddPolygonGroupText(directoryPath, BreaklinesFileName, PolyType.Breaklines, exportedFiles);
            }
            if (UseMeasures)
            {
                // Measures nest their holes into each fill polygon and also write each hole to a
                // second file with a change of 0, not absolute.
                AddPolygonGroupText(directoryPath, MeasuresFileName, PolyType.Measures, exportedFiles, false, true);
                AddPolygonGroupText(directoryPath, MeasuresInteriorRingsFileName, PolyType.Measures, exportedFiles, true, false);
            }
            if (Use2DGroundtypeAreas)
            {
                // Ground type areas keep their holes nested inside each polygon; they have no
                // interior ring file.
                AddPolygonGroupText(directoryPath, GroundtypeAreaFileName, PolyType.Groundtypes, exportedFiles, false, true);
            }

            // Each area file holds only rows whose RunoffGeneration2D is not 0. Areas linked to a
            // building are left out only when the links were prepared above.
            if (Use2DHystemAreas)
            {
                AddPolygonGroupText(directoryPath, HystemRoadFileName, PolyType.HystemRoadAreas, exportedFiles, false, true);
                AddPolygonGroupText(directoryPath, HystemGreenFileName, PolyType.HystemGreenAreas, exportedFiles, false, true);
                AddPolygonGroupText(directoryPath, HystemWaterFileName, PolyType.HystemWaterAreas, exportedFiles, false, true);
                AddPolygonGroupText(directoryPath, HystemBuildingFileName, PolyType.HystemBuildingAreas,
                    exportedFiles, false, true);
            }

            if (UseSpecialResolutionZones)
            {
                // Resolution zones keep their holes nested and carry the three per-zone values as
                // attributes.
                AddPolygonGroupText(directoryPath, SpecialResolutionZoneFileName, PolyType.SpecialResolutionZones, exportedFiles, false, true);
            }

            if (UseControlSections)
            {
                // Control sections are written with segment class 0 and without nested rings.
                AddPolygonGroupText(directoryPath, ControlSectionFileName, PolyType.ControlSections, exportedFiles);
            }

            return exportedFiles.ToArray();
        }

        /// <summary>
        /// Writes all matching features of one layer as polygon elements into one or more files
        /// named filePrefix_N.xml, and appends each saved name to exportedFiles when the list is
        /// not null. With interiorRingMode, each hole of a polygon is written as its own element.
        /// Otherwise the outer rings are written, and with addInteriorRingsToPolygons their holes
        /// are nested as inner_ring elements. A polygon that fails the geometry check is skipped,
        /// and a FogValidationException naming the layer follows.
        /// </summary>
        private void AddPolygonGroupText(string directoryPath, string filePrefix, PolyType type, List<string> exportedFiles,
            bool interiorRingMode = false, bool addInteriorRingsToPolygons = false)
        {
            // Only the first file is deleted up front. Each further number is deleted at the
            // moment the count rolls over to it.
            var fileNumber = 1;
            var filename = filePrefix + "_" + fileNumber;
            // The prefix boundary plus "_1" becomes boundary_1.xml.
            filename = Path.ChangeExtension(filename, ".xml");
            var filePath = Path.Combine(directoryPath, filename);

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var segmentClass = 0;
            string polygonLayerName;
            string polygonAttributeName;

            string groupType;

            // True for the kinds that carry no segment class field; all of their points get
            // segment type 0.
            bool useAttributeSegClass_0 = false; // Legt fest, ob dem Polygon-Element dier Segmentklasse 0 zugewiesen wird
            bool geometryError = false;

            // For each listed kind, an empty polygonAttributeName goes together with
            // useAttributeSegClass_0 being set, so the empty field name is never read.
            switch (type)
            {
                case PolyType.Boundaries:
                    polygonLayerName = "Boundaries";
                    polygonAttributeName = "SegmentClass";
                    groupType = interiorRingMode ? "inner_rings_of_boundaries" : "boundaries";
                    break;
                case PolyType.BoundaryConditions:
                    polygonLayerName = "BoundaryConditions";
                    polygonAttributeName = "SegmentClass";
                    groupType = "boundary_conditions";
                    break;
                case PolyType.Buildings:
                    polygonLayerName = "Buildings";
                    polygonAttributeName = "SegmentClass";
                    groupType = interiorRingMode ? "courtyards" : "houses";
                    break;
                case PolyType.Breaklines:
                    polygonLayerName = "Breaklines";
                    polygonAttributeName = "SegmentClass";
                    groupType = "streets";
                    break;
                case PolyType.Measures:
                    polygonLayerName = "Measures";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    groupType = "fills";
                    break;
                case PolyType.BuildingsAsElevation:
                    polygonLayerName = "Buildings";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    groupType = "fills";
                    break;
                case PolyType.Groundtypes:
                    polygonLayerName = "GroundtypeAreas";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    groupType = "groundtypes";
                    // These kinds have no interior ring file. The ArgumentException is thrown
                    // before any layer is opened or any file written.
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    break;
                case PolyType.SpecialResolutionZones:
                    polygonLayerName = "SpecialResolutionZones";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    groupType = "resolution_areas";
                    break;
                case PolyType.ControlSections:
                    polygonLayerName = "ControlSections";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    groupType = "control_sections";
                    break;
                case PolyType.HystemRoadAreas:
                    polygonLayerName = "Road";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    // All area kinds write the same group type and differ only in layer and file
                    // name.
                    groupType = HystemAreaRisoSimName;
                    break;
                case PolyType.HystemGreenAreas:
                    polygonLayerName = "Green";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    groupType = HystemAreaRisoSimName;
                    break;
                case PolyType.HystemWaterAreas:
                    polygonLayerName = "Water";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    groupType = HystemAreaRisoSimName;
                    break;
                case PolyType.HystemBuildingAreas:
                    polygonLayerName = "Building";
                    polygonAttributeName = "";
                    useAttributeSegClass_0 = true;
                    if (interiorRingMode)
                        throw new ArgumentException("interior ring mode not allowed for polygon of this type");
                    groupType = HystemAreaRisoSimName;
                    break;
                default:
                    polygonLayerName = "";
                    polygonAttributeName = "";
                    groupType = "";
                    break;
            }

            // The structure is indexed by the layer name chosen in the switch. The display name
            // becomes the themelayername attribute of every polygon and is also used in the
            // geometry error message.
            IFogElement polygonLayerSet = m_structure[polygonLayerName];
            var displayName = polygonLayerSet.DisplayName;
            XmlDocument xmlDocument;
            XmlNode rootNode;
            XmlNode polygonGroupNode;
            XmlNode risoDgmNode;
            // Starts the first document. Each rollover replaces the document and all three nodes
            // with those of a fresh one.
            xmlDocument = CreatePolygonXmlDocument(groupType, out rootNode, out risoDgmNode, out polygonGroupNode);

            //Hystem-Flächen ohne RunoffTyp sind Bestandteil von einer Hystem-Parent-Fläche und werden somit nicht noch einmal exportiert
            IQueryFilter queryFilter = null;
            // The query leaves out area rows whose RunoffGeneration2D is 0; all other layers are
            // read without a filter.
            if (type == PolyType.HystemRoadAreas || type == PolyType.HystemBuildingAreas ||
                type == PolyType.HystemGreenAreas || type == PolyType.HystemWaterAreas)
            {
                string whereClause = FogQueryConstructor.FieldIsNotEqual(polygonLayerSet, "RunoffGeneration2D", 0);
                queryFilter = GdbUtils.CreateQueryFilter(null, whereClause);
            }

            // propertyCount counts the elements in the current file and is reset at each rollover.
            // counter numbers the elements across all files of the group, so ids continue from one
            // file to the next.
            var propertyCount = 0;
            using (
                FOGCursor cursor = FOGCursor.MakeSearchCursor(polygonLayerSet,
                    queryFilter, true))
            using (
                var progressbar =
                    new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                // The range is the number of features matched by the same filter. Step is called
                // after each feature that is not skipped.
                progressbar.Initialize(String.Format(Resources.PROGRESS_TITLE_EXPORT,
                        GdbUtils.GetFeatureClassName(polygonLayerSet.ESRIFeatureClass)),
                    polygonLayerSet.ESRIFeatureClass.FeatureCount(queryFilter));

                int counter = 0;
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = feature.Shape;
                    int segmentClassNum = segmentClass;
                    // Attributes and children are built once per feature and shared by every ring
                    // or path written for it, so all parts of a multipart feature carry the same
                    // values.
                    IDictionary<string, string> attributes = new Dictionary<string, string>();
                    var children = new List<KeyValuePair<string, string>>();
                    // In interior ring mode, measure holes are written with a change of 0 and not
                    // absolute, whatever the row holds. Outer polygons take ElevationChange and
                    // the Absolute flag, with true written as 1.
                    if (type == PolyType.Measures)
                    {
                        //negativer Wert für Erhöhung des Profils. Aktion über IsAbsolute regeln
                        var changeValue = interiorRingMode ? 0 : Convert.ToDouble(polygonLayerSet.GetRowValue(feature, "ElevationChange"));
                        var isAbsolute = interiorRingMode ? 0 : Convert.ToBoolean(polygonLayerSet.GetRowValue(feature, "Absolute")) ? 1 : 0;
                        attributes.Add("z_pert", ConversionTools.FormatDouble(changeValue, 3));
                        attributes.Add("z_pert_is_absolute", Convert.ToString(isAbsolute));
                    }
                    if (type == PolyType.BuildingsAsElevation)
                    {
                        // Building fills get a fixed relative change of 3 and their separately
                        // written courtyards get 0; z_pert_is_absolute is 0 in both cases.
                        var changeValue = interiorRingMode ? 0 : 3;
                        attributes.Add("z_pert", ConversionTools.FormatDouble(changeValue, 3));
                        attributes.Add("z_pert_is_absolute", Convert.ToString(0 /*false*/));
                    }
                    // Only outer house polygons with a non-empty Name get a name attribute. Each
                    // area name linked to that building adds one runoff_from child.
                    if (type == PolyType.Buildings && !interiorRingMode)
                    {
                        var buildingName = polygonLayerSet.GetRowValue<string>(feature, "Name");
                        if (!string.IsNullOrEmpty(buildingName))
                        {
                            attributes.Add("name", buildingName);

                            if (m_RunoffLinksHystemAreas != null && m_RunoffLinksHystemAreas.ContainsKey(buildingName) &&
                                m_RunoffLinksHystemAreas[buildingName].Count > 0)
                            {
                                foreach (var hystemAreaName in m_RunoffLinksHystemAreas[buildingName])
                                {
                                    children.Add(new KeyValuePair<string, string>("runoff_from", hystemAreaName));
                                }
                            }
                        }
                    }
                    if (type == PolyType.Groundtypes)
                    {
                        int groundtype = Convert.ToInt32(polygonLayerSet.GetRowValue(feature, "Groundtype"));
                        attributes.Add("groundtype", Convert.ToString(groundtype));
                    }
                    // The rows supply target triangle area, generalization distance and
                    // interpolation spacing; the spacing is written under the name output_spacing.
                    if (type == PolyType.SpecialResolutionZones)
                    {
                        double targetArea = Convert.ToDouble(polygonLayerSet.GetRowValue(feature, "TargetTriangleArea"));
                        double generalizationDistance = Convert.ToDouble(polygonLayerSet.GetRowValue(feature, "GeneralizationDistance"));
                        double outputSpacing = Convert.ToDouble(polygonLayerSet.GetRowValue(feature, "InterpolationSpacing"));

                        attributes.Add("triangle_target_area", ConversionTools.FormatDouble(targetArea, 2));
                        attributes.Add("generalization_distance", ConversionTools.FormatDouble(generalizationDistance, 2));
                        attributes.Add("output_spacing", ConversionTools.FormatDouble(outputSpacing, 2));
                    }
                    if (type == PolyType.ControlSections)
                    {
                        // The ControlSectionID field is written unchanged as the
                        // control_section-id attribute.
                        var controlSectionID = polygonLayerSet.GetRowValue<string>(feature, "ControlSectionID");
                        attributes.Add("control_section-id", controlSectionID);
                    }


                    if (type == PolyType.HystemBuildingAreas || type == PolyType.HystemGreenAreas ||
                        type == PolyType.HystemRoadAreas || type == PolyType.HystemWaterAreas)
                    {
                        var areaName = polygonLayerSet.GetRowValue<string>(feature, "Name");

                        // The skip happens before the geometry is read, so a linked area neither
                        // counts toward the file size nor steps the progress bar.
                        if (m_HystemAreasVia2DBuildings != null && m_HystemAreasVia2DBuildings.Contains(areaName))
                        {
                            //Diese Fläche wird nicht exportiert, da sie über ein 2D-Gebäude abgeleitet wird
                            continue;
                        }

                        attributes.Add("hystem-id", areaName);
                    }

                    // Kinds with a segment class field convert its value to an integer for each
                    // feature. That value becomes the segmenttype of every point of the feature.
                    if (useAttributeSegClass_0)
                        segmentClassNum = 0;
                    else
                        segmentClassNum = Convert.ToInt32(polygonLayerSet.GetRowValue(feature, polygonAttributeName));



                    // Projected into the calculation spatial reference before any check, so all
                    // coordinates in the files are in that system.
                    shape = GeometryUtils.Project(shape, m_spatialReference);

                    switch (shape.GeometryType)
                    {
                        case esriGeometryType.esriGeometryPolygon:
                            string errorMessage;
                            // A bad polygon only sets the flag and is skipped; the remaining
                            // features are still processed. The exception is thrown at the next
                            // rollover or after the last feature.
                            if (!GeometryTools.CheckPolygonGeometry(shape as IPolygon4, out errorMessage))
                            {
                                geometryError = true;
                                continue;
                            }

                            var multiPolygon = shape as IPolygon4;

                            IGeometryCollection outerRings;
                            IGeometryCollection innerRings;

                            // Splits the polygon into its outer rings and its inner rings.
                            GeometryUtils.GetExteriorAndInteriorGeometryCollections(multiPolygon, out outerRings, out innerRings);

                            // In interior ring mode the outer rings are ignored, so a feature
                            // without holes writes nothing and adds nothing to the count.
                            if (interiorRingMode)
                            {
                                // Jeder innere Ring soll als einzelnes Polygon exportiert werden

                                for (int s = 0; s < innerRings.GeometryCount; s++)
                                {
                                    AddPolygonText(polygonGroupNode, innerRings.Geometry[s], null, displayName,
                                                   feature.OID, ++counter, segmentClassNum, attributes, children);

                                    ++propertyCount;
                                }  
                            }
                            else
                            {
                                // Export von äußeren Rings
                                for (int t = 0; t < outerRings.GeometryCount; t++)
                                {
                                    var multiPolyGeometry = outerRings.Geometry[t];

                                    // Gets only the holes that lie inside this outer ring, so each
                                    // part of a two-part polygon is nested with its own holes.
                                    var interiorRingsPerPolygon = multiPolygon.get_InteriorRingBag(
                                        multiPolyGeometry as IRing);
                                    IGeometryCollection interiorRingCollection = null;
                                    if (addInteriorRingsToPolygons)
                                    {
                                        interiorRingCollection = interiorRingsPerPolygon as IGeometryCollection;
                                    }

                                    AddPolygonText(polygonGroupNode, outerRings.Geometry[t], interiorRingCollection, displayName,
                                                   feature.OID, ++counter, segmentClassNum, attributes, children);

                                    ++propertyCount;
                                }
                            }

                            break;
                        // Each path of a polyline is written as one polygon element without inner
                        // rings; the nesting flag has no effect here.
                        case esriGeometryType.esriGeometryPolyline:
                            var geometryCollection = shape as IGeometryCollection;
                            if (geometryCollection != null)
                            {
                                for (int s = 0; s < geometryCollection.GeometryCount; s++)
                                {
                                    AddPolygonText(polygonGroupNode, geometryCollection.Geometry[s], null, displayName,
                                                   feature.OID, ++counter, segmentClassNum, attributes, children);

                                    ++propertyCount;
                                }    
                            }
                            
                            break;
                        default:
                            // Any other geometry type aborts the group, and Export's catch then
                            // removes the folder.
                            throw new ArgumentException("unsupported geometry type");
                    }

                    progressbar.Step();

                    // With 25000 single-ring features, files _1 and _2 are saved here at 10000
                    // elements each, and _3 is saved with 5000 after the loop. With exactly 10000,
                    // _1 is saved here, the count drops to 0, and no empty second file is written.
                    if (propertyCount == MAX_NUMBER_OF_POLYGONS_IN_ONE_FILE)
                    {
                        //Wenn in Datei Fehler in Geometrie auftraten
                        if (geometryError)
                        {
                            throw new FogValidationException(
                                    String.Format(Resources.GEOMETRY_ERROR_DURING_EXPORT, displayName));
                        }

                        EncodingProvider.SaveToFileWithEnconcoding(xmlDocument, rootNode, filePath);

                        if (exportedFiles != null)
                            exportedFiles.Add(filename);

                        // Later names follow the same pattern as the first, for example
                        // boundary_2.xml.
                        fileNumber++;
                        filename = String.Format("{0}_{1}.xml", filePrefix, fileNumber);
                        filePath = Path.Combine(directoryPath, filename);
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        xmlDocument = CreatePolygonXmlDocument(groupType, out rootNode, out risoDgmNode,
                                                               out polygonGroupNode);

                        propertyCount = 0;
                    }
                }
            }

            //Wenn in Datei Fehler in Geometrie auftraten
            if (geometryError)
            {
                // Thrown only after the cursor and the progress dialog are disposed; Export then
                // removes the folder.
                throw new FogValidationException(
                        String.Format(Resources.GEOMETRY_ERROR_DURING_EXPORT, displayName));
            }
            // A group, or a last file, with no written element leaves no file and no entry in the
            // list.
            if (propertyCount > 0)
            {
                EncodingProvider.SaveToFileWithEnconcoding(xmlDocument, rootNode, filePath);

                if (exportedFiles != null)
                    exportedFiles.Add(filename);
            }
        }

        /// <summary>
        /// Builds the skeleton shared by all polygon files: the root element, the spatial reference
        /// name and factory code, then a second-level element holding one group element whose type
        /// attribute is grouptype. The group node is returned so that callers can append polygons
        /// to it.
        /// </summary>
        private XmlDocument CreatePolygonXmlDocument(string grouptype, out XmlNode rootNode, out XmlNode risoDgmNode,out XmlNode polygonGroupNode)
        {
            var doc = new XmlDocument();

            rootNode = doc.CreateElement("RISURSIM");
            doc.AppendChild(rootNode);

            XmlTools.CreateChildNodeWithValue(doc, rootNode, "spatial_reference_name", m_spatialReference.Name);
            XmlTools.CreateChildNodeWithValue(doc, rootNode, "spatial_reference_code", m_spatialReference.FactoryCode);

            risoDgmNode = doc.CreateElement("RisoDGM");
            rootNode.AppendChild(risoDgmNode);

            polygonGroupNode = risoDgmNode.OwnerDocument.CreateElement("group");
            XmlTools.AddAttributeToNode(polygonGroupNode, "type", grouptype);
            risoDgmNode.AppendChild(polygonGroupNode);

            return doc;
        }

        /// <summary>
        /// Appends one polygon element to the group with the running id, the layer display name,
        /// the feature OID, and the per-feature attributes and child elements. The outline points
        /// of mainGeometry follow, then one inner_ring element per ring in innerRings. The cast to
        /// ISegmentCollection holds for both rings and polyline paths, the two kinds of geometry
        /// passed in here.
        /// </summary>
        private void AddPolygonText(XmlNode parent, IGeometry mainGeometry, IGeometryCollection innerRings,string themelayername, int featureId, int index,
                                    int segmentClass, IDictionary<string, string> additionalAttributes,
                                    IEnumerable<KeyValuePair<string, string>> additionalChildNodes)
        {
            var plgNode = parent.OwnerDocument.CreateElement("polygon");
            parent.AppendChild(plgNode);
            XmlTools.AddAttributeToNode(plgNode, "id", index);
            XmlTools.AddAttributeToNode(plgNode, "themelayername", themelayername);
            XmlTools.AddAttributeToNode(plgNode, "gis-oid", featureId);

            foreach (var property in additionalAttributes)
            {
                XmlTools.AddAttributeToNode(plgNode, property.Key, property.Value);
            }

            foreach (var child in additionalChildNodes)
            {
                XmlTools.CreateChildNodeWithValue(parent.OwnerDocument, plgNode, child.Key, child.Value);
            }

            ////POLYGON
            AddSegments(plgNode, (ISegmentCollection)mainGeometry, segmentClass);
     
            ////INTERIOR RINGS
            if (innerRings == null || innerRings.GeometryCount < 1)
                return;

            // Reached only when at least one ring is nested; each ring gets its own points with
            // the polygon's segment class.
            for (int z = 0; z < innerRings.GeometryCount; z++)
            {
                var innerRingNode = parent.OwnerDocument.CreateElement("inner_ring");
                plgNode.AppendChild(innerRingNode);

                var geometry = innerRings.Geometry[z];
                AddSegments(innerRingNode, (ISegmentCollection)geometry, segmentClass);
            }
        }

        /// <summary>
        /// Writes the start point of every segment and the end point of the last segment only, so a
        /// closed ring repeats its first point at the end. Segments that are not straight lines,
        /// such as arcs, get extra points about one unit apart along the curve.
        /// </summary>
        private void AddSegments(XmlNode parent, ISegmentCollection segmentCollection, int segmentClass)
        {
            for (int n = 0; n < segmentCollection.SegmentCount; n++)
            {
                var seg = segmentCollection.Segment[n];

                AddPointText(parent, seg.FromPoint, segmentClass);

                if (!(seg is Line))
                {
                    const double maxDist = 1.0;

                    double length = seg.Length;
                    // Length 3.6 rounds to 4, giving 3 points spaced 0.9 apart at 0.9, 1.8 and
                    // 2.7. Length 0.4 rounds to 0, giving -1, so the loop is skipped. Math.Round
                    // rounds halves to even, so 2.5 gives 2 and a single point at 1.25.
                    int pointCount = Convert.ToInt32(Math.Round(length / maxDist)) - 1;
                    double dist = length / (pointCount + 1);
                    for (int i = 0; i < pointCount; i++)
                    {
                        IConstructPoint constructPoint = new PointClass();
                        // Places the point at an absolute distance from the segment's start (the
                        // last argument is false), without extending beyond the segment.
                        constructPoint.ConstructAlong(seg, esriSegmentExtension.esriNoExtension, (i + 1) * dist, false);
                        AddPointText(parent, (IPoint)constructPoint, segmentClass);
                    }
                }

                if (n == segmentCollection.SegmentCount - 1)
                {
                    AddPointText(parent, seg.ToPoint, segmentClass);
                }
            }
        }

        

        /// <summary>
        /// Writes x and y with three as the digits argument, and the segment class as segmenttype.
        /// The class is stored per point, so every point of one polygon carries the same value.
        /// </summary>
        private void AddPointText(XmlNode parent, IPoint shapePoint, int segmentClass)
        {
            XmlNode point = parent.OwnerDocument.CreateElement("point");
            parent.AppendChild(point);

            XmlTools.AddAttributeToNode(point, "x", ConversionTools.FormatDouble(shapePoint.X, 3));
            XmlTools.AddAttributeToNode(point, "y", ConversionTools.FormatDouble(shapePoint.Y, 3));
            XmlTools.AddAttributeToNode(point, "segmenttype", segmentClass);
        }

        /// <summary>
        /// Lists the polygon file names in the order they were written, under the same spatial
        /// reference header as the polygon files. The file is written even when the list is empty.
        /// </summary>
        private void ExportPolygFile(string directoryPath, IEnumerable<string> filenames)
        {
            var filePath = Path.Combine(directoryPath, PolygFilename);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var xmlDocument = new XmlDocument();
            var rootNode = xmlDocument.CreateElement("RISURSIM");
            xmlDocument.AppendChild(rootNode);

            XmlTools.CreateChildNodeWithValue(xmlDocument, rootNode, "spatial_reference_name", m_spatialReference.Name);
            XmlTools.CreateChildNodeWithValue(xmlDocument, rootNode, "spatial_reference_code", m_spatialReference.FactoryCode);

            var risoDgmInputCombinationNode = xmlDocument.CreateElement("RisoDGMInputCombination");
            rootNode.AppendChild(risoDgmInputCombinationNode);

            foreach (var filename in filenames)
            {
                var fileNode = xmlDocument.CreateElement("file");
                risoDgmInputCombinationNode.AppendChild(fileNode);
                fileNode.InnerText = filename;
            }

            EncodingProvider.SaveToFileWithEnconcoding(xmlDocument, rootNode, filePath);
        }

        /// <summary>
        /// Writes ground classes and then segment classes into one table file, replacing any
        /// existing one.
        /// </summary>
        private void ExportTableFile(string directoryPath)
        {
            var filePath = Path.Combine(directoryPath, TableFilename);
            if (File.Exists(filePath))
                File.Delete(filePath);
            var doc = new XmlDocument();
            var rootNode = doc.CreateElement("RisoSim_table");
            doc.AppendChild(rootNode);

            AddGroundtypeText(rootNode);

            AddSegmentclassText(rootNode);

            EncodingProvider.SaveToFileWithEnconcoding(doc, rootNode, filePath);
        }


        /// <summary>
        /// Writes one class element per ground class in the dataset, with num set to ClassID as an
        /// integer. A class with a constant roughness gets a manning attribute. A water-level
        /// dependent class instead gets one manning_by_waterlevel element per table point.
        /// </summary>
        private void AddGroundtypeText(XmlNode parent)
        {
            var classesNode = parent.OwnerDocument.CreateElement("groundclasses");
            parent.AppendChild(classesNode);

            using (var groundclasses = new He7Groundclass2DDataset(m_structure))
            {
                groundclasses.LoadData();

                foreach (IHe7Groundclass2D groundclass in groundclasses.Items)
                {
                    var groundtype = Convert.ToInt32(groundclass.ClassID);
                    var classNode = parent.OwnerDocument.CreateElement("class");
                    classesNode.AppendChild(classNode);

                    XmlTools.AddAttributeToNode(classNode, "num", groundtype);

                    //is Waterlevel depend?
                    if (!(groundclass.IsManningStricklerWaterlevelDependent ?? false))
                    {
                        // A null dependency flag counts as false, and a null Strickler value as 0,
                        // which ConvertStricklerToManning turns into its fixed substitute.
                        var groundClassStrickler = groundclass.ManningStricklerValue ?? 0;
                        double maningValue = this.ConvertStricklerToManning(groundClassStrickler);
                        XmlTools.AddAttributeToNode(classNode, "manning", ConversionTools.FormatDouble(maningValue, 5));
                    }
                    else
                    {
                        foreach (IHe7Groundclass2DTabularPoint groundclassTabularPoint in groundclass.TableValues)
                        {
                            var groundclassTabularNode = classNode.OwnerDocument.CreateElement("manning_by_waterlevel");
                            classNode.AppendChild(groundclassTabularNode);

                            XmlTools.AddAttributeToNode(groundclassTabularNode, "waterlevel", ConversionTools.FormatDouble(groundclassTabularPoint.Waterlevel, 4));

                            var maningValue = ConvertStricklerToManning(groundclassTabularPoint.ManningStricklerValue);
                            XmlTools.AddAttributeToNode(groundclassTabularNode, "manning", ConversionTools.FormatDouble(maningValue, 5));
                        }
                    }  
                }
            }
        }

        /// <summary>
        /// Returns 1/strickler, so 25 gives 0.04 and 40 gives 0.025. Values within ABS_ZERO of
        /// zero, including 0, return the fixed substitute 999999.99 instead. Negative values are
        /// inverted like any other value.
        /// </summary>
        private double ConvertStricklerToManning(double strickler)
        {
            double maningValue;

            if (Math.Abs(strickler) > ABS_ZERO)
            {
                maningValue = (1.0 / strickler);
            }
            else
            {
                // Ersatzwert, wenn Stricklerbeiwert = 0 
                maningValue = 999999.99;
            }
            return maningValue;
        }

        /// <summary>
        /// Writes one class element per segment class, with num and with boundarytype as the enum's
        /// integer; a null type is written as OverflowHeight. Inflow and water level time series
        /// write one time_series_tuple per table row, with the time in total seconds, so 1 min 30 s
        /// gives 90. Every other type, including a null type, writes ConstantValue, with null
        /// written as 0.
        /// </summary>
        public void AddSegmentclassText(XmlNode parent)
        {
            var classesNode = parent.OwnerDocument.CreateElement("segmentclasses");
            parent.AppendChild(classesNode);

            using (var segmentclasses = new He7Segmentclass2DDataset(m_structure))
            {
                segmentclasses.LoadData();

                foreach (IHe7Segmentclass2D segmentclass in segmentclasses.Items)
                {
                    var classNode = parent.OwnerDocument.CreateElement("class");
                    classesNode.AppendChild(classNode);

                    XmlTools.AddAttributeToNode(classNode, "num", Convert.ToInt32(segmentclass.ClassID));
                    XmlTools.AddAttributeToNode(classNode, "boundarytype", (int)(segmentclass.BoundaryConditionType ?? EHe7BoundaryConditionType.OverflowHeight));

                    if (segmentclass.BoundaryConditionType == EHe7BoundaryConditionType.InflowTimeSeries ||
                        segmentclass.BoundaryConditionType == EHe7BoundaryConditionType.WaterlevelTimeSeries)
                    {
                        foreach (IHe7SegmentClassTabularPoint tuple in segmentclass.TableValues)
                        {
                            var tuplenode = classNode.OwnerDocument.CreateElement("time_series_tuple");
                            classNode.AppendChild(tuplenode);

                            XmlTools.AddAttributeToNode(tuplenode, "time", ConversionTools.FormatDouble(tuple.Time.TotalSeconds, 3));
                            XmlTools.AddAttributeToNode(tuplenode, "value", ConversionTools.FormatDouble(tuple.Value, 3));
                        }
                    }
                    else
                    {
                        XmlTools.AddAttributeToNode(classNode, "value", ConversionTools.FormatDouble(segmentclass.ConstantValue ?? 0.0f, 3));
                    }
                }
            }
        }

        /// <summary>
        /// Writes manholes and outlets always, and inlets only with UseStreetInlets. After saving,
        /// it warns if inlets were written but no Manhole element was. outletCount holds the return
        /// value of AddManholes, which counts Manhole elements only.
        /// </summary>
        private void ExportCityFile(string directoryPath)
        {
            var filePath = Path.Combine(directoryPath, CityFilename);
            if (File.Exists(filePath))
                File.Delete(filePath);
            var doc = new XmlDocument();
            var rootNode = doc.CreateElement("RISURSIM");
            doc.AppendChild(rootNode);

            XmlTools.CreateChildNodeWithValue(doc, rootNode, "spatial_reference_name", m_spatialReference.Name);

            XmlTools.CreateChildNodeWithValue(doc, rootNode, "spatial_reference_code", m_spatialReference.FactoryCode);

            int inletCount = 0;
            // AddManholes runs first, so its elements come before the inlets in the file.
            int outletCount = AddManholes(rootNode);

            if (UseStreetInlets)
            {
                inletCount = AddInlets(rootNode);
            }

            EncodingProvider.SaveToFileWithEnconcoding(doc, rootNode, filePath);

            if (inletCount > 0 && outletCount < 1)
            {
                m_appContext.ShowWarningMessage(Resources.COUPLING_MANHOLES_REQUIRED);
            }
        }

        /// <summary>
        /// Selects manholes whose Coupling2D is not None, whose PressureTight equals NoDesign and
        /// whose PlanningState is one of the three listed states, and reads only the listed fields.
        /// Each one becomes a Manhole element, or, when the validator reports it as an outlet, an
        /// Outlet element with the direction of a connected pipe. Returns the number of Manhole
        /// elements.
        /// </summary>
        private int AddManholes(XmlNode parent)
        {
            IFogElement manholes = m_structure["Manhole"];

            //WhereClause
            var notZeroClause = FogQueryConstructor.FieldIsNotEqual(manholes, "Coupling2D", (int)ECoupling2DType.None);
            var pressureLostClause = FogQueryConstructor.FieldEquals(manholes, "PressureTight", (int)EDesignState.NoDesign);
            var planningStates = new List<int>
                {
                    (int) EPlanningState.HEManhole,
                    (int) EPlanningState.HEManholeAlreadyPresent,
                    (int) EPlanningState.ManholeOutlet
                };
            var planningStateClause = FogQueryConstructor.FieldInList(manholes, "PlanningState", planningStates);
            var whereClause = FogQueryConstructor.And(new[] { notZeroClause, pressureLostClause, planningStateClause });

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(manholes, true, true, "ManholeID", "BottomLevel", "TopLevel", "SurfaceLevel", "SurfaceArea", "QmaxToSewer"), whereClause);

            // Both container elements are added even when they stay empty.
            XmlNode manholesNode = parent.OwnerDocument.CreateElement("Manholes");
            parent.AppendChild(manholesNode);

            XmlNode outletsNode = parent.OwnerDocument.CreateElement("Outlets");
            parent.AppendChild(outletsNode);

            int manholeCount = 0;

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholes, queryFilter, true))
            {
                bool surfaceAreaRequired = false;
                var manholeValidator = new Manhole2DValidator(m_structure.Project);

                foreach (var feature in cursor.Features)
                {
                    //Transform to 2D geometry
                    IPoint point = GeometryUtils.Project(feature.Shape, m_spatialReference) as IPoint;

                    double xlp = point.X;
                    double ylp = point.Y;
                    string manholeID = Convert.ToString(manholes.GetRowValue(feature, "ManholeID"));

                    // An ID containing a space, or an empty ID, aborts the export with a
                    // validation error naming the manhole ID or its OID.
                    if (manholeID.Contains(" "))
                    {
                        throw new FogValidationException(String.Format(Resources.NAME_CONTAINS_SPACES_PATTERN, FOG.Common.Properties.Resources.MANHOLE, manholeID));
                    }
                    if (string.IsNullOrEmpty(manholeID))
                    {
                        throw new FogValidationException(String.Format(Resources.NAME_IS_NOT_VALID, FOG.Common.Properties.Resources.MANHOLE, feature.OID));
                    }

                    //if node isn't an outlet export it as manhole
                    if (!manholeValidator.IsOutlet(manholeID))
                    {
                        double bottomLevel = Convert.ToDouble(manholes.GetRowValue(feature, "BottomLevel"));
                        double surfaceLevel = Convert.ToDouble(manholes.GetRowValue(feature, "SurfaceLevel"));
                        // A null surface area becomes 1.0.
                        double surfaceArea = (double?)manholes.GetRowValue(feature, "SurfaceArea") ?? 1.0;
                        double qmaxToSewer = Convert.ToDouble(manholes.GetRowValue(feature, "QmaxToSewer"));

                        // QmaxToSewer is divided by 1000 before it is written, so 50 becomes 0.05.
                        qmaxToSewer /= 1000;

                        // A positive inflow with a non-positive area sets a flag, and one warning
                        // is shown after all manholes. The manhole is still written.
                        if (qmaxToSewer > 0 && surfaceArea <= 0)
                        {
                            surfaceAreaRequired = true;
                        }

                        XmlNode node = parent.OwnerDocument.CreateElement("Manhole");
                        manholesNode.AppendChild(node);
                        XmlTools.AddAttributeToNode(node, "name", manholeID);
                        XmlTools.AddAttributeToNode(node, "xloc", ConversionTools.FormatDouble(xlp, 2));
                        XmlTools.AddAttributeToNode(node, "yloc", ConversionTools.FormatDouble(ylp, 2));
                        XmlTools.AddAttributeToNode(node, "elevinvert", ConversionTools.FormatDouble(bottomLevel, 2));
                        XmlTools.AddAttributeToNode(node, "elevsurface", ConversionTools.FormatDouble(surfaceLevel, 2));
                        XmlTools.AddAttributeToNode(node, "size", ConversionTools.FormatDouble(surfaceArea, 2));
                        XmlTools.AddAttributeToNode(node, "qmaxtosewer", ConversionTools.FormatDouble(qmaxToSewer, 3));
                        manholeCount++;
                    }
                    else
                    {
                        //Outlet
                        XmlNode node = parent.OwnerDocument.CreateElement("Outlet");
                        outletsNode.AppendChild(node);
                        XmlTools.AddAttributeToNode(node, "name", manholeID);
                        XmlTools.AddAttributeToNode(node, "xloc", ConversionTools.FormatDouble(xlp, 2));
                        XmlTools.AddAttributeToNode(node, "yloc", ConversionTools.FormatDouble(ylp, 2));

                        //get pipe direction
                        double pipeWidth, pipeLength, pipeNormalVectorX, pipeNormalVectorY;
                        // Outlets get width, length and a unit direction vector from the first
                        // pipe found that starts or ends at this ID.
                        GetPipeParametersAtNode(manholeID, out pipeWidth, out pipeLength, out pipeNormalVectorX, out pipeNormalVectorY);

                        XmlTools.AddAttributeToNode(node, "pipe_width", ConversionTools.FormatDouble(pipeWidth, 2));
                        XmlTools.AddAttributeToNode(node, "pipe_length", ConversionTools.FormatDouble(pipeLength, 2));
                        XmlTools.AddAttributeToNode(node, "pipe_normal_vector_x", ConversionTools.FormatDouble(pipeNormalVectorX, 5));
                        XmlTools.AddAttributeToNode(node, "pipe_normal_vector_y", ConversionTools.FormatDouble(pipeNormalVectorY, 5));
                    }
                }

                if (surfaceAreaRequired)
                {
                    m_appContext.ShowWarningMessage(Resources.MANHOLE_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA);
                }
            }

            return manholeCount;
        }

        /// <summary>
        /// Reads every inlet without a filter. Each one is checked for a valid ID, but only inlets
        /// with a non-empty ManholeConnection are written, with that value as nearestmanhole.
        /// Returns the number of inlets written.
        /// </summary>
        private int AddInlets(XmlNode parent)
        {
            IFogElement inlets = m_structure["Inlets"];


            XmlNode rootNode = parent.OwnerDocument.CreateElement("Inlets_risosurf");
            parent.AppendChild(rootNode);

            int inletCount = 0;

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(inlets, null, true))
            {
                //Werte prüfen -> throw FOGException wenn Fehler auftritt

                bool surfaceAreaRequired = false;
                foreach (var feature in cursor.Features)
                {
                    string inletID = Convert.ToString(inlets.GetRowValue(feature, "InletID"));
                    if (inletID.Contains(" "))
                    {
                        throw new FogValidationException(
                            String.Format(Resources.NAME_CONTAINS_SPACES_PATTERN, Resources.INLET, inletID));
                    }
                    if (string.IsNullOrEmpty(inletID))
                    {
                        throw new FogValidationException(String.Format(Resources.NAME_IS_NOT_VALID, Resources.INLET,
                                                                       feature.OID));
                    }

                    // A null surface area becomes 1. QmaxToSewer is divided by 1000 only for
                    // inlets that are written, and the warning flag works as it does for manholes.
                    var surfaceArea = (double?)inlets.GetRowValue(feature, "SurfaceArea") ?? 1;
                    double qmaxToSewer = Convert.ToDouble(inlets.GetRowValue(feature, "QmaxToSewer"));

                    string connectedManhole = Convert.ToString(inlets.GetRowValue(feature, "ManholeConnection"));

                    if (!string.IsNullOrEmpty(connectedManhole))
                    {
                        //Transform to 2D geometry
                        IPoint point = GeometryUtils.Project(feature.Shape, m_spatialReference) as IPoint;

                        double xlp = point.X;
                        double ylp = point.Y;
                        qmaxToSewer /= 1000;

                        if (qmaxToSewer > 0 && surfaceArea <= 0)
                        {
                            surfaceAreaRequired = true;
                        }

                        //inlet
                        XmlNode node = parent.OwnerDocument.CreateElement("Inlet");
                        rootNode.AppendChild(node);
                        XmlTools.AddAttributeToNode(node, "name", inletID);
                        XmlTools.AddAttributeToNode(node, "xloc", ConversionTools.FormatDouble(xlp, 2));
                        XmlTools.AddAttributeToNode(node, "yloc", ConversionTools.FormatDouble(ylp, 2));
                        // Both elevations are written as the fixed value -9999.99.
                        XmlTools.AddAttributeToNode(node, "elevinvert", ConversionTools.FormatDouble(-9999.99, 2));
                        XmlTools.AddAttributeToNode(node, "elevsurface", ConversionTools.FormatDouble(-9999.99, 2));
                        XmlTools.AddAttributeToNode(node, "size", ConversionTools.FormatDouble(surfaceArea, 2));
                        XmlTools.AddAttributeToNode(node, "qmaxtosewer", ConversionTools.FormatDouble(qmaxToSewer, 3));

                        if (connectedManhole != string.Empty)
                        {
                            XmlTools.AddAttributeToNode(node, "nearestmanhole", connectedManhole);
                        }

                        inletCount++;
                    }
                }

                if (surfaceAreaRequired)
                {
                    m_appContext.ShowWarningMessage(Resources.INLET_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA);
                }
            }

            return inletCount;
        }

        /// <summary>
        /// Starts from width 1, length 0 and a zero vector, which are returned when no pipe
        /// matches. From the first matching pipe it takes Width, where null keeps 1, and Length,
        /// where null gives 0. The direction runs from this node's end of the polyline to the other
        /// end, scaled to length 1.
        /// </summary>
        private void GetPipeParametersAtNode(string nodeName, out double width, out double length, out double pipeNormalVectorX, out double pipeNormalVectorY)
        {
            width = 1.0;
            length = 0.0;
            pipeNormalVectorX = 0.0;
            pipeNormalVectorY = 0.0;

            IFogElement pipes = m_structure["Pipe"];

            string whereClause = FogQueryConstructor.Or(FogQueryConstructor.FieldEquals(pipes, "FromManholeID", nodeName),
                                                        FogQueryConstructor.FieldEquals(pipes, "ToManholeID", nodeName));

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipes, queryFilter, true))
            {
                // Only the first row of the cursor is used; which pipe that is depends on the
                // order in which the cursor returns rows.
                cursor.GetNext();
                if (cursor.CurrentFeature != null)
                {
                    //Breite der Rohr
                    var sWidth = pipes.GetNullableRowValue<double>(cursor.CurrentRow, "Width");
                    if (sWidth != null)
                        width = sWidth ?? 1.0;

                    string fromManholeID = pipes.GetRowValue<string>(cursor.CurrentRow, "FromManholeID");

                    length = pipes.GetNullableRowValue<double>(cursor.CurrentRow, "Length") ?? 0;

                    // ef is true when the pipe starts at the node. Otherwise the end points are
                    // swapped, so the vector still points away from the node.
                    bool ef = (nodeName == fromManholeID);

                    var polyline = cursor.CurrentFeature.Shape as IPolyline;
                    if (polyline != null)
                    {
                        IPoint fromPointPoint = ef ? polyline.FromPoint : polyline.ToPoint;
                        IPoint toPointPoint = ef ? polyline.ToPoint : polyline.FromPoint;

                        pipeNormalVectorX = toPointPoint.X - fromPointPoint.X;
                        pipeNormalVectorY = toPointPoint.Y - fromPointPoint.Y;

                        // With the node at (0,0) and the other end at (3,4), d is 5 and the vector
                        // is (0.6, 0.8). If the node is the pipe's ToManholeID at (3,4), the
                        // result is (-0.6, -0.8).
                        double d = Math.Sqrt(pipeNormalVectorX * pipeNormalVectorX + pipeNormalVectorY * pipeNormalVectorY);

                        // A pipe whose ends coincide gives a zero vector instead of a division by
                        // zero.
                        if (d < Double.Epsilon)
                        {
                            pipeNormalVectorX = pipeNormalVectorY = 0.0;
                            return;
                        }

                        pipeNormalVectorX = pipeNormalVectorX / d;
                        pipeNormalVectorY = pipeNormalVectorY / d;
                    }
                }
            }
        }


        /// <summary>
        /// Reads rows of the Building layer, which is also the source of the building area
        /// polygons, where RunoffGeneration2D is not Nothing and Runoff2DToBuilding is filled. For
        /// each row that has a Name, that Name is added to the set of the building named in
        /// Runoff2DToBuilding and to the set of linked areas. Duplicates collapse in the hash sets,
        /// and both collections are created anew on each call.
        /// </summary>
        private void PrepareRunoffLinksFromHystemAreas()
        {
            m_RunoffLinksHystemAreas = new Dictionary<string, HashSet<string>>();
            m_HystemAreasVia2DBuildings = new HashSet<string>();

            IFogElement buildings = m_structure["Building"];

            string whereClause = FogQueryConstructor.FieldIsNotEqual(buildings, "RunoffGeneration2D",
                                                                     (int)EDbRunoff2DGeneration.Nothing);
            string whereClause2 = FogQueryConstructor.FieldIsNotNullOrEmptyString(buildings, "Runoff2DToBuilding");
            string whereClauseBinded = FogQueryConstructor.And(new[] { whereClause, whereClause2 });
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(null, whereClauseBinded);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(buildings, queryFilter, true))
            {
                // Iterates rows rather than features, since only attribute values are read.
                foreach (var row in cursor.Rows)
                {
                    var buildingName = buildings.GetRowValue<string>(row, "Runoff2DToBuilding");
                    var hystemAreaName = buildings.GetRowValue<string>(row, "Name");

                    if (!string.IsNullOrEmpty(hystemAreaName))
                    {
                        if (!m_RunoffLinksHystemAreas.ContainsKey(buildingName))
                        {
                            m_RunoffLinksHystemAreas[buildingName] = new HashSet<string>();
                        }

                        m_RunoffLinksHystemAreas[buildingName].Add(hystemAreaName);

                        m_HystemAreasVia2DBuildings.Add(hystemAreaName);
                    }
                }
            }            
        }
    }
}
