/*
 * Checks that FindGroupLayers picks out of a map only the group layers built on the comparison
 * geodatabase. CreateGroupWithLayerOf creates a geodatabase at a path, adds a point feature class
 * to it and wraps its layer in a group layer named after the database file. Two such groups from
 * databases in the same folder go into the map, and a search by the comparison path with a
 * trailing separator must return exactly its group.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Project.HystemExtran7.ModelComparison;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class ModelComparisonTests
    {
        private static IGroupLayer CreateGroupWithLayerOf(string databasePath)
        {
            IWorkspace workspace = GdbUtils.CreateWorkspace(databasePath);
            IFeatureClass changed = GdbUtils.CreateFeatureClass(workspace, "Schacht_changed", esriGeometryType.esriGeometryPoint, null);
            // The group is named after the database file only, for example Vergleich.gdb.
            IGroupLayer group = CartoUtils.CreateGroupLayer(Path.GetFileName(databasePath), true, true);
            group.Add(CartoUtils.CreateFeatureLayer(changed));
            return group;
        }

        [Fact]
        public void Only_the_group_layers_of_the_comparison_database_count_as_comparison_layers()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string comparisonPath = Path.Combine(folder, "Vergleich.gdb");
            IGroupLayer comparisonGroup = CreateGroupWithLayerOf(comparisonPath);
            IGroupLayer otherGroup = CreateGroupWithLayerOf(Path.Combine(folder, "Anderes.gdb"));
            IMap map = new MapClass();
            map.AddLayer(otherGroup);
            map.AddLayer(comparisonGroup);

            var found = He7ModelComparer.FindGroupLayers(comparisonPath + Path.DirectorySeparatorChar, map);

            // Assert.Single fails unless exactly one group is found, and Assert.Same requires it
            // to be the comparison group itself.
            Assert.Same(comparisonGroup, Assert.Single(found));
        }
    }
}
