/*
 * Gives every Bauwerk feature a rectangular polygon built from the elements linked to it.
 * GetBauwerkElements reads BauwerkKnoten and BauwerkKante into maps from Bauwerk name to element
 * names, and GetGeometries loads the shapes of just those Schacht and Haltung features.
 * UpdateBauwerkGeometries then sets each Bauwerk to the combined envelope of its elements, widened
 * by 10 on every side. A Bauwerk with no located element gets a shared placeholder square, which
 * GetDummyGeometry builds once on first need, either beside all Schacht features or at the origin.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    class HE85CreateBauwerkGeometrieTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Properties.Resources.TASK_CREATE_BAUWERK_GEOMETRY; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // The task is skipped when the recorded pre-update version is 87 or higher, and
                // runs when no version is recorded.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 87)
                {
                    return;
                }
            }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            // Both link tables must exist, or a FogValidationException ends the task before any
            // geometry is changed.
            var manholeByBauwerk = GetBauwerkElements(existingDatasets, "BauwerkKnoten", "Knoten");
            var pipeByBauwerk = GetBauwerkElements(existingDatasets, "BauwerkKante", "Kante");

            // Elemnte der Bauwerke sammeln (kann im Grunde auch nur ein aber sicherheitshalber alle)
            var manholeNames = new HashSet<string>();
            // The union of all linked names limits the later Schacht and Haltung queries to
            // features that some Bauwerk actually uses.
            foreach (var bauwerk in manholeByBauwerk.Values)
            {
                manholeNames.UnionWith(bauwerk);
            }

            var pipeNames = new HashSet<string>();
            foreach (var bauwerk in pipeByBauwerk.Values)
            {
                pipeNames.UnionWith(bauwerk);
            }

            // Geometrien der Elemente sammeln
            var manholeGeometries = GetGeometries(existingDatasets, "Schacht", manholeNames);
            // These maps are keyed by the features' Name values, so they can be matched against
            // the link sets.
            var pipeGoemetries = GetGeometries(existingDatasets, "Haltung", pipeNames);

            UpdateBauwerkGeometries(existingDatasets, manholeByBauwerk, pipeByBauwerk, manholeGeometries, pipeGoemetries);

        }

        /// <summary>
        /// Builds a map from each non-empty Bauwerk value to the set of non-empty values in the
        /// given field. For example, rows (B1,K1), (B1,K2), (B1,empty) give {B1: {K1, K2}}, and
        /// repeated pairs collapse in the set.
        /// </summary>
        Dictionary<string, HashSet<string>> GetBauwerkElements(IDictionary<string, IDataset> existingDatasets, string datasetName, string fieldName)
        {
            Dictionary<string, HashSet<string>> elements = new Dictionary<string, HashSet<string>>();
            IDataset dataset;
            if (!existingDatasets.TryGetValue(datasetName, out dataset))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetName));

            var table = (ITable)dataset;
            var colBauwerk = table.FindField("Bauwerk");
            var colManhole = table.FindField(fieldName);

            using (var reader = FOGCursor.MakeSearchCursor(table, null, true))
            {
                foreach (var row in reader.Rows)
                {
                    var bauwerk = (string)GdbUtils.GetRowValue(row, colBauwerk);
                    var manhole = (string)GdbUtils.GetRowValue(row, colManhole);

                    // Rows without a Bauwerk are ignored, but a Bauwerk whose element is empty
                    // still gets an entry with an empty set.
                    if (!string.IsNullOrEmpty(bauwerk))
                    {

                        if (!elements.ContainsKey(bauwerk))
                            elements.Add(bauwerk, new HashSet<string>());

                        if (!string.IsNullOrEmpty(manhole))
                            elements[bauwerk].Add(manhole);
                    }
                }
            }
            return elements;
        }

        /// <summary>
        /// Returns a map from Name to a copy of each feature's shape. A null names set reads the
        /// whole class without a filter, and an empty set returns an empty map without opening a
        /// cursor.
        /// </summary>
        Dictionary<string, IGeometry> GetGeometries(IDictionary<string, IDataset> existingDatasets, string datasetName, HashSet<string> names)
        {
            Dictionary<string, IGeometry> result = new Dictionary<string, IGeometry>();

            IDataset dataset;
            if (!existingDatasets.TryGetValue(datasetName, out dataset))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetName));

            var fc = (IFeatureClass)dataset;

            IQueryFilter queryfilter = null;
            if (names != null)
            {
                if (!names.Any())
                    return result;

                // The filter keeps only features whose Name is in the given set.
                string whereClause = FogQueryConstructor.IdFieldInList("Name", names);
                queryfilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            }

            var nameCol = fc.FindField("Name");

            using (var reader = FOGCursor.MakeSearchCursor(fc, queryfilter, true))
            {
                foreach (var feature in reader.Features)
                {
                    var value = (string)GdbUtils.GetRowValue(feature, nameCol);
                    // If two features share a Name, the shape of the one read last is kept.
                    result[value] = feature.ShapeCopy;
                }
            }
            return result;
        }

        /// <summary>
        /// Rewrites the shape of every Bauwerk feature, matching each one by its Name against the
        /// two link maps.
        /// </summary>
        void UpdateBauwerkGeometries(IDictionary<string, IDataset> existingDatasets, Dictionary<string, HashSet<string>> manholeByBauwerk, Dictionary<string, HashSet<string>> pipeByBauwerk, Dictionary<string, IGeometry> manholeGeometries, Dictionary<string, IGeometry> pipeGoemetries)
        {
            IDataset dataset;
            if (!existingDatasets.TryGetValue("Bauwerk", out dataset))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, "Bauwerk"));

            var fc = (IFeatureClass)dataset;

            var nameCol = fc.FindField("Name");

            // Built lazily and shared, so the full Schacht scan in GetDummyGeometry happens at
            // most once and only if some Bauwerk needs it.
            IGeometry dummyGeometry = null;

            // bauwerk weiterbearbeiten
            using (var updater = FOGCursor.MakeUpdateCursor(fc, null))
            {
                foreach (var feature in updater.Features)
                {
                    //Hier muss es kein Spatialfilter geben, wir gehen jetzt davon aus das die Inkubaenz gewahrt wurde.
                    var name = (string)GdbUtils.GetRowValue(feature, nameCol);

                    // Reset for each feature; both AdjustEnvelope calls accumulate into it by ref,
                    // so it ends up covering both the Schacht and the Haltung elements.
                    IEnvelope envelope = null;

                    // Schaechte durchwanden und Parameter Envelope anpassen
                    AdjustEnvelope(ref envelope, name, manholeByBauwerk, manholeGeometries);
                    AdjustEnvelope(ref envelope, name, pipeByBauwerk, pipeGoemetries);

                    if (envelope != null)
                    {
                        // Expanding by 10 with no ratio moves each side outward by 10. For
                        // example, x from 100 to 150 becomes 90 to 160.
                        envelope.Expand(10, 10, false);
                        var polygon = GeometryUtils.CreateRectanglePolygon(envelope);
                        feature.Shape = polygon;
                    }
                    else
                    {
                        // A Bauwerk with no link entry, or whose linked names match no loaded
                        // geometry, reaches this branch.
                        if (dummyGeometry == null)
                            dummyGeometry = GetDummyGeometry(existingDatasets);
                        feature.Shape = dummyGeometry;
                    }
                    updater.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Grows the envelope by the envelope of every linked element that has a loaded geometry,
        /// and silently skips names that have none.
        /// </summary>
        void AdjustEnvelope(ref IEnvelope envelope, string name, Dictionary<string, HashSet<string>> elementByBauwerk, Dictionary<string, IGeometry> elementGeometries)
        {
            if (elementByBauwerk.ContainsKey(name))
            {
                foreach (string element in elementByBauwerk[name])
                {
                    if (elementGeometries.ContainsKey(element))
                    {
                        var geometry = elementGeometries[element];
                        // The first geometry found starts the envelope, and later ones are merged
                        // into it with Union.
                        if (envelope == null)
                            envelope = geometry.Envelope;
                        else
                            envelope.Union(geometry.Envelope);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a 20 by 20 square whose centre lies 20 below and to the left of the lower-left
        /// corner of all Schacht envelopes combined. For example, XMin 500 and YMin 300 give the
        /// centre (480,280) and a square spanning 470 to 490 by 270 to 290. With no Schacht
        /// features, the square spans -10 to 10 around (0,0).
        /// </summary>
        IGeometry GetDummyGeometry(IDictionary<string, IDataset> existingDatasets)
        {
            var manholeGeometries = GetGeometries(existingDatasets, "Schacht", null);

            IEnvelope envMinOrigin = null;
            IPoint originCorner = null;
            if (manholeGeometries.Any())
            {
                foreach (var ge in manholeGeometries.Values)
                {
                    if (envMinOrigin == null)
                        envMinOrigin = ge.Envelope;
                    else
                        envMinOrigin.Union(ge.Envelope);
                }

                var xOrigin = envMinOrigin.XMin - 20;
                var yOrigin = envMinOrigin.YMin - 20;
                originCorner = GeometryUtils.CreatePoint(xOrigin, yOrigin);
            }
            else
            {
                originCorner = GeometryUtils.CreatePoint(0, 0);
            }

            // The envelope of a single point has no size, so expanding it by 10 on each side gives
            // the 20 by 20 square.
            var polygon = originCorner.Envelope;
            polygon.Expand(10, 10, false);

            return GeometryUtils.CreateRectanglePolygon(polygon);
        }
    }
}
