/*
 * Builds and deletes the connection lines that link source objects to target objects, using the
 * connection line types configured for the structure. Each build path first deletes the existing
 * lines of the affected sources or targets through the shared deleter. It then runs a constructing
 * task for each connection line type, with a connectivity filter chosen from the source and target
 * elements. Sources in the dependent set get lines for their remaining IDs only if they are
 * flagged as independently assigned or do not lie in a catchment, or in a sanitary catchment for
 * non-fresh-water point sources. Overloads that take feature classes with OIDs, or dictionaries,
 * resolve the IDs and delegate to these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Utilities.Quick;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    public class He7ConnectionLineBuilder
    {
        #region Attributes

        private readonly ConnectionLineDeleter m_connectionLineDeleter;
        /// <summary>
        /// Internal names of sources whose pipe lines depend on the catchments. In the per-type
        /// pass they get no Pipe lines, and all except PointSource get no StormwaterTreatment
        /// lines. Their remaining lines are built afterwards, only for the IDs that survive the
        /// catchment test.
        /// </summary>
        private readonly HashSet<string> m_dependentSourceElements = new HashSet<string>
        {
            "Building",
            "Green",
            "Road",
            "Water",
            "VirtualArea",
            "PointSource"
        };

        #endregion

        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException for a null structure. The line types, the ConnectionLine
        /// element and the deleter are derived once here, so assigning Structure later does not
        /// rebuild them.
        /// </summary>
        public He7ConnectionLineBuilder(IFogStructure structure)
        {
            if (structure == null)
            {
	            throw new ArgumentNullException(nameof(structure));
            }
            Structure = structure;
            var configurator = new ConnectionRulesConfigurator(Structure);
            ConnectionLineTypes = configurator.Configure();
            ConnectionLineElement = Structure["ConnectionLine"];
            m_connectionLineDeleter = new ConnectionLineDeleter(ConnectionLineElement);
        }

        #endregion

        #region Properties

        public IFogProgressBar ProgressBar { get; set; }

        public IFogStructure Structure { get; set; }

        public He7ConnectionLineTypeCollection ConnectionLineTypes { get; }

        public IFogElement ConnectionLineElement { get; }
        
        #endregion

        #region Methods

        /// <summary>
        /// Null Ids means the whole element, or only its map selection when UseSelectedItemsOnly is
        /// set. Otherwise only the listed IDs are rebuilt.
        /// </summary>
        public void BuildForAreas(HeItemsForConnectionLineVisualization areas)
        {
            if (areas.Ids == null)
            {
                BuildForSourceElement(areas.Element, areas.UseSelectedItemsOnly);
            }
            else
            {
                BuildForSourceObjects(areas.Element, areas.Ids.ToArray());
            }
        }
        
        /// <summary>
        /// Without the selection flag, all lines of the element are deleted and filteredSourceIds
        /// stays null, so the build runs the whole-element tasks. With the flag, the IDs are the
        /// unique ID values of the layer selection, and only their lines are replaced.
        /// </summary>
        private void BuildForSourceElement(IFogElement elementFrom, bool useSelectedFeaturesOnly = false)
        {                      
            string[] filteredSourceIds = null;

            if (!useSelectedFeaturesOnly)
            {
                // Delete all associated assignment lines.
                m_connectionLineDeleter.DeleteAllConnectionLinesForSourceElement(elementFrom);
            }

            else
            {
                filteredSourceIds =
                    elementFrom.ESRIFeatureLayer.GetUniqueValuesFromSelection<string>(
                        null, elementFrom.Fields.IDField.ESRIIndex).ToArray();

                // Delete only the assignment lines of the selected features.
                m_connectionLineDeleter.DeleteAllConnectionsForSourceObjects(elementFrom, filteredSourceIds);
            }

            BuildNewAssigmentVisualizationsForSourceObjects(elementFrom, filteredSourceIds);
        }
        
        /// <summary>
        /// Returns without deleting anything for null or empty IDs. Old lines are deleted first so
        /// that the rebuilt sources do not keep them next to the new ones.
        /// </summary>
        public void BuildForSourceObjects(IFogElement sourceElement, params string[] sourceIds)
        {
            if (sourceIds == null || !sourceIds.Any())
            {
	            return;
            }
            // Delete all assignment lines for the specific frature layer.
            m_connectionLineDeleter.DeleteAllConnectionsForSourceObjects(sourceElement, sourceIds);
            BuildNewAssigmentVisualizationsForSourceObjects(sourceElement, sourceIds);
        }
        
        /// <summary>
        /// A null sourceIds means every object of the source element. The first pass runs one task
        /// per connection line type of the source, minus the pipe and stormwater treatment
        /// exclusions. For dependent sources, a second pass collects the candidate IDs, removes
        /// those lying in catchments, and builds the source's line types for the IDs that remain.
        /// </summary>
        private void BuildNewAssigmentVisualizationsForSourceObjects(IFogElement sourceElement, params string[] sourceIds)
        {
            var allowAllConnectivityIndicator = new AllowAllSourcesConnectivityIndicator();

            bool isDependentElement = 
                m_dependentSourceElements.Contains(sourceElement.InternalName);

            foreach (FogConnectionLineType connectionLineType in ConnectionLineTypes.GetConnectionTypesBySource(sourceElement))
            {
                // Dependent sources get pipe lines only through the catchment-filtered pass
                // further down.
                if (isDependentElement && connectionLineType.TargetElement.InternalName == "Pipe")
                {
	                continue;
                }

                // Covers Building, Green, Road, Water and VirtualArea. Point sources keep their
                // stormwater treatment lines in this pass.
                var skipElementForStormwaterTreatment = m_dependentSourceElements.Contains(sourceElement.InternalName)
                                                        &&
                                                        sourceElement.InternalName != "PointSource"
                                                        &&
                                                        connectionLineType.TargetElement.InternalName
                                                        ==
                                                        "StormwaterTreatment";
                
                if (skipElementForStormwaterTreatment)
                {
	                continue;
                }

                // Source connectivity indicator
                
                IConnectionSourceConnectivityIndicator filter;
                
                // Catchment-to-pipe lines are built only for catchments the indicator reports as
                // not connected to a stormwater treatment. Every other pair uses the allow-all
                // indicator.
                if (sourceElement.InternalName == "Catchment" && connectionLineType.TargetElement.InternalName == "Pipe")
                {
                    filter = new NotConnectedToStormwaterTreatmentConnectivityIndicator(connectionLineType.SourceElement);
                }
                else
                {
                    filter = allowAllConnectivityIndicator;
                }

                // The whole-element task reads every source object, while the per-source task is
                // limited to the given IDs.
                if (sourceIds == null)
                {
	                var task = new ConnectionLineConstructorForEntireSourceTask(connectionLineType, filter);
	                task.Perform();
                }
                else
                {
	                var task = new ConnectionLineConstructingForSourcesTask(connectionLineType, filter);
	                task.Perform(sourceIds);
                }
            }

            if (isDependentElement)
            {
                // The candidates are the given IDs or, when sourceIds is null, every non-empty ID
                // read from the element. The set removes duplicates.
                var ids = new HashSet<string>();

                if (sourceIds != null)
                {
	                foreach (var id in sourceIds)
	                {
		                ids.Add(id);
	                }
                }
                else
                {
	                using (var cursor = FOGCursor.MakeSearchCursor(sourceElement))
	                {
		                foreach (var row in cursor.Rows)
		                {
			                var id = sourceElement.GetRowValue<string>(row, sourceElement.Fields.IDFieldName);
			                if (!string.IsNullOrEmpty(id))
			                {
				                ids.Add(id);
			                }
		                }
	                }
                }

                // An empty idQuery leaves the spatial test running over the whole element.
                var idQuery =
	                sourceIds == null
	                ? string.Empty
	                : FogQueryConstructor.IdFieldInList(sourceElement, sourceElement.Fields.IDFieldName, sourceIds);

                var idPropertyName = 
                    sourceElement.InternalName == "PointSource" 
                    ? 
                    "IndependentAssignment" 
                    : 
                    "IndependentAssignment";

                // Objects with the flag set do not match the spatial query, so their IDs stay in
                // the candidate set and get lines regardless of catchments.
                var notIndependentQuery =
                    FogQueryConstructor.Not(
                        FogQueryConstructor.FieldIsTrue(sourceElement, idPropertyName));
                        
                var query = notIndependentQuery;

                if (!string.IsNullOrEmpty(idQuery))
                {
	                query = FogQueryConstructor.And(query, idQuery);
                }

                // This stays true for every element other than PointSource, so their catchment
                // test always runs. For point sources it becomes false when no fresh-water point
                // source matches the query, which skips the catchment union.
                var hasPointSewage = true;
                
                if (sourceElement.InternalName == "PointSource")
                {
                    var pointSewageQuery =
                        FogQueryConstructor.FieldEquals(
                            sourceElement,
                            "SewageType",
                            (int)He7PointSourceSewageType.FreshWater);

                    query = FogQueryConstructor.And(query, pointSewageQuery);
                    
                    var pointSewageFilter = 
                        GdbUtils.CreateQueryFilter(
                            string.Empty,
                            query);

                    if (sourceElement.ESRIFeatureClass.FeatureCount(pointSewageFilter) < 1)
                    {
                        hasPointSewage = false;
                    }
                }

                if(hasPointSewage)
                {
                    // The union of all catchment polygons is the filter geometry. An empty union
                    // removes no IDs.
                    var catchmentUnionGeometry =
                        Structure["Catchment"].ESRIFeatureClass.MakePolygonUnion(null);

                    if (!catchmentUnionGeometry.IsNullOrEmpty())
                    {
                        ((ISpatialIndex)catchmentUnionGeometry).AllowIndexing = true;
                        ((ISpatialIndex)catchmentUnionGeometry).Invalidate();
                        RemoveIdsOfReallyIntersectingObjects(sourceElement, query, catchmentUnionGeometry, ids);
                    }

                    catchmentUnionGeometry.ReleaseComObject();
                }

                // Point sources of any other SewageType are tested against sanitary catchments
                // instead. The query is rebuilt from notIndependentQuery so the SewageType 4 condition is
                // dropped.
                if (sourceElement.InternalName == "PointSource")
                {
                    var pointSewageQuery =
                        FogQueryConstructor.FieldIsNotEqual(
                            sourceElement,
                            "SewageType",
                            (int)He7PointSourceSewageType.FreshWater);

                    // notIndependentQuery is used here and not query, because query already holds the
                    // SewageType = 4 condition.
                    query = FogQueryConstructor.And(notIndependentQuery, pointSewageQuery);
                    
                    if (!string.IsNullOrEmpty(idQuery))
                    {
	                    query = FogQueryConstructor.And(query, idQuery);
                    }

                    var pointSewageFilter = 
                        GdbUtils.CreateQueryFilter(
                            string.Empty,
                            query);

                    if (sourceElement.ESRIFeatureClass.FeatureCount(pointSewageFilter) > 0)
                    {
                        var intersectingPolygonUnion =
                            Structure["SanitaryCatchment"].ESRIFeatureClass
                            .MakePolygonUnion(null);

                        if (!intersectingPolygonUnion.IsNullOrEmpty())
                        {
                            ((ISpatialIndex)intersectingPolygonUnion).AllowIndexing = true;
                            ((ISpatialIndex)intersectingPolygonUnion).Invalidate();
                            RemoveIdsOfReallyIntersectingObjects(
                                sourceElement,
                                query, 
                                intersectingPolygonUnion,
                                ids);
                        }
                        
                        intersectingPolygonUnion.ReleaseComObject();
                    }
                }

                // Example: when rebuilding Building objects B1 and B2, suppose B1 lies within a
                // catchment and B2 has IndependentAssignment set. B1 is removed from ids, so only
                // B2 receives lines here, Pipe lines included.
                foreach (FogConnectionLineType connectionLineType in ConnectionLineTypes.GetConnectionTypesBySource(sourceElement))
                {
                    // For dependent sources other than PointSource, pipe lines go only to sources
                    // not connected to a stormwater treatment. Point sources and non-pipe targets
                    // use the allow-all indicator.
                    var skipElementForStormwaterTreatmentlogic = m_dependentSourceElements.Contains(connectionLineType.SourceElement.InternalName) 
                        && connectionLineType.SourceElement.InternalName != "PointSource"
                        && connectionLineType.TargetElement.InternalName == "Pipe";
                    
                    IConnectionSourceConnectivityIndicator filter;

                    if (skipElementForStormwaterTreatmentlogic)
                    {
                        filter = new NotConnectedToStormwaterTreatmentConnectivityIndicator(connectionLineType.SourceElement);
                    }
                    else
                    {
                        filter = allowAllConnectivityIndicator;
                    }

                    var task = new ConnectionLineConstructingForSourcesTask(connectionLineType, filter);
                    task.Perform(ids.ToArray());
                }
            }
        }
        
        /// <summary>
        /// Removes from ids every object matched by query that has the given spatial relation to
        /// the union geometry. Non-point geometries are tested with within, contains and overlaps,
        /// so objects that only touch the boundary keep their IDs, while points use intersects.
        /// Each relation is queried separately and the removals accumulate.
        /// </summary>
        private void RemoveIdsOfReallyIntersectingObjects(IFogElement element, string query, IGeometry catchmentUnionGeometry, HashSet<string> ids)
        {
	        List<esriSpatialRelEnum> list;

	        if (element.GeometryType != GeometryType.Point)
	        {
		        list = new List<esriSpatialRelEnum>
		        {
			        esriSpatialRelEnum.esriSpatialRelWithin,
			        esriSpatialRelEnum.esriSpatialRelContains,
			        esriSpatialRelEnum.esriSpatialRelOverlaps
		        };
	        }
	        else
	        {
		        list = new List<esriSpatialRelEnum>
		        {
			        esriSpatialRelEnum.esriSpatialRelIntersects
		        };
	        }

            foreach (var relation in list)
            {
	            var spatialFilter =
		            GdbUtils.CreateSpatialFilter(
			            string.Empty,
			            query,
			            catchmentUnionGeometry,
			            element.Fields.ShapeFieldName,
			            relation);

	            IFeatureLayer helper = null;

	            // For elements with more than 10000 features, the filtered features are first
	            // copied into an internal feature layer by a geoprocessor and read from there. A
	            // failure in that step surfaces as a FogValidationException.
	            if (element.FeatureCount > 10000)
	            {
		            using (var geoprocessor = new MainThreadGeoprocessor())
		            {
			            try
			            {
				            helper =
					            QuickHelper
						            .ConvertToInternalFeatureLayer(
							            geoprocessor,
							            element.ESRIFeatureClass,
							            "inputFeatures",
							            spatialFilter);
			            }
			            catch (Exception e)
			            {
				            throw new FogValidationException(Resources.ERROR_CREATING_ASSIGNMENT_LINES_DUE_TO_GEOMETRY_ERROR, e);
			            }
		            }
	            }

	            using(var cursor =
		              (helper == null)
		              ? FOGCursor.MakeSearchCursor(element, spatialFilter)
		              : FOGCursor.MakeSearchCursor(helper))
	            {
		            foreach (var row in cursor.Rows)
		            {
			            var id = element.GetRowValue<string>(row, element.Fields.IDFieldName);
			            if (!string.IsNullOrEmpty(id))
			            {
				            // Matched objects outside the candidate set are ignored.
				            if (ids.Contains(id))
				            {
					            ids.Remove(id);
				            }
			            }
		            }
	            }

	            spatialFilter.ReleaseComObject();
            }
        }

        /// <summary>
        /// If the source's ID changed, all lines of the old ID are deleted. The new ID's lines to
        /// this target element are then rebuilt for this connection line type only, without any
        /// catchment filtering.
        /// </summary>
        public void UpdateConnectingLineForSingleSource(FogConnectionLineType connectionLineType, string fromObjectId, string fromObjectPreviousId)
        {
            if(fromObjectId != fromObjectPreviousId)
            {
                m_connectionLineDeleter.DeleteAllConnectionsForSourceObjects(connectionLineType.SourceElement, fromObjectPreviousId);
            }
            m_connectionLineDeleter.DeleteAllConnectionsForFromObjectToSpecificElement(connectionLineType.SourceElement, connectionLineType.TargetElement, fromObjectId);

            var task = new ConnectionLineConstructingForSourcesTask(connectionLineType, new AllowAllSourcesConnectivityIndicator());
            task.Perform(new [] {fromObjectId});
        }

        /// <summary>
        /// A null dictionary does nothing. Entries with no IDs, or whose element is not the target
        /// of any line type, are skipped. Each value is enumerated twice, once by ToList and once
        /// by ToArray.
        /// </summary>
        public void UpdateConnectionsForTargetObjects(IDictionary<IFogElement, IEnumerable<string>> listModifiedElements)
        {
            if (listModifiedElements == null)
            {
	            return;
            }
            
            foreach (var item in listModifiedElements)
            {
	            if (item.Value.ToList().Count >= 1 && ConnectionLineTypes.GetConnectionTypesByTarget(item.Key).Any())
	            {
		            UpdateConnectionsForTargetObjects(item.Key, item.Value.ToArray());
	            }
            }
        }

        /// <summary>
        /// Rebuilds the lines that reach the given target objects from every source type connecting
        /// to them.
        /// </summary>
        public void UpdateConnectionsForTargetObjects(IFogElement elementTo, params string[] targetIds)
        {
            // Delete all connection lines of the target objects.
            this.m_connectionLineDeleter.DeleteAllConnectionsForTargetObjects(elementTo, targetIds);

            IHe7AreaIntersectingCatchmentIndicator connectivityIndicator
                = new He7AreaIntersectingCatchmentIndicator(Structure["Catchment"]);

            IHe7AreaIntersectingCatchmentIndicator pointSourceConnectivityIndicator = null;
            
            foreach (var connectionlineType in ConnectionLineTypes.GetConnectionTypesByTarget(elementTo))
            {
                IConnectionSourceConnectivityIndicator filter = null;
                            
                // Dependent sources connecting to a Pipe use catchment-based indicators, and all
                // other pairs allow every source.
                if (!m_dependentSourceElements.Contains(connectionlineType.SourceElement.InternalName)
                    ||
                    elementTo.InternalName != "Pipe")
                {
                    filter = new AllowAllSourcesConnectivityIndicator();
                }

                else
                {
	                // The sanitary catchment indicator is created once per call, at the first
	                // point-source line type, and then reused.
	                if (connectionlineType.SourceElement.InternalName == "PointSource" && pointSourceConnectivityIndicator == null)
		                pointSourceConnectivityIndicator = new He7AreaIntersectingCatchmentIndicator(Structure["SanitaryCatchment"]);                    

	                filter =
		                connectionlineType.SourceElement.InternalName == "PointSource"
			                ? new PointSourcesConnectivityIndicator(connectionlineType.SourceElement, connectivityIndicator, pointSourceConnectivityIndicator)
			                : new IndependentlyAssignableSourcesConnectivityIndicator(connectionlineType.SourceElement, connectivityIndicator);
                }

                var task = new ConnectionLineConstructingForTargetsTask(connectionlineType, filter);
                task.Perform(targetIds);
            }
        }

        public void DeleteAllConnectionsForSourceObjects(IFogElement elementFrom, params string[] fromObjectIds)
        {
            this.m_connectionLineDeleter.DeleteAllConnectionsForSourceObjects(elementFrom, fromObjectIds);
        }

        public void DeleteAllConnectionsForTargetObject(IFogElement elementTo, string toObjectId)
        {
            this.m_connectionLineDeleter.DeleteAllConnectionsForTargetObjects(elementTo, toObjectId);
        }

        public void DeleteAllConnectionsForTargetObjects(IFogElement elementTo, params string[] toObjectIds)
        {
            this.m_connectionLineDeleter.DeleteAllConnectionsForTargetObjects(elementTo, toObjectIds);
        }

        public void DeleteAllConnectionLinesForSourceElement(IFogElement elementFrom)
        {
            m_connectionLineDeleter.DeleteAllConnectionLinesForSourceElement(elementFrom);
        }
        
        public void DeleteAllConnectionLinesForTargetElement(IFogElement elementFrom)
        {
            m_connectionLineDeleter.DeleteAllConnectionLinesForTargetElement(elementFrom);
        }

        /// <summary>
        /// Maps the group-edited OIDs to element IDs with a single OID-in-list query and drops null
        /// IDs before rebuilding. An empty group returns early, and if no ID is found, the rebuild
        /// returns without deleting anything.
        /// </summary>
        public void BuildForGroupEditedSourceObjects(IFogElementGroupEditing groupDescription)
        {
            var fogElement = groupDescription.Element;
            
            var groupEditedIds = groupDescription.Objects;
            
            var groupEditedIdsList = groupEditedIds as IList<IFogGroupEditedObject> ?? groupEditedIds.ToList();
            
            if(!groupEditedIdsList.Any())
            {
	            return;
            }
            
            var oids = 
                groupEditedIdsList
                .Select(groupEditedObject => 
			        groupEditedObject.OID)
		        .ToList();

            var idInListClauseWithOids 
                = FogQueryConstructor
		            .NumericFieldInList(
			            fogElement.Fields.OIDFieldName, 
			            oids);
            
            var oidFilter = 
	            GdbUtils.CreateQueryFilter(
		            string.Empty,
		            idInListClauseWithOids);

            string[] ids;
            
            using (var cursor = 
	               FOGCursor.MakeSearchCursor(
		               fogElement,
		               oidFilter))
            {
	            ids = 
		            cursor.Rows.Select(row => fogElement.GetRowValue(row, fogElement.Fields.IDFieldName))
		            .Where(id => id != null)
		            .Select(id => id.ToString()).ToArray();
            }
            
            this.BuildForSourceObjects(fogElement, ids.ToArray());
        }

        /// <summary>
        /// A null dictionary does nothing. Entries with no IDs, or whose element is not the source
        /// of any line type, are skipped.
        /// </summary>
        public void BuildForSourceObjects(IDictionary<IFogElement, IEnumerable<string>> listModifiedElements)
        {
            if (listModifiedElements == null)
            {
                return;
            }

            foreach (var item in listModifiedElements)
            {
                if (item.Value.ToList().Count >= 1 && ConnectionLineTypes.GetConnectionTypesBySource(item.Key).Any())
                {
                    BuildForSourceObjects(item.Key, item.Value.ToArray());
                }
            }
        }
        
        /// <summary>
        /// The element is found by the feature class name. An unknown class, or an OID without an
        /// ID, does nothing. The three methods below use the same lookup.
        /// </summary>
        public void BuildForSourceObject(IFeatureClass featureClass, int oid)
        {
	        var element = Structure.GetElementByDatabaseName(featureClass.GetFeatureClassName());

	        var idField = element?.GetIdFromOid(oid);

	        if (idField != null)
	        {
		        this.BuildForSourceObjects(element, idField);
	        }
        }

        public void BuildForTargetObject(IFeatureClass featureClass, int oid)
        {
	        var element = Structure.GetElementByDatabaseName(featureClass.GetFeatureClassName());

	        var idField = element?.GetIdFromOid(oid);

	        if (idField != null)
	        {
		        this.UpdateConnectionsForTargetObjects(element, idField);
	        }
        }

        public void DeleteAllConnectionsForSourceObject(IFeatureClass featureClass, int oid)
        {
	        var element = Structure.GetElementByDatabaseName(featureClass.GetFeatureClassName());

	        var idField = element?.GetIdFromOid(oid);

	        if (idField != null)
	        {
		        this.DeleteAllConnectionsForSourceObjects(element, idField);
	        }
        }
        
        public void DeleteAllConnectionsForTargetObject(IFeatureClass featureClass, int oid)
        {
	        var element = Structure.GetElementByDatabaseName(featureClass.GetFeatureClassName());

	        var idField = element?.GetIdFromOid(oid);

	        if (idField != null)
	        {
		        this.DeleteAllConnectionsForTargetObjects(element, idField);
	        }
        }
        
        /// <summary>
        /// Always covers the whole element, ignoring any selection, so all of its lines are deleted
        /// first.
        /// </summary>
        public void BuildForEntireSourceElement(IFogElement elementFrom)
        {
            BuildForSourceElement(elementFrom);
        }

        /// <summary>
        /// Refreshes only when the ConnectionLine element has a layer in the map.
        /// </summary>
        public void RefreshConnectionLayer(ApplicationContext context)
        {
            if (ConnectionLineElement.ESRIFeatureLayer != null)
            {
                context.DefaultMapContext.Refresh(ConnectionLineElement.ESRIFeatureLayer);
            }
        }

        #endregion
    }
}
