/*
 * Checks that a class events wrapper passes create, change and delete notifications for features
 * of one class to its handlers. It also checks that disposing the wrapper stops further
 * notifications.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.Events;
using Xunit;

namespace FOG.Tests.Common
{
    public class ObjectClassEventsTests
    {
        [Fact]
        public void Created_changed_and_deleted_features_reach_the_class_events()
        {
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass points = GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
            var seen = new List<string>();
            // Handlers fire only while the wrapper lives. The feature stored after the using block
            // must add no entry, so seen holds exactly the three events of OID 1.
            using (var events = new FogObjectClassEvents(points))
            {
                events.OnCreate += obj => seen.Add("create " + obj.OID);
                events.OnChange += obj => seen.Add("change " + obj.OID);
                events.OnDelete += obj => seen.Add("delete " + obj.OID);

                // The first Store of a new feature counts as the create, and the second Store,
                // after the shape changes, counts as the change.
                IFeature feature = points.CreateFeature();
                feature.Shape = GeometryUtils.CreatePointAsIs(1, 1);
                feature.Store();
                feature.Shape = GeometryUtils.CreatePointAsIs(2, 2);
                feature.Store();
                feature.Delete();
            }
            IFeature afterRelease = points.CreateFeature();
            afterRelease.Shape = GeometryUtils.CreatePointAsIs(3, 3);
            afterRelease.Store();

            Assert.Equal(new[] { "create 1", "change 1", "delete 1" }, seen);
        }
    }
}
