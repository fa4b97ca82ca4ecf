/*
 * Extension helpers for ArcGIS maps and feature layers. They list a map's layers by kind through a
 * COM layer cursor, and collect the distinct workspaces behind a map's layers and standalone
 * tables. They also change, read and clear a feature layer's selection through its
 * IFeatureSelection, using query filters, spatial filters, id lists or OID lists. Most of the
 * methods that change the selection finish with SelectionChanged. Overloads feed into one another:
 * a single feature becomes its OID, then a one-item array, then the bridge-based OID-list method.
 * Joins are read by walking the chain of relationship query tables under a layer's display table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Common
{
   /// <summary>
   /// Stateless: every member is static, and most are extension methods on IMap or IFeatureLayer.
   /// </summary>
   public static class CartoUtils
   {
      /// <summary>
      /// Gets <see cref="IEnumLayer"/> object for <paramref name="map"/> of specific <paramref name="layerType"/>. 
      /// Note 1: <paramref name="map"/> and result are dependent.
      /// Note 2: It is responsibility of the caller to dispose result.  
      /// </summary>
      public static IEnumLayer GetLayerCursor(this IMap map, ArcMapLayerType layerType)
      {
         // Enum.IsDefined also rejects combined flag values, so a combination of kinds must go
         // through GetLayers, which first splits it into single kinds.
         if (!Enum.IsDefined(typeof(ArcMapLayerType), layerType))
         {
            throw new ArgumentException("Unknown layer type", nameof(layerType));
         }

         // The UID holds the interface GUID of the wanted kind; passing true to map.Layers makes
         // the cursor also descend into group layers.
         UID uid = GetLayerUid(layerType);
         var layersCursor = map.Layers[uid, true];
         layersCursor.Reset();
         return layersCursor;
      }

      /// <summary>
      /// Maps one single layer kind to its ArcObjects interface GUID in braced "B" form. It returns
      /// null for any other value, or when setting UID.Value throws.
      /// </summary>
      private static UID GetLayerUid(ArcMapLayerType layerType)
      {
         string guid;
         switch (layerType)
         {
            case ArcMapLayerType.Any:
               // Any uses ILayer, so every layer of the map matches.
               guid = typeof(ILayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.DataLayer:
               guid = typeof(IDataLayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.FeatureLayer:
               guid = typeof(IFeatureLayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.GeoFeatureLayer:
               guid = typeof(IGeoFeatureLayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.GraphicsLayer:
               guid = typeof(IGraphicsLayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.GroupLayer:
               guid = typeof(IGroupLayer).GUID.ToString("B");
               break;
            case ArcMapLayerType.RasterLayer:
               guid = typeof(IRasterLayer).GUID.ToString("B");
               break;

            default:
               guid = null;
               break;
         }

         if (!string.IsNullOrEmpty(guid))
         {
            // A failure while building the UID is swallowed and reported to the caller as null.
            try
            {
               var uid = new UIDClass();
               uid.Value = guid;
               return uid;
            }
            catch (Exception)
            {
            }
         }

         return null;
      }

      /// <summary>
      /// Gets list of <see cref="ILayer"/> objects for <paramref name="map"/> of specific <paramref name="layerType"/>. 
      /// Note 1: <paramref name="map"/> and result are dependent.
      /// Note 2: Any ref can'be reused ouside a method results in COM exception.
     /// </summary>
      public static IEnumerable<ILayer> GetLayers(this IMap map, ArcMapLayerType layerType)
      {
         // Because this is an iterator, the null check runs only when enumeration starts, not at
         // the call site.
         if (map == null)
            throw new ArgumentNullException("map");

         // Combined kinds give the layers of each kind, each layer once, kind after kind.
         if (!Enum.IsDefined(typeof(ArcMapLayerType), layerType))
         {
            var seen = new HashSet<ILayer>();
            // Kinds are visited in the order Enum.GetValues returns them, which is ascending value
            // order. Any is skipped, so a combination yields only the kinds it names. The seen set
            // stops a layer that matches several requested kinds from being yielded twice.
            foreach (ArcMapLayerType single in Enum.GetValues(typeof(ArcMapLayerType)))
            {
               if (single != ArcMapLayerType.Any && (layerType & single) == single)
               {
                  foreach (var layer in GetLayers(map, single))
                  {
                     if (seen.Add(layer))
                        yield return layer;
                  }
               }
            }
            yield break;
         }

         IEnumLayer layersCursor = GetLayerCursor(map, layerType);
         if (layersCursor == null)
         {
            yield break;
         }

         // The finally block runs when the loop ends or when the caller disposes the enumerator
         // early, such as on a break out of foreach, so the COM cursor is always released once
         // enumeration has begun.
         try
         {
            layersCursor.Reset();
            ILayer layer = null;
            while ((layer = layersCursor.Next()) != null)
            {
               yield return layer;
            }
         }
         finally
         {
            CommonUtils.ReleaseComObject(layersCursor);
         }
      }

      /// <summary>
      /// Note 1: All workspaces are already opened.
      /// </summary>
      public static IList<IWorkspace> GetWorkspaces(this IMap map, IWorkspace workspaceToExclude)
      {
         if (map == null)
         {
            throw new ArgumentNullException("map");
         }

         // This one set both keeps out the excluded workspace and removes duplicates. Once a
         // workspace is added, its PathName joins the set, so two layers in the same geodatabase
         // give one entry, and the first layer's workspace object is the one kept.
         var workspaces = new List<IWorkspace>();
         var pathsOfExcludedWorkspace = new HashSet<string>();
         if (workspaceToExclude != null)
            pathsOfExcludedWorkspace.Add(workspaceToExclude.PathName);

         // Only geo feature layers are considered, including those nested in group layers; OfType
         // keeps those that are IFeatureLayer.
         foreach (var featureLayer in GetLayers(map, ArcMapLayerType.GeoFeatureLayer).OfType<IFeatureLayer>())
         {
            var workspace = GdbUtils.GetWorkspaceByFeatureClass(featureLayer.FeatureClass);
            if (workspace != null && !pathsOfExcludedWorkspace.Contains(workspace.PathName))
            {
               workspaces.Add(workspace);
               pathsOfExcludedWorkspace.Add(workspace.PathName);
            }
         }

         // A direct cast, so a map object that doesn't implement IStandaloneTableCollection causes
         // an InvalidCastException here.
         var standaloneTableCollection = (IStandaloneTableCollection) map;
         for (int i = 0; i < standaloneTableCollection.StandaloneTableCount; i++)
         {
            var standaloneTable = standaloneTableCollection.StandaloneTable[i];
            // Standalone tables whose Table is null are skipped, not passed to GdbUtils.
            if (standaloneTable.Table != null)
            {
               var workspace = GdbUtils.GetWorkspaceByTable(standaloneTable.Table);
               if (workspace != null && !pathsOfExcludedWorkspace.Contains(workspace.PathName))
               {
                  workspaces.Add(workspace);
                  pathsOfExcludedWorkspace.Add(workspace.PathName);
               }
            }
         }

         return workspaces;
      }

      public static void SelectFeature(this IFeatureLayer featureLayer, IFeature feature, bool addToExist)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (feature == null)
            throw new ArgumentNullException("feature");

         // Uses only the feature's OID, so the selection goes through the same bridge-based path
         // as the OID overloads.
         SelectFeature(featureLayer, feature.OID, addToExist);
      }

      public static void SelectFeature(this IFeatureLayer featureLayer, int oid, bool addToExist)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");

         // A single OID is wrapped in a one-item array and handled by the OID-list overload,
         // including its clearing and event rules.
         var oids = new[] { oid };
         SelectFeatures(featureLayer, oids, addToExist);
      }

      public static void SelectFeatures(this IFeatureLayer featureLayer, IQueryFilter queryFilter,
                                        esriSelectionResultEnum combinationMethod, bool justOne)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         // A null filter is a silent no-op here, while other overloads throw. This overload never
         // raises SelectionChanged, so callers must raise it themselves.
         if (queryFilter == null)
            return;

         var featureSelection = (IFeatureSelection) featureLayer;
         try
         {
            featureSelection.SelectFeatures(queryFilter, combinationMethod, justOne);
         }
         catch (COMException ex)
         {
            // unchecked is needed because 0x80040207 is above int.MaxValue and ErrorCode is a
            // signed HRESULT. Only that code becomes an ArgumentException that names the where
            // clause; any other COM error is rethrown with its original stack.
            if (ex.ErrorCode == unchecked((int) 0x80040207))
               throw new ArgumentException("Wrong where clause in queryFilter: " + queryFilter.WhereClause);
            throw;
         }
      }

      public static void SelectFeatures(this IFeatureLayer featureLayer, IEnumerable<IFeature> features,
                                        bool addToExist)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (features == null)
            throw new ArgumentNullException("features");

         // A deferred query: features without an OID are dropped, and the features are enumerated
         // only when the target overload calls ToArray.
         var oidsOnly = from feature in features
                        where feature.HasOID
                        select feature.OID;
         SelectFeatures(featureLayer, oidsOnly, addToExist);
      }

      /// <summary>
      /// Selects features by oids. 
      /// Note: this method uses AddList() from IGeoDatabaseBridge2, because method SelectFeatures caused problems with joins that resulted in incorrect selection (one feature is selected multiple times). 
      /// </summary>
      public static void SelectFeatures(this IFeatureLayer featureLayer, IEnumerable<int> featureOids,
                                        bool addToExist)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (featureOids == null)
            throw new ArgumentNullException("featureOids");

         var featureSelection = (IFeatureSelection) featureLayer;
         // When not adding to the selection, it is emptied first, and the OIDs are then appended
         // to the layer's SelectionSet by AddList.
         if (!addToExist)
            featureSelection.Clear();

         // ToArray enumerates the input once, and it supplies the array that AddList takes by ref.
         var oids = featureOids.ToArray();
         if (oids.Any())
         {
            IGeoDatabaseBridge2 geoDatabaseBridge = new GeoDatabaseHelperClass();
            geoDatabaseBridge.AddList(featureSelection.SelectionSet, ref oids);
         }

         // The event is raised when the selection was cleared or when something was added. For
         // example, addToExist true with an empty list changes nothing and raises no event.
         if (addToExist == false || oids.Any())
         {
            featureSelection.SelectionChanged();
         }
      }

      public static void SelectFeaturesFromExistingSelection(this IFeatureLayer featureLayer,
                                                              IEnumerable<int> featureOids)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (featureOids == null)
            throw new ArgumentNullException("featureOids");

         var featureSelection = (IFeatureSelection) featureLayer;
         // The And mode keeps only those already selected features whose OID is in the list. An
         // empty list would make that intersection empty, so the selection is cleared directly
         // instead of running a query.
         if (featureOids.Any())
         {
            IQueryFilter query = GdbUtils.CreateQueryFilter(String.Empty,
                                                            FogQueryConstructor.OidInList((ITable) featureLayer.FeatureClass,
                                                                                          featureOids));
            featureSelection.SelectFeatures(query, esriSelectionResultEnum.esriSelectionResultAnd, false);
            CommonUtils.ReleaseComObject(query);
         }
         else
         {
            featureSelection.Clear();
         }

         featureSelection.SelectionChanged();
      }

      /// <summary>
      /// Selection without modification - note that the method SelectFeatures(IQueryFilter queryFilter) does the selection modification)
      /// </summary>
      public static void SelectFeatures(this IFeatureLayer featureLayer, string idFieldName,
                                        IEnumerable<string> featureIds, esriSelectionResultEnum selectionMode,
                                        bool invers)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (idFieldName == null)
            throw new ArgumentNullException("idFieldName");
         if (featureIds == null)
            throw new ArgumentNullException("featureIds");

         var featureSelection = (IFeatureSelection) featureLayer;
         // New mode clears first, so an empty id list still leaves nothing selected.
         if (selectionMode == esriSelectionResultEnum.esriSelectionResultNew)
            featureSelection.Clear();

         // ToList fixes the items once, so both Any checks and the query builder see the same ids.
         featureIds = featureIds.ToList();
         if (featureIds.Any())
         {
            // Only a joined layer has its id field qualified; see QualifyFieldNameIfRequired.
            idFieldName = QualifyFieldNameIfRequired(idFieldName, featureLayer);
            string sqlCriteria = FogQueryConstructor.IdFieldInList(idFieldName, featureIds);
            if (invers)
            {
               // With invers set, the criteria are wrapped in NOT, so the features whose id is not
               // in the list are the ones combined into the selection.
               sqlCriteria = FogQueryConstructor.Not(sqlCriteria);
            }
            var queryFilter = GdbUtils.CreateQueryFilter(String.Empty, sqlCriteria);
            featureSelection.SelectFeatures(queryFilter, selectionMode, false);
            CommonUtils.ReleaseComObject(queryFilter);
         }

         // The event is raised for New and And whether or not ids were given. For Add, Subtract
         // and any other mode it is raised only when ids were given.
         if (selectionMode == esriSelectionResultEnum.esriSelectionResultNew ||
             selectionMode == esriSelectionResultEnum.esriSelectionResultAnd || featureIds.Any())
         {
            featureSelection.SelectionChanged();
         }
      }

      /// <summary>
      /// On a joined layer the query is against the joined field set, so an unqualified name is
      /// qualified with the feature class name in the workspace's own SQL syntax. A name that
      /// ParseColumnName already finds a table part in is returned unchanged. For example, ID on a
      /// join of a class named Parcels becomes the workspace's form of Parcels.ID.
      /// </summary>
      private static string QualifyFieldNameIfRequired(string fieldName, IFeatureLayer featureLayer)
      {
         if (featureLayer.FeatureClass == null)
            return fieldName;
         if (!featureLayer.HasJoin())
            return fieldName;

         var sqlSyntax = (ISQLSyntax) ((IDataset) featureLayer.FeatureClass).Workspace;
         string dummyDatabase, dummyOwner, dummyTable, dummyColumn;
         sqlSyntax.ParseColumnName(fieldName, out dummyDatabase, out dummyOwner, out dummyTable, out dummyColumn);
         if (!String.IsNullOrEmpty(dummyTable))
            return fieldName;

         return sqlSyntax.QualifyColumnName(GdbUtils.GetFeatureClassName(featureLayer.FeatureClass), fieldName);
      }

      /// <summary>
      /// Checks if a feature layer has any join implemented.
      /// </summary>
      public static bool HasJoin(this IFeatureLayer featureLayer)
      {
         bool isJoined = false;
         // Only layers that implement IFeatureLayerDefinition2 can report a join; any other layer
         // gives false.
         var featureLayerDefinition = featureLayer as IFeatureLayerDefinition2;
         if (featureLayerDefinition != null)
         {
            isJoined = featureLayerDefinition.RelationshipClass != null;
         }

         return isJoined;
      }

      /// <summary>
      /// A joined layer's display table is a RelQueryTable whose source may itself be a
      /// RelQueryTable for each further join. The walk compares each level's destination with
      /// destTable by reference and stops at the first plain table. A layer that isn't an
      /// IDisplayTable gives false.
      /// </summary>
      public static bool HasJoinFrom(this IFeatureLayer featureLayer, ITable destTable)
      {
         // find the correct relation in the join
         var displayTable = featureLayer as IDisplayTable;
         ITable table = displayTable?.DisplayTable;
         while (table is IRelQueryTable queryTable)
         {
            ITable destinationTable = queryTable.DestinationTable;
            table = queryTable.SourceTable;
            if (destinationTable == destTable)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Same walk as HasJoinFrom, outermost join first. Dictionary.Add throws ArgumentException if
      /// one destination table appears at two levels.
      /// </summary>
      public static IDictionary<ITable, IRelationshipClass> GetJoins(this IFeatureLayer featureLayer)
      {
         var displayTable = featureLayer as IDisplayTable;
         IDictionary<ITable, IRelationshipClass> tables = new Dictionary<ITable, IRelationshipClass>();
         ITable table = displayTable?.DisplayTable;
         while (table is IRelQueryTable queryTable)
         {
            ITable destinationTable = queryTable.DestinationTable;
            table = queryTable.SourceTable;
            tables.Add(destinationTable, queryTable.RelationshipClass);
         }
        
         return tables;
      }

      /// <summary>
      /// Uses Intersects as the default spatial relation, with no attribute condition.
      /// </summary>
      public static void SelectFeatures(this IFeatureLayer featureLayer, IGeometry geometry, bool addToExist)
      {
         SelectFeatures(featureLayer, geometry, addToExist, esriSpatialRelEnum.esriSpatialRelIntersects);
      }

      public static void SelectFeatures(this IFeatureLayer featureLayer, IGeometry geometry, bool addToExist, esriSpatialRelEnum spatialRelation, string additionalQuery = null)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (additionalQuery == null)
            additionalQuery = String.Empty;

         var featureSelection = (IFeatureSelection) featureLayer;
         // A null geometry with addToExist false clears the selection. A null geometry with
         // addToExist true changes nothing but still raises SelectionChanged. A non-null geometry
         // selects in New or Add mode according to addToExist.
         if (geometry == null && addToExist == false)
            featureSelection.Clear();
         else if (geometry != null)
         {
            // additionalQuery becomes the filter's where clause; a null value was turned into an
            // empty one, so then only the spatial test applies.
            IQueryFilter queryFilter = GdbUtils.CreateSpatialFilter(String.Empty, additionalQuery, geometry,
                                                                    featureLayer.FeatureClass.ShapeFieldName, spatialRelation);
            featureSelection.SelectFeatures(queryFilter, addToExist
                                                            ? esriSelectionResultEnum.esriSelectionResultAdd
                                                            : esriSelectionResultEnum.esriSelectionResultNew, false);
            CommonUtils.ReleaseComObject(queryFilter);
         }

         featureSelection.SelectionChanged();
      }

      public static void SelectFeaturesInsideFeatureClass(this IFeatureLayer inputFeatureLayer, IFeatureClass filterFeatureClass, esriSpatialRelEnum spatialRelation, string additionalQuery = null)
      {
         if (additionalQuery == null)
            additionalQuery = String.Empty;

         // Layers without selection support are skipped silently.
         var featureSelection = inputFeatureLayer as IFeatureSelection;
         if (featureSelection == null)
            return;
         // The selection is rebuilt from scratch: it is cleared once, then each filter feature
         // adds the input features matching the given spatial relation. An input feature matching
         // several filter features is added only once, because the selection is a set.
         featureSelection.Clear();

         // A null filter returns every feature of the filter class. Each shape is added through
         // the Add-mode overload, which raises SelectionChanged once per filter feature. An empty
         // filter class leaves the selection cleared with no event.
         var cursor = filterFeatureClass.Search(null, false);
         var feature = cursor.NextFeature();
         while (feature != null)
         {
            var geometry = feature.Shape;
            inputFeatureLayer.SelectFeatures(geometry, true, spatialRelation, additionalQuery);
            feature = cursor.NextFeature();
         }
      }
      
      public static void SelectFeatures(this IFeatureLayer featureLayer, IGeometry geometry,
                                        esriSelectionResultEnum combinationMethod)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (geometry == null)
            throw new ArgumentNullException("geometry");

         var featureSelection = (IFeatureSelection) featureLayer;
         var queryFilter = GdbUtils.CreateSpatialFilter(String.Empty, String.Empty, geometry,
                                                        featureLayer.FeatureClass.ShapeFieldName,
                                                        esriSpatialRelEnum.esriSpatialRelIntersects);
         // The combination mode is passed through unchanged, and the event is raised before the
         // filter is released.
         featureSelection.SelectFeatures(queryFilter, combinationMethod, false);
         featureSelection.SelectionChanged();
         CommonUtils.ReleaseComObject(queryFilter);
      }

      public static void ClearSelection(this IFeatureLayer featureLayer)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");

         var featureSelection = (IFeatureSelection) featureLayer;
         featureSelection.Clear();
         featureSelection.SelectionChanged();
      }

      public static void DeselectFeature(this IFeatureLayer featureLayer, int oid)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         var oids = new[] { oid };
         DeselectFeatures(featureLayer, oids);
      }

      public static void DeselectFeatures(this IFeatureLayer featureLayer, IEnumerable<IFeature> features)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (features == null)
            throw new ArgumentNullException("features");

         var oidsOnly = from feature in features
                        where feature.HasOID
                        select feature.OID;
         DeselectFeatures(featureLayer, oidsOnly);
      }

      public static void DeselectFeatures(this IFeatureLayer featureLayer, IEnumerable<int> featureOids)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         if (featureOids == null)
            throw new ArgumentNullException("featureOids");

         // Removal uses the bridge's RemoveList on the current SelectionSet. An empty list changes
         // nothing and raises no event.
         int[] oids = featureOids.ToArray();
         if (oids.Length > 0)
         {
            var featureSelection = (IFeatureSelection) featureLayer;
            IGeoDatabaseBridge2 geoDatabaseBridge = new GeoDatabaseHelperClass();
            geoDatabaseBridge.RemoveList(featureSelection.SelectionSet, ref oids);
            featureSelection.SelectionChanged();
         }
      }

      public static bool HasNotEmptySelection(this IFeatureLayer featureLayer, IQueryFilter queryFilter)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         try
         {
            // The answer is whether the first GetNext on a cursor built from the layer and the
            // filter succeeds. Any exception, including a failure to create the cursor, gives
            // false.
            using (
               FOGCursor cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, CursorOptions.All))
            {
               return cursor.GetNext();
            }
         }
         catch (Exception)
         {
         }

         return false;
      }

      public static bool HasNotEmptySelection(this IFeatureLayer featureLayer)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         // Counts the SelectionSet; a null selection set counts as zero.
         return featureLayer.GetSelectedFeatureCount() > 0;
      }

      public static int GetSelectedFeatureCount(this IFeatureLayer featureLayer)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         var featureSelection = (IFeatureSelection) featureLayer;
         if (featureSelection.SelectionSet == null)
            return 0;
         return featureSelection.SelectionSet.Count;
      }

      public static IEnumerable<int> GetSelectedOids(this IFeatureLayer featureLayer)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");

         // An iterator, so the null check is deferred until enumeration starts. IEnumIDs.Next
         // returns -1 once the ids run out, which ends the loop, and the enumerator is released in
         // finally even if the caller stops early.
         IEnumIDs enumSelection = null;
         try
         {
            ISelectionSet selectionSet = ((IFeatureSelection) featureLayer).SelectionSet;
            enumSelection = selectionSet.IDs;
            enumSelection.Reset();
            int id;
            while ((id = enumSelection.Next()) >= 0)
            {
               yield return id;
            }
         }
         finally
         {
            CommonUtils.ReleaseComObject(enumSelection);
         }
      }

      /// <summary>
      /// Two layers are equal when their names match and GdbUtils.Equals holds for their feature
      /// classes. A null on either side gives false, even when both are null.
      /// </summary>
      public static bool Equals(IFeatureLayer featureLayer1, IFeatureLayer featureLayer2)
      {
         return featureLayer1 != null && featureLayer2 != null && featureLayer1.Name == featureLayer2.Name &&
                GdbUtils.Equals(featureLayer1.FeatureClass, featureLayer2.FeatureClass);
      }

      public static string GetDisplayFieldName(this IFeatureLayer featureLayer)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         // The cast throws InvalidCastException for a layer that doesn't implement IFeatureLayer2.
         return ((IFeatureLayer2) featureLayer).DisplayField;
      }

      public static IGroupLayer CreateGroupLayer(string groupLayerName, bool visible, bool expanded)
      {
         if (groupLayerName == null)
            throw new ArgumentNullException("groupLayerName");
         return new GroupLayerClass
         {
            Name = groupLayerName,
            Visible = visible,
            Expanded = expanded
         };
      }

      /// <summary>
      /// Creates feature layer with name based on feature class name.
      /// </summary>
      public static IFeatureLayer CreateFeatureLayer(IFeatureClass featureClass)
      {
         // The feature class's alias name becomes the layer name.
         return CreateFeatureLayer(featureClass.AliasName, featureClass);
      }

      public static IFeatureLayer CreateFeatureLayer(string featureLayerName, IFeatureClass featureClass)
      {
         if (featureLayerName == null)
            throw new ArgumentNullException("featureLayerName");

         IFeatureLayer featureLayer;
         // Any failure while building the layer, including a null featureClass, gives null instead
         // of an exception. The renderer is chosen from the shape type before the class is
         // assigned.
         try
         {
            featureLayer = new FeatureLayerClass();
            featureLayer.SetDefaultRenderer(featureClass.ShapeType);
            featureLayer.FeatureClass = featureClass;
            featureLayer.Name = featureLayerName;
         }
         catch (Exception)
         {
            featureLayer = null;
         }

         return featureLayer;
      }

      /// <summary>
      /// Points and multipoints get a circle marker of size 5, and polylines a solid line of width
      /// 1. Polygons get a hollow fill with a solid outline of width 1. Any other shape type gets a
      /// renderer with no symbol set. The final cast throws if the layer isn't an IGeoFeatureLayer.
      /// </summary>
      public static void SetDefaultRenderer(this IFeatureLayer featureLayer, esriGeometryType shapeType)
      {
         if (featureLayer == null)
            throw new ArgumentNullException("featureLayer");
         var simpleRenderer = new SimpleRendererClass();
         if (shapeType == esriGeometryType.esriGeometryPoint || shapeType == esriGeometryType.esriGeometryMultipoint)
         {
            simpleRenderer.Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSCircle, 5.0, 0, 0, 0.0);
         }
         else if (shapeType == esriGeometryType.esriGeometryPolyline)
         {
            simpleRenderer.Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1.0, 0);
         }
         else if (shapeType == esriGeometryType.esriGeometryPolygon)
         {
            simpleRenderer.Symbol = GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSHollow, 0,
                                                                          GraphicalUtils.CreateSimpleLineSymbol(
                                                                             esriSimpleLineStyle.esriSLSSolid,
                                                                             1.0, 0));
         }
         ((IGeoFeatureLayer) featureLayer).Renderer = simpleRenderer;
      }
   }
}
