/*
 * Cuts the area of a user-chosen polygon layer out of five project elements, then fills that area
 * with copies of the layer's polygons. CreateSwales reads the layer and three settings from a
 * dialog into fields, checks that the layer's coordinate system factory code matches the
 * project's, and runs the work inside one workspace edit operation that is aborted if anything
 * throws. Cut intersects each element with the layer, unions the pieces per element ID and
 * subtracts them from the matching features. CopyTo inserts every layer polygon under a new ID,
 * and AssignConstantValue then sets a fixed attribute on the new Green and GroundtypeAreas rows.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.InfiltrationSwaleTool
{
    public class InfiltrationSwaleTool
    {
        #region Fields
        private readonly FOG.Interfaces.IFogStructure m_structure;
        private readonly ESRI.ArcGIS.Geometry.ISpatialReference m_spatialReference;
        private readonly ApplicationContext m_appContext;

        /// <summary>
        /// These four fields are filled only by CreateSwales after the dialog is confirmed, and
        /// every later step reads them, so the private methods depend on that call having run
        /// first.
        /// </summary>
        private ESRI.ArcGIS.Carto.IFeatureLayer m_polygonLayer;
        private string m_measurementElevationChangeColumn;
        private string m_runoffParameter;
        private string m_GroundClass2D;
        #endregion

        #region Constructor
        public InfiltrationSwaleTool(FOG.Interfaces.IFogStructure structure)
        {
            m_structure = structure;
            // The Measures element's spatial reference is the project reference that the chosen
            // layer is compared against.
            m_spatialReference = m_structure["Measures"].ESRISpatialReference;
            m_appContext = new ApplicationContext(m_structure.Application);
        }
        #endregion

        #region Methods
        public void CreateSwales()
        {
            using (var form = new InfiltrationSwaleToolForm(m_structure))
            {
                // On cancel the method returns before the fields are touched, and nothing is
                // edited.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                m_polygonLayer = form.PolygonLayer;
                m_measurementElevationChangeColumn = form.MeasurementElevationChangeColumn;
                m_runoffParameter = form.RunoffParameterSet;
                m_GroundClass2D = form.GroundClass2D;
            }

            // Only the factory codes are compared, so layers in a different coordinate system are
            // refused rather than reprojected.
            if (((ESRI.ArcGIS.Geodatabase.IGeoDataset)m_polygonLayer.FeatureClass).SpatialReference.FactoryCode != m_spatialReference.FactoryCode)
            {
                m_appContext.ShowErrorMessage("Koordinatensystem des gewählten Layers stimmt nicht mit dem Koordinatensystem des Projekts überein");
                return;
            }

            using (new WaitCursorHelper().Start(false))
            {
                DoCreateSwales();
            }
        }

        /// <summary>
        /// Do actual work in workspace edit operation
        /// </summary>
        private void DoCreateSwales()
        {
            // Every cut and copy runs in this single edit operation, so the user can undo the
            // whole tool run as one step.
            var editOp = FogWorkspaceEditingOperation.Create(m_structure.Workspace);

            try
            {
                editOp.StartEditing();
                PerformTasks();
                editOp.StopEditing(HystemExtran7.Properties.Resources.INFILTRATION_SWALE_TOOL_COMMAND);
            }
            catch (Exception)
            {
                // Aborting discards the edits already made by earlier steps before the exception
                // is passed on.
                editOp.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// Cutting must come before copying: if the layer polygons were copied into Green or
        /// GroundtypeAreas first, the following Cut would remove them again. Measures is never cut,
        /// so new measures may overlap existing ones.
        /// </summary>
        private void PerformTasks()
        {
            Cut("Building");
            Cut("Green");
            Cut("Road");
            Cut("Water");
            Cut("GroundtypeAreas");
            // The selected layer column is mapped onto the ElevationChange field of each new
            // measure.
            CopyTo("Measures", new Dictionary<string, string>()
            {
                {m_measurementElevationChangeColumn, "ElevationChange" }
            });

            // An empty mapping copies only the shape and a fresh ID; the returned IDs select
            // exactly the new rows for the constant assignment.
            var greenIds = CopyTo("Green", new Dictionary<string, string>());
            AssignConstantValue("Green", greenIds, "ParameterSetId", m_runoffParameter);

            var groundtypeAreasIds = CopyTo("GroundtypeAreas", new Dictionary<string, string>());
            AssignConstantValue("GroundtypeAreas", groundtypeAreasIds, "Groundtype", m_GroundClass2D);
            
        }

        private void Cut(string elementName)
        {
            var element = m_structure[elementName];
            var intersectionClass = GetIntersectionFeatureClass(element);

            // The keys are element IDs, because the intersection class carries the element's
            // joined attributes.
            var intersectionGeometries
                = GetIntersectionsById(intersectionClass, element.Fields.IDField.ESRIName);
            if (!intersectionGeometries.Any())
            {
                return;
            }

            // The update is limited to features that actually touch the layer.
            string whereClause
                = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, intersectionGeometries.Keys);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

            using (var updateCursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
            {
                foreach (var feature in updateCursor.Features)
                {
                    var id = element.GetRowValue<string>(feature, element.Fields.IDFieldName);
                    // Each feature matched by the ID query has an entry in the dictionary, because
                    // the query was built from its keys.
                    var intersectionGeometry = intersectionGeometries[id];

                    // Intersections without area, such as shared edges or touching points, are
                    // skipped so those features are left unchanged.
                    if (((ESRI.ArcGIS.Geometry.IArea)intersectionGeometry).Area > 0.0)
                    {
                        // Difference is applied to a copy of the shape, and the result is written
                        // back through the update cursor.
                        var newGeometry = ((ESRI.ArcGIS.Geometry.ITopologicalOperator)feature.ShapeCopy).Difference(intersectionGeometry);
                        feature.Shape = newGeometry;
                        updateCursor.UpdateCurrent();
                    }
                }
            }

            GdbUtils.DeleteFeatureClass(intersectionClass);
        }

        private ESRI.ArcGIS.Geodatabase.IFeatureClass GetIntersectionFeatureClass(FOG.Interfaces.IFogElement element)
        {
            var innerClass = element.ESRIFeatureClass;
            var outerClass = m_polygonLayer.FeatureClass;

            // The element is the container and the layer the inner class. Joining all attributes
            // makes the element's ID field appear in the intersection rows.
            var constructor = new QuickIntersectionClassConstructor();
            constructor.ContainerClass = innerClass;
            constructor.InnerClass = outerClass;
            constructor.ProgressBar = new FOG.Common.ProgressBars.DummyProgressBar();
            constructor.AttributeJoiningPolicy = QuickIntersectionAttributes.All;
            constructor.OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput;
            // The cluster tolerance comes from the element's own spatial reference.
            constructor.ClusterTolerance
                = GeometryUtils
                    .GetSpatialReferenceTolerance(GdbUtils.GetSpatialReference(innerClass));

            return constructor.CreateIntersection(null);
        }

        private Dictionary<string, ESRI.ArcGIS.Geometry.IGeometry> 
            GetIntersectionsById(ESRI.ArcGIS.Geodatabase.IFeatureClass intersectionFeatureClass, string idFieldName)
        {
            var geometries = new Dictionary<string, ESRI.ArcGIS.Geometry.IGeometry>();
            // Without the element's ID field the pieces cannot be assigned back to features, so
            // the method fails instead of returning an empty result.
            int idFieldIndex = intersectionFeatureClass.FindField(idFieldName);
            if (idFieldIndex < 0) 
            {
                throw new InvalidOperationException($"Field {idFieldName} not found in intersection feature class");
            }

            using (var searchCursor = FOGCursor.MakeSearchCursor(intersectionFeatureClass, null, true))
            {
                foreach (var row in searchCursor.Features)
                {
                    var id = (string)GdbUtils.GetRowValue(row, idFieldIndex);

                    // One feature can produce several pieces, for example when two swales cross
                    // one green area. Pieces A and B for ID "G1" become the single geometry A∪B,
                    // so Cut subtracts once per feature.
                    if (!geometries.ContainsKey(id))
                    {
                        geometries.Add(id, row.ShapeCopy);
                    }
                    else
                    {
                        var topOp = (ESRI.ArcGIS.Geometry.ITopologicalOperator)geometries[id];
                        geometries[id] = topOp.Union(row.ShapeCopy);
                    }
                }
            }

            return geometries;
        }

        private HashSet<string> CopyTo(string elementName, Dictionary<string, string> fieldMapping)
        {
            var ids = new HashSet<string>();
            var layerClass = m_polygonLayer.FeatureClass;
            var element = m_structure[elementName];
            
            // Mapping keys that are not fields in the layer are silently dropped. In that case the
            // target field stays unset instead of causing an error.
            var layerIndices = new Dictionary<int, string>();
            foreach(var kvp in fieldMapping)
            {
                int fieldIndex = (layerClass.FindField(kvp.Key));
                if (fieldIndex >= 0) 
                {
                    layerIndices[fieldIndex] = kvp.Value;
                }
            }

            using (var searchCursor = FOGCursor.MakeSearchCursor(layerClass, null, true))
            using (var insertCursor = FOGCursor.MakeInsertCursor(element.ESRIFeatureClass, true))
            {
                // Each inserted feature gets a new buffer, and mapped fields are written only
                // when the source value is not null.
                foreach (var row in searchCursor.Features)
                {
                    var buffer = GdbUtils.CreateFeatureBuffer(element.ESRIFeatureClass);
                    buffer.Shape = row.ShapeCopy;
                    // A new unique ID is drawn for each copied polygon, so source IDs never clash
                    // with existing element IDs.
                    string newId = element.GetNewUniqueId();
                    element.SetRowValue(buffer, element.Fields.IDFieldName, newId);
                    ids.Add(newId);

                    foreach (var kvp in layerIndices)
                    {
                        var val = GdbUtils.GetRowValue(row, kvp.Key);
                        if (val != null)
                        {
                            element.SetRowValue(buffer, kvp.Value, val);
                        }
                    }

                    insertCursor.InsertFeature(buffer);
                }
            }     

            return ids;
        }

        private void AssignConstantValue(string elementName, HashSet<string> ids, string fieldName, object value)
        {
            // With no new rows there is nothing to update, and the method returns before an ID
            // list is built from an empty set.
            if (!ids.Any())
            {
                return;
            }

            var element = m_structure[elementName];
            string whereClause = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, ids);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

            // Only an attribute changes, so the element is opened as a table and its rows are
            // updated without geometry.
            using (var updateCursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
            {
                foreach(var row in updateCursor.Rows)
                {
                    element.SetRowValue(row, fieldName, value);
                    updateCursor.UpdateCurrent();
                }
            }
        }
        #endregion
    }
}
