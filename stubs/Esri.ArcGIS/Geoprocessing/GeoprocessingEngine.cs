// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (GeoprocessingEngine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// What tools share: the internal layers tools make by name, opening inputs given as objects,
    /// layer names or catalog paths, and making output feature classes and tables.
    /// </summary>
    public static class GeoprocessingEngine
    {
        private static readonly Dictionary<string, IFeatureLayer> s_layers = new Dictionary<string, IFeatureLayer>(StringComparer.OrdinalIgnoreCase);

        internal static void AddLayer(string name, IFeatureLayer layer)
        {
            lock (s_layers) s_layers[name] = layer;
        }

        internal static void RemoveLayer(string name)
        {
            lock (s_layers) s_layers.Remove(name);
        }

        /// <summary>Splits "a ; b" into its inputs.</summary>
        internal static List<object> Inputs(object value)
        {
            if (value is string text)
                return text.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).Cast<object>().ToList();
            if (value is System.Collections.IEnumerable list && !(value is string))
                return list.Cast<object>().ToList();
            return new List<object> { value };
        }

        /// <summary>A feature class, table or raster at a catalog path: "workspace\name".</summary>
        public static object OpenDataset(string catalogPath)
        {
            lock (s_layers)
                if (s_layers.TryGetValue(catalogPath, out var layer)) return layer;
            SplitPath(catalogPath, out string workspacePath, out string name);
            // Only a layer registered under this path (ignoring case) or a table in a workspace
            // already known in memory is found, and anything else gives null, because nothing is
            // read from disk as ArcGIS would for a shapefile or geodatabase.
            if (workspacePath == null || !MemoryWorkspace.IsKnown(workspacePath)) return null;
            var workspace = MemoryWorkspace.ForPath(workspacePath, esriWorkspaceType.esriLocalDatabaseWorkspace, null);
            return workspace.FindTable(name);
        }

        internal static void SplitPath(string catalogPath, out string workspacePath, out string name)
        {
            string normalized = catalogPath.Replace('/', '\\');
            int cut = normalized.LastIndexOf('\\');
            workspacePath = cut < 0 ? null : catalogPath.Substring(0, cut);
            name = cut < 0 ? catalogPath : catalogPath.Substring(cut + 1);
            if (name.EndsWith(".shp", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 4);
        }

        /// <summary>The feature layer an input names, with its definition expression.</summary>
        internal static IFeatureLayer ResolveLayer(object input)
        {
            switch (input)
            {
                case IFeatureLayer layer:
                    return layer;
                case IFeatureClass featureClass:
                    return new FeatureLayerClass { FeatureClass = featureClass, Name = ((IDataset)featureClass).Name };
                case string text:
                    var opened = OpenDataset(text);
                    if (opened is IFeatureLayer found) return found;
                    if (opened is IFeatureClass fc) return new FeatureLayerClass { FeatureClass = fc, Name = ((IDataset)fc).Name };
                    throw new ArgumentException("The input " + text + " does not exist.");
                default:
                    throw new ArgumentException("The input is not a feature layer or feature class.");
            }
        }

        /// <summary>
        /// The features a tool takes from a layer: its selected ones when it has a selection, else
        /// all that pass its definition expression.
        /// </summary>
        internal static List<IFeature> Features(IFeatureLayer layer)
        {
            var features = new List<IFeature>();
            var selection = (layer as IFeatureSelection)?.SelectionSet;
            var selected = new HashSet<int>();
            if (selection != null && selection.Count > 0)
            {
                var ids = selection.IDs;
                for (int id = ids.Next(); id != -1; id = ids.Next()) selected.Add(id);
            }
            var cursor = layer.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                if (selected.Count == 0 || selected.Contains(feature.OID)) features.Add(feature);
            return features;
        }

        internal static MemoryWorkspace OutputWorkspace(string catalogPath, bool overwrite, out string name)
        {
            SplitPath(catalogPath, out string workspacePath, out name);
            if (workspacePath == null) throw new ArgumentException("The output " + catalogPath + " names no workspace.");
            if (!MemoryWorkspace.IsKnown(workspacePath) && !Directory.Exists(workspacePath.Replace('\\', Path.DirectorySeparatorChar)))
                throw new ArgumentException("The output workspace " + workspacePath + " does not exist.");
            // A folder that exists on disk is accepted, but the output still goes to an in-memory
            // workspace of the local database type, so no shapefile is written there as ArcGIS
            // would write one.
            var workspace = MemoryWorkspace.ForPath(workspacePath, esriWorkspaceType.esriLocalDatabaseWorkspace, null);
            var existing = workspace.FindTable(name);
            if (existing != null)
            {
                if (!overwrite) throw new ArgumentException("The output " + catalogPath + " exists already.");
                ((IDataset)existing).Delete();
            }
            return workspace;
        }

        internal static IFeatureClass CreateFeatureClass(string catalogPath, bool overwrite, IEnumerable<IField> attributeFields, esriGeometryType shapeType, ISpatialReference spatialReference)
        {
            var workspace = OutputWorkspace(catalogPath, overwrite, out string name);
            var fields = new FieldsClass();
            // The object id field is always named OBJECTID, even where ArcGIS would name it FID,
            // as it does for a shapefile output.
            fields.AddField(new FieldClass { Name = "OBJECTID", Type = esriFieldType.esriFieldTypeOID, IsNullable = false, Editable = false });
            fields.AddField(new FieldClass
            {
                Name = "Shape",
                Type = esriFieldType.esriFieldTypeGeometry,
                GeometryDef = new GeometryDefClass { GeometryType = shapeType, SpatialReference = spatialReference },
            });
            foreach (var field in attributeFields)
                if (fields.FindField(field.Name) < 0) fields.AddField(field);
            return workspace.CreateFeatureClass(name, fields, null, null, esriFeatureType.esriFTSimple, "Shape", null);
        }

        /// <summary>The attribute fields of a feature class: neither object id nor shape.</summary>
        internal static IEnumerable<IField> AttributeFields(IFeatureClass featureClass)
        {
            for (int i = 0; i < featureClass.Fields.FieldCount; i++)
            {
                var field = featureClass.Fields.get_Field(i);
                if (field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry) yield return field;
            }
        }

        internal static IField CopyField(IField field, string newName)
        {
            var copy = (FieldClass)((IClone)field).Clone();
            copy.Name = newName;
            copy.AliasName = newName;
            copy.Required = false;
            copy.IsNullable = true;
            return copy;
        }

        internal static void CopyAttributes(IFeature source, IFeatureBuffer target, string prefix = null)
        {
            for (int i = 0; i < source.Fields.FieldCount; i++)
            {
                var field = source.Fields.get_Field(i);
                if (field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry) continue;
                int target_ = target.Fields.FindField((prefix ?? string.Empty) + field.Name);
                if (target_ < 0 && prefix != null) target_ = target.Fields.FindField(field.Name);
                if (target_ >= 0 && target.Fields.get_Field(target_).Type != esriFieldType.esriFieldTypeOID) target.set_Value(target_, source.get_Value(i));
            }
        }
    }
}
