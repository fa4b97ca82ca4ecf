/*
 * Builds eight unit squares around an empty middle square in a scratch polygon class. It then runs
 * a FogTopologyGapRule validator over that class and expects exactly one gap error, whose area is
 * 1. A host is created and started first, and an ApplicationContext is built over its application,
 * before the rule is validated.
 */
using System;
using System.Linq;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Topology;
using FOG.Project.Topology.Rules;
using Xunit;

namespace FOG.Tests.Project
{
    public class TopologyGapRuleTests
    {
        [Fact]
        public void A_hole_smaller_than_the_rules_area_between_catchments_is_one_gap_error()
        {
            // The validator names the classes through the map of the host's application.
            Host host = Host.Create(null);
            host.StartExtensions(false);
            // The instance is not kept; only its construction over the host's application is
            // needed here.
            new ApplicationContext(host.Application);
            ISpatialReference spatialReference = new UnknownCoordinateSystemClass();
            ((ISpatialReferenceTolerance)spatialReference).XYTolerance = 0.001;
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass areas = GdbUtils.CreateFeatureClass(workspace, "Areas", esriGeometryType.esriGeometryPolygon, spatialReference);
            // Eight unit squares around an empty middle square: a hole of 1 m², under the rule's 5 m².
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 3; y++)
                {
                    // Skipping (1,1) leaves the hole from (1,1) to (2,2), a single unit square.
                    if (x == 1 && y == 1) continue;
                    IFeature feature = areas.CreateFeature();
                    // Corners run (x,y), (x,y+1), (x+1,y+1), (x+1,y): clockwise, the orientation
                    // ArcObjects uses for outer rings.
                    feature.Shape = GeometryUtils.CreatePolygon(spatialReference,
                        GeometryUtils.CreatePoint(x, y), GeometryUtils.CreatePoint(x, y + 1),
                        GeometryUtils.CreatePoint(x + 1, y + 1), GeometryUtils.CreatePoint(x + 1, y));
                    feature.Store();
                }
            var rule = new FogTopologyGapRule { Classes = new IFogTopologyFeatureClass[] { new FogTopologyFeatureClass { FeatureClass = areas } } };

            // No first argument is given; intersections are computed by the QuickIntersection
            // implementation.
            IFogTopologyRuleValidator validator = rule.CreateValidator(null, new QuickIntersectionClassConstructor());
            validator.Validate();

            IFogTopologyError error = Assert.Single(validator.Errors);
            // Math.Abs ignores the sign the area takes from ring orientation; the match is to six
            // decimal places.
            Assert.Equal(1.0, Math.Abs(((IArea)error.Shape).Area), 6);
        }
    }
}
