/*
 * Copies a template folder tree to a destination and moves the file geodatabases inside it onto a
 * new spatial reference. Started walks the source once: ordinary folders are recreated in the
 * destination and their files queued for a FogFileCopierProcess, while .gdb folders are only
 * collected. Started and Stepped drive that copier first. When it ends without error, each Stepped
 * call copies one geodatabase: it exports it to XML, rewrites spatial reference nodes carrying the
 * code to replace, and imports the XML into a new workspace. Results are 1 to continue, -1 when
 * finished and -2 on error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System.Text;
using System.Globalization;

namespace FOG.Project
{
    internal sealed class FOGTemplateFileCopier : BaseFOGProcess
    {
        private const string SCHEMA_XML_FILE_NAME = "schema.xml";
        /// <summary>
        /// Numerator for the XY and Z scales written into the schema, divided by the width of the
        /// matching domain.
        /// </summary>
        private const double SCALE_BASE = 9.00719925474096e+15;
        /// <summary>
        /// Number of StepInternally calls CopyDatabase makes per geodatabase; the progress display
        /// gets this many steps per database plus one.
        /// </summary>
        private const int MAX_IN_COPYING_STEPS = 5;

        /// <summary>
        /// Holds the new spatial reference's values for one schema rewrite. Every number is
        /// formatted with XmlCulture, which ReprojectXmlSchema sets to the invariant culture so the
        /// XML uses '.' as decimal separator whatever the machine locale. NaN in a Z field means
        /// the new reference has no vertical system and tells UpdateSpatialReferenceNode to remove
        /// that node.
        /// </summary>
        private class XmlSpatialReference
        {
            public string SpatialReferenceAsString { get; set; }
            public CultureInfo XmlCulture { get; set; }
            public double XOrigin { get; set; }
            public double YOrigin { get; set; }
            public double XyTolerance { get; set; }
            public double XyScale { get; set; }
            public double ZOrigin { get; set; }
            public double ZTolerance { get; set; }
            public double ZScale { get; set; }

            public string ConvertParameterToString(double parameter)
            {
                return parameter.ToString(XmlCulture);
            }
        }

        private FogFileCopierProcess m_simpleFileCopier;
        private DirectoryInfo m_sourceDir;
        private DirectoryInfo m_destinationDir;
        private readonly ISpatialReference m_newTemplateSpatialReference;
        /// <summary>
        /// Only SpatialReference nodes whose WKT parses to this factory code are rewritten; all
        /// others stay as exported.
        /// </summary>
        private readonly int m_spatialReferenceCodeToReplace;
        /// <summary>
        /// Written into GridSize0 of every rewritten geometry definition.
        /// </summary>
        private readonly float m_recommendedSpatialIndexSize;

        /// <summary>
        /// Source .gdb folders found by PrepareToCopy, copied in this order, one per step.
        /// </summary>
        private readonly List<DirectoryInfo> m_geodatabaseDirectories = new List<DirectoryInfo>();
        private readonly List<FileInfo> m_fileList = new List<FileInfo>();
        /// <summary>
        /// Index of the next geodatabase to copy. It stays -1 until StartGeodatabaseCopying runs,
        /// and CopyDatabase advances it before copying, so GetNextGeodatabasePath must be read
        /// before CopyDatabase is called.
        /// </summary>
        private int m_currentDatabaseIndex = -1;
        /// <summary>
        /// Switches Stepped from driving the file copier to copying geodatabases.
        /// </summary>
        private bool m_gdbCopyingStarted;

        public FOGTemplateFileCopier(IFogConfigurationManager fogConfigurationManager, DirectoryInfo sourceDir, DirectoryInfo destinationDir, ISpatialReference newTemplateSpatialReference, int spatialReferenceCodeToReplace, float recommendedSpatialIndexSize) : base(fogConfigurationManager)
        {
            m_sourceDir = sourceDir;
            m_destinationDir = destinationDir;
            m_newTemplateSpatialReference = newTemplateSpatialReference;
            m_spatialReferenceCodeToReplace = spatialReferenceCodeToReplace;
            m_recommendedSpatialIndexSize = recommendedSpatialIndexSize;

            // A failing check throws, so no instance is returned with a null or missing source or
            // a null destination; a missing destination folder is created instead of rejected.
            if (sourceDir == null)
                throw new FOGException(FOG.Common.Properties.Resources.FILE_COPY_MISSING_SOURCE_FOLDER);
            if (!sourceDir.Exists)
                throw new FOGException(FOG.Common.Properties.Resources.FILE_COPY_SOURCE_FOLDER + " '" + sourceDir.FullName + "' " + FOG.Common.Properties.Resources.DOESNT_EXIST);
            if (destinationDir == null)
                throw new FOGException(FOG.Common.Properties.Resources.FILE_COPY_MISSING_DESTINATION_FOLDER);
            if (!destinationDir.Exists)
            {
                destinationDir.Create();
                // DirectoryInfo caches its state, and Refresh makes Exists and the other
                // properties reflect the folder just created.
                destinationDir.Refresh(); // workaround for situation when directory was just created...
            }
        }

        public override long Started()
        {
            // File-phase progress uses scale 0x400; StartGeodatabaseCopying later sets it to 1.
            m_progressUI.ScaleFactor = 0x00000400;
            m_progressUI.Message = FOG.Common.Properties.Resources.CREATING_FILE_LIST;

            m_fileList.Clear();
            // Must run before the file copier is built, since it fills both m_fileList and
            // m_geodatabaseDirectories and creates the destination folder tree; its byte total is
            // not used here.
            PrepareToCopy(m_sourceDir, m_destinationDir);

            m_simpleFileCopier = new FogFileCopierProcess(m_configManager, m_fileList, m_sourceDir, m_destinationDir)
                                       {
                                           ExternalProgressUI = m_progressUI
                                       };
            long returnValue = m_simpleFileCopier.Started();
            // once file copying has finished, start geodatabase copying
            if (returnValue < 0 && returnValue != -2)
            {
                returnValue = StartGeodatabaseCopying();
                m_gdbCopyingStarted = true;
            }

            return returnValue;
        }

        public override long Stepped()
        {
            long returnValue;
            // Until the file phase has ended, each step goes to the file copier, and the
            // switch-over happens exactly as in Started.
            if (!m_gdbCopyingStarted)
            {
                returnValue = m_simpleFileCopier.Stepped();
                // once file copying has finished, start geodatabase copying
                if (returnValue < 0 && returnValue != -2)
                {
                    returnValue = StartGeodatabaseCopying();
                    m_gdbCopyingStarted = true;
                }
            }
            else
                returnValue = StepGeodatabaseCopying();
            return returnValue;
        }

        private long StartGeodatabaseCopying()
        {
            // Returning -1 when no .gdb folders were found ends the process right after the file
            // phase.
            if (m_geodatabaseDirectories.Count == 0)
                return -1;
            m_progressUI.ScaleFactor = 1;
            m_progressUI.Message = FOG.Common.Properties.Resources.COPY_GEODATABASES;
            // Five internal steps per database plus one; for 3 geodatabases, 16 steps.
            m_progressUI.CountSteps = m_geodatabaseDirectories.Count * MAX_IN_COPYING_STEPS + 1;
            if (m_geodatabaseDirectories.Count > 0)
                m_currentDatabaseIndex = 0;
            else
                return -1;
            return 1;
        }

        private long StepGeodatabaseCopying()
        {
            long returnValue = 1;
            // After an abort or an error, no further database is copied and 1 is returned
            // unchanged.
            if (!(m_aborted || m_errorOccured))
            {
                // Shows the name of the geodatabase folder that CopyDatabase is about to take,
                // read before CopyDatabase advances the index.
                m_progressUI.CurrentProgressText = GetNextGeodatabasePath();
                returnValue = CopyDatabase();
                // A failed database marks the process as errored, so later steps copy nothing.
                if (returnValue == -2)
                    m_errorOccured = true;
                else if (returnValue == -1)
                {
                    // More databases remain, so the progress display is reset and 1 is returned so
                    // the caller keeps stepping. Example with two databases: the first step copies
                    // index 0, the index becomes 1, which is below 2, and 1 is returned; the
                    // second step copies index 1, the index becomes 2, and -1 passes through as
                    // the end of the process.
                    if (m_currentDatabaseIndex < m_geodatabaseDirectories.Count)
                    {
                        m_progressUI.ScaleFactor = 1;
                        m_progressUI.Message = FOG.Common.Properties.Resources.COPY_GEODATABASES;
                        m_progressUI.CountSteps = m_geodatabaseDirectories.Count * MAX_IN_COPYING_STEPS + 1;
                        returnValue = 1;
                    }
                }
            }
            return returnValue;
        }

        private long PrepareToCopy(DirectoryInfo sourceCurDir, DirectoryInfo destinationCurDir)
        {
            long returnValue = 0;

            try
            {
                // Subfolders are handled before this folder's own files, depth first.
                DirectoryInfo[] subDirs = sourceCurDir.GetDirectories();
                foreach (DirectoryInfo subDir in subDirs)
                {
                    // A .gdb extension, compared case-insensitively, marks a file geodatabase. It
                    // is queued whole for CopyDatabase and neither recreated nor scanned here, so
                    // its inner files never reach the plain file copier.
                    if (subDir.Extension.ToLower() == ".gdb")
                        m_geodatabaseDirectories.Add(new DirectoryInfo(Path.Combine(sourceCurDir.FullName, subDir.Name)));
                    else
                    {
                        DirectoryInfo newDir = CreateNewDir(destinationCurDir, subDir.Name);
                        // If a destination subfolder cannot be created, the walk of this folder
                        // stops and returns 0, leaving whatever was queued so far.
                        if (newDir == null)
                            return 0;
                        returnValue += PrepareToCopy(subDir, newDir);
                    }
                }

                var curFiles = sourceCurDir.GetFiles();
                // The FileInfo objects keep their source paths; the file copier receives both root
                // folders alongside them.
                m_fileList.AddRange(curFiles);
                foreach (FileInfo curFile in curFiles)
                    returnValue += curFile.Length;

                return returnValue;
            }
            catch (Exception ex)
            {
                // The failure is passed to a FOGException that is constructed but not thrown, so
                // the walk ends with 0 and no exception reaches Started.
                new FOGException(FOG.Common.Properties.Resources.COPY_PREPARE_FAILURE, ex, true);
                return 0;
            }
        }

        private DirectoryInfo CreateNewDir(DirectoryInfo curDir, string newDirName)
        {
            try
            {
                // CreateSubdirectory also succeeds when the folder already exists and returns it,
                // so copying into an existing destination tree does not fail here.
                return curDir.CreateSubdirectory(newDirName);
            }
            catch (Exception ex)
            {
                // The message names the full path when both parts are known, otherwise a generic
                // text is used; either way null is returned.
                if (curDir != null && newDirName != null)
                    new FOGException(string.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER,
                                                   curDir.FullName + @"\" + newDirName),
                                     ex, true);
                else
                    new FOGException(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_SUBFOLDER, ex, true);
            }

            return null;
        }

        private long CopyDatabase()
        {
            try
            {
                // With the index past the end nothing is left to copy, which is reported as
                // finished.
                if (m_currentDatabaseIndex >= m_geodatabaseDirectories.Count)
                    return -1;

                var curDir = m_geodatabaseDirectories[m_currentDatabaseIndex++];
                // The target keeps the geodatabase's position relative to the source root: for
                // source root T, a geodatabase at T\a\b.gdb and destination root D, the target is
                // D\a\b.gdb.
                var targetDir = m_destinationDir.FullName + curDir.FullName.Substring(m_sourceDir.FullName.Length);
                IWorkspace targetWorkspace = null;
                IWorkspace sourceWorkspace = null;
                try
                {
                    // A new empty workspace is created at the target, then the source is opened;
                    // failure of either returns -2 for this database.
                    targetWorkspace = GdbUtils.CreateWorkspace(targetDir, WorkspaceType.ArcFMGeodatabase);
                    sourceWorkspace = GdbUtils.OpenWorkspaceFromFile(curDir.FullName, WorkspaceType.ArcFMGeodatabase);
                }
                catch (Exception ex)
                {
                    new FOGException(FOG.Common.Properties.Resources.UNKNOWN_ERROR + " '" + curDir.ToString() + "'", ex, true);
                    return -2;
                }
                m_progressUI.StepInternally(1);

                // If either workspace is null nothing is copied, yet -1 is still returned, so
                // stepping goes on to the next database.
                if (targetWorkspace != null && sourceWorkspace != null)
                {
                    var gdbExporter = new GdbExporter();
                    // One schema.xml in the destination root is reused for every database. It is
                    // written, rewritten in place by ReprojectXmlSchema, imported, then deleted.
                    string schemaPath = Path.Combine(m_destinationDir.FullName, SCHEMA_XML_FILE_NAME);
                    gdbExporter.ExportWorkspace(sourceWorkspace, schemaPath, false, false, true);

                    m_progressUI.StepInternally(1);

                    if (!File.Exists(schemaPath))
                        return -2;
                    // ReprojectXmlSchema returns -1 on success and throws otherwise, which the
                    // outer catch turns into -2.
                    if (ReprojectXmlSchema(schemaPath) != -1)
                        return -2;

                    m_progressUI.StepInternally(1);

                    var gdbImport = new GdbImporter();
                    IEnumNameMapping nameMapping;
                    // The name mapping is generated against the target workspace from the
                    // rewritten XML, so the import uses the new spatial reference values.
                    gdbImport.GenerateNameMapping(schemaPath, targetWorkspace, out nameMapping);

                    m_progressUI.StepInternally(1);

                    gdbImport.ImportWorkspace(schemaPath, nameMapping, targetWorkspace, false);

                    m_progressUI.StepInternally(1);

                    // Deleted so the next database's export starts from a fresh file; if an
                    // earlier step throws, the file stays behind.
                    File.Delete(schemaPath);
                }
                return -1;
            }
            catch (Exception dataEx)
            {
                new FOGException(FOG.Common.Properties.Resources.UNKNOWN_ERROR_COPYING_FILES,
                                 dataEx, true);
                return -2;
            }
        }

        private long ReprojectXmlSchema(string xmlFilePath)
        {
            var xmlDocument = new XmlDocument();
            var xmlSpatialReference = new XmlSpatialReference();

            xmlSpatialReference.XmlCulture = CultureInfo.InvariantCulture;
            xmlSpatialReference.SpatialReferenceAsString =
                GeometryUtils.ConvertSpatialReferenceToString(m_newTemplateSpatialReference);

            double xMin;
            double xMax;
            double yMin;
            double yMax;
            try
            {
                // If the new reference has no usable domain, GetDomain throws; a default domain is
                // then set on the reference object itself and read again.
                m_newTemplateSpatialReference.GetDomain(out xMin, out xMax, out yMin, out yMax);
            }
            catch
            {
                float xyScale;
                GeometryUtils.SetDefaultDomain(m_newTemplateSpatialReference, out xyScale);
                m_newTemplateSpatialReference.GetDomain(out xMin, out xMax, out yMin, out yMax);
            }
            // The domain's lower-left corner becomes the XY origin.
            xmlSpatialReference.XOrigin = xMin;
            xmlSpatialReference.YOrigin = yMin;

            double zMin;
            double zMax;
            bool isZDomainSaved = false;
            var isp = m_newTemplateSpatialReference as ISpatialReference3;
            // Z values are filled only when the reference has a vertical coordinate system; ZScale
            // comes from the Z domain width the same way XyScale does.
            if (isp != null && isp.VerticalCoordinateSystem != null)
            {
                m_newTemplateSpatialReference.GetZDomain(out zMin, out zMax);
                xmlSpatialReference.ZTolerance = ((ISpatialReferenceTolerance)m_newTemplateSpatialReference).ZTolerance;
                xmlSpatialReference.ZScale = Math.Abs(SCALE_BASE / (zMax - zMin));
                xmlSpatialReference.ZOrigin = zMin;
                isZDomainSaved = true;
            }
            if (!isZDomainSaved)
                xmlSpatialReference.ZOrigin = xmlSpatialReference.ZScale = xmlSpatialReference.ZTolerance = Double.NaN;

            xmlSpatialReference.XyTolerance = ((ISpatialReferenceTolerance)m_newTemplateSpatialReference).XYTolerance;
            // Example: a domain from xMin 0 to xMax 100000 gives an XyScale of about 9.0072e10;
            // Math.Abs keeps it positive if the bounds come back reversed.
            xmlSpatialReference.XyScale = Math.Abs(SCALE_BASE / (xMax - xMin));

            xmlDocument.Load(xmlFilePath);
            // Geometry definitions and extents are updated before the general SpatialReference
            // pass below, because that pass's // path also reaches the SpatialReference nodes
            // inside them. Once rewritten, their WKT carries the new code and, unless it equals
            // the code to replace, no longer matches. The extra changes to grid sizes and extent
            // bounds therefore depend on these updates running first.
            UpdateGeometryDefinitionNodes(
                "//WorkspaceDefinition//DatasetDefinitions//DataElement//Fields//Field//GeometryDef",
                xmlDocument, xmlSpatialReference);
            UpdateGeometryDefinitionNodes(
                "//WorkspaceDefinition//DatasetDefinitions//DataElement//Indexes//IndexArray//Index//Fields//FieldArray//Fields//GeometryDef",
                xmlDocument, xmlSpatialReference);

            XmlNodeList extentNodeList =
                xmlDocument.SelectNodes("//WorkspaceDefinition//DatasetDefinitions//DataElement//Extent");
            foreach (XmlNode extentNode in extentNodeList)
                UpdateExtentNode(extentNode, xmlSpatialReference, xmlDocument);

            // Catches the remaining SpatialReference nodes anywhere under a DataElement.
            XmlNodeList spatialReferenceList =
                xmlDocument.SelectNodes(
                    "//WorkspaceDefinition//DatasetDefinitions//DataElement//SpatialReference");
            foreach (XmlNode spatialReferenceNode in spatialReferenceList)
                UpdateSpatialReferenceNode(spatialReferenceNode, xmlSpatialReference, xmlDocument);

            // The data section of the export carries its own GeometryDef nodes, which are updated
            // the same way.
            UpdateGeometryDefinitionNodes("//WorkspaceData//DatasetData//Data//Fields//FieldArray//Field//GeometryDef",
                                          xmlDocument, xmlSpatialReference);

            XmlWriterSettings xWriterSettings = new XmlWriterSettings();
            xWriterSettings.Indent = false;
            xWriterSettings.NewLineHandling = NewLineHandling.None;
            xWriterSettings.CloseOutput = true;
            // The document is written back to the same path as UTF-8 with double-quoted
            // attributes.
            XmlTextWriter xWriter = new XmlTextWriter(xmlFilePath, Encoding.UTF8);
            xWriter.QuoteChar = '\"';
            xmlDocument.Save(xWriter);
            xWriter.Close();
            // Always -1 when it returns; any failure surfaces as an exception.
            return -1;
        }

        private void UpdateGeometryDefinitionNodes(string definitionXPath, XmlDocument schemaDocument, XmlSpatialReference xmlSpatialReference)
        {
            XmlNodeList geometryDefinitionNodeList = schemaDocument.SelectNodes(definitionXPath);
            foreach (XmlNode geometryDefinitionNode in geometryDefinitionNodeList)
                UpdateGeometryDefinitionNode(geometryDefinitionNode, xmlSpatialReference, schemaDocument);
        }

        private bool UpdateSpatialReferenceNode(XmlNode spatialReferenceNode, XmlSpatialReference xmlSpatialReference, XmlDocument parentDocument)
        {
            try
            {
                XmlNode wktNode = spatialReferenceNode.SelectSingleNode("WKT");
                // Without a WKT node the code stays int.MinValue and so matches only if that is
                // the code to replace.
                int spacialReferenceCode = int.MinValue;
                if (wktNode != null)
                    spacialReferenceCode =
                        GeometryUtils.CreateSpatialReferenceFromString(wktNode.InnerText).FactoryCode;

                // Only nodes whose parsed factory code equals the one to replace are rewritten,
                // and only they return true, which is what the extent and geometry definition
                // updates check.
                if (spacialReferenceCode == m_spatialReferenceCodeToReplace)
                {
                    // The xsi:type attribute is set from the kind of the new reference:
                    // geographic, projected or otherwise unknown.
                    XmlNode typeAttributeNode = spatialReferenceNode.Attributes.GetNamedItem("xsi:type");
                    if (typeAttributeNode != null)
                    {
                        if (m_newTemplateSpatialReference is IGeographicCoordinateSystem)
                            typeAttributeNode.Value = "esri:GeographicCoordinateSystem";
                        else if (m_newTemplateSpatialReference is IProjectedCoordinateSystem)
                            typeAttributeNode.Value = "esri:ProjectedCoordinateSystem";
                        else
                            typeAttributeNode.Value = "esri:UnknownCoordinateSystem";
                    }
                    if (wktNode != null)
                        wktNode.InnerText = xmlSpatialReference.SpatialReferenceAsString;

                    XmlNode wkidNode = spatialReferenceNode.SelectSingleNode("WKID");
                    // A factory code of 0 means the new reference has none, so the WKID node is
                    // removed rather than written as 0.
                    if (wkidNode != null)
                        if (m_newTemplateSpatialReference.FactoryCode != 0)
                            wkidNode.InnerText = m_newTemplateSpatialReference.FactoryCode.ToString();
                        else
                            spatialReferenceNode.RemoveChild(wkidNode);

                    // These four nodes are required. If one is missing, InnerText on null throws,
                    // the catch reports it and the method returns false, leaving the earlier
                    // changes to this node in place.
                    spatialReferenceNode.SelectSingleNode("XOrigin").InnerText =
                        xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.XOrigin);
                    spatialReferenceNode.SelectSingleNode("YOrigin").InnerText =
                        xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.YOrigin);
                    spatialReferenceNode.SelectSingleNode("XYTolerance").InnerText =
                        xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.XyTolerance);
                    spatialReferenceNode.SelectSingleNode("XYScale").InnerText =
                        xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.XyScale);

                    XmlNode zToleranceNode = spatialReferenceNode.SelectSingleNode("ZTolerance");
                    // Z nodes are only updated or removed, never added, so a node without Z values
                    // stays without them.
                    if (zToleranceNode != null)
                        if (Double.IsNaN(xmlSpatialReference.ZTolerance))
                            spatialReferenceNode.RemoveChild(zToleranceNode);
                        else
                            zToleranceNode.InnerText =
                                xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.ZTolerance);

                    XmlNode zScaleNode = spatialReferenceNode.SelectSingleNode("ZScale");
                    if (zScaleNode != null)
                        if (Double.IsNaN(xmlSpatialReference.ZScale))
                            spatialReferenceNode.RemoveChild(zScaleNode);
                        else
                            zScaleNode.InnerText =
                                xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.ZScale);

                    XmlNode leftLongitudeNode = spatialReferenceNode.SelectSingleNode("LeftLongitude");
                    // Unlike the Z nodes, LeftLongitude is created when missing for a geographic
                    // reference, and removed for any other.
                    if (m_newTemplateSpatialReference is IGeographicCoordinateSystem2)
                    {
                        if (leftLongitudeNode == null)
                        {
                            leftLongitudeNode = parentDocument.CreateElement("LeftLongitude");
                            spatialReferenceNode.AppendChild(leftLongitudeNode);
                        }
                        leftLongitudeNode.InnerText =
                            xmlSpatialReference.ConvertParameterToString(
                                ((IGeographicCoordinateSystem2)m_newTemplateSpatialReference).
                                    get_LeftLongitude(true));
                    }
                    else if (leftLongitudeNode != null)
                        spatialReferenceNode.RemoveChild(leftLongitudeNode);

                    XmlNode zOriginNode = spatialReferenceNode.SelectSingleNode("ZOrigin");
                    if (zOriginNode != null)
                        if (Double.IsNaN(xmlSpatialReference.ZOrigin))
                            spatialReferenceNode.RemoveChild(zOriginNode);
                        else
                            zOriginNode.InnerText =
                                xmlSpatialReference.ConvertParameterToString(xmlSpatialReference.ZOrigin);

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                new FOGException(FOG.Common.Properties.Resources.SPATIAL_REFERENCE_NODE_REPROJECTING_ISSUE, ex, true);
            }
            return false;
        }

        private void UpdateExtentNode(XmlNode extentNode, XmlSpatialReference xmlSpatialReference, XmlDocument parentDocument)
        {
            try
            {
                XmlNode spatialReferenceNode = extentNode.SelectSingleNode("SpatialReference");
                // Only when its spatial reference was replaced are the extent bounds removed,
                // since the old XMin, YMin, XMax and YMax belong to the replaced coordinate
                // system; the extent then carries only the new spatial reference.
                if (UpdateSpatialReferenceNode(spatialReferenceNode, xmlSpatialReference, parentDocument))
                {
                    XmlNode xMinNode = extentNode.SelectSingleNode("XMin");
                    XmlNode yMinNode = extentNode.SelectSingleNode("YMin");
                    XmlNode xMaxNode = extentNode.SelectSingleNode("XMax");
                    XmlNode yMaxNode = extentNode.SelectSingleNode("YMax");

                    if (xMinNode != null)
                        extentNode.RemoveChild(xMinNode);
                    if (yMinNode != null)
                        extentNode.RemoveChild(yMinNode);
                    if (xMaxNode != null)
                        extentNode.RemoveChild(xMaxNode);
                    if (yMaxNode != null)
                        extentNode.RemoveChild(yMaxNode);
                }
            }
            catch (Exception ex)
            {
                new FOGException(FOG.Common.Properties.Resources.EXTENT_NODE_REPROJECTING_ISSUE, ex, true);
            }
        }

        private void UpdateGeometryDefinitionNode(XmlNode geometryDefinitionNode,
                                                  XmlSpatialReference xmlSpatialReference,
                                                  XmlDocument parentDocument)
        {
            try
            {
                XmlNode spatialReferenceNode = geometryDefinitionNode.SelectSingleNode("SpatialReference");
                if (UpdateSpatialReferenceNode(spatialReferenceNode, xmlSpatialReference, parentDocument))
                {
                    // The recommended index size replaces the first grid level, and GridSize1 and
                    // GridSize2 are removed, leaving a single grid. A missing GridSize0 throws and
                    // is reported by the catch.
                    geometryDefinitionNode.SelectSingleNode("GridSize0").InnerText =
                        xmlSpatialReference.ConvertParameterToString(m_recommendedSpatialIndexSize);
                    for (int i = 1; i < 3; ++i)
                    {
                        XmlNode node = geometryDefinitionNode.SelectSingleNode("GridSize" + i);
                        if (node != null)
                            geometryDefinitionNode.RemoveChild(node);
                    }
                }
            }
            catch (Exception ex)
            {
                new FOGException(FOG.Common.Properties.Resources.GEOMETRY_DEFINITION_NODE_REPROJECTING_ISSUE, ex, true);
            }
        }

        private string GetNextGeodatabasePath()
        {
            // Returns only the folder name, for display, or an empty string before the geodatabase
            // phase and after the last database.
            if (m_currentDatabaseIndex > -1 && m_currentDatabaseIndex < m_geodatabaseDirectories.Count)
                return m_geodatabaseDirectories[m_currentDatabaseIndex].Name;
            return string.Empty;
        }
    }
}
