/*
 * Cleans the breakline layer's topology as one undoable workspace edit. A dialog asks for a
 * tolerance, and the features are then processed in order: lines shorter than the tolerance are
 * deleted, vertices are snapped to vertices and then to segments, segments shared by several
 * features are removed, vertices are inserted at crossings, and the lines are simplified.
 * CleanBreaklineTopology drives CleanBreakLineToplogy2 under a progress dialog and aborts the edit
 * if any step throws. Duplicate removal keys each segment by a direction-independent
 * SimpleSegmentDefinition rounded to the spatial reference resolution, so segments that coincide
 * after snapping compare equal.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    public class CleanBreaklineTopologyTool
    {
        /// <summary>
        /// Supplies the workspace, the ArcMap application window and document, and the breakline
        /// layer, which is looked up by its layer name.
        /// </summary>
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Only CleanBreakLineToplogy uses this, for its two integrate passes.
        /// </summary>
        private readonly FogGeoprocessor m_fogGeoprocessor;

        public CleanBreaklineTopologyTool(IFogStructure structure)
        {
            m_structure = structure;
            m_fogGeoprocessor = new FogGeoprocessor();
        }


        public void CleanBreaklineTopology()
        {
            double distance;
            using (RemoveBreaklinesCloseToBuildingsForm form = new RemoveBreaklinesCloseToBuildingsForm(FogHelpCodes.RemoveBoundariesClosToBuildingsTool, false))
            {
                form.Text = Resources.CLEAN_BREAKLINE_TOPOLOGY_COMMAND;
                form.DistanceLabel = Resources.TOLERANCE;

                // The dialog's Distance value becomes the tolerance for every cleaning step.
                form.ShowDialog();

                // Cancelling returns before any edit operation is created, so there is nothing to
                // roll back.
                if (form.DialogResult != DialogResult.OK)
                {
                    return;
                }

                distance = form.Distance;
            }

            // All cleaning steps run inside this single edit operation, so the whole command is
            // committed or aborted as one unit.
            FogWorkspaceEditingOperation op = FogWorkspaceEditingOperation.Create(m_structure.Workspace);

            op.StartEditing();

            try
            {
                using (IFogProgressBar progress = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                {
                    progress.Initialize(Resources.CLEAN_BREAKLINE_TOPOLOGY_COMMAND, 100);
                    CleanBreakLineToplogy2(distance, progress);
                }
            }
            catch (Exception)
            {
                // Discards the changes made by the steps that already ran, then rethrows with the
                // original stack trace.
                op.AbortEditing();
                throw;
            }

            // Reached only when every step succeeded; the command name labels the committed
            // operation.
            op.StopEditing(Resources.CLEAN_BREAKLINE_TOPOLOGY_COMMAND);
            
            // Refreshes the table of contents and the map so that deleted and reshaped lines show
            // up at once.
            IMxDocument document = (IMxDocument)m_structure.Application.Document;
            document.UpdateContents();
            document.ActiveView.Refresh();
        }

        /// <summary>
        /// Runs two integrate passes on the breakline feature class: the first with the user
        /// tolerance, the second with the XY tolerance of the class's spatial reference.
        /// </summary>
        private void CleanBreakLineToplogy(double tolerance, IFogProgressBar progressBar)
        {
            IFogElement breaklinesElement = m_structure[StructureGeomLayers.Breaklines.ToString()];
            double defaultTolerance = ((ISpatialReferenceTolerance)((IGeoDataset)breaklinesElement.ESRIFeatureClass).SpatialReference).XYTolerance;

            progressBar.PrepareSimpleTaskSharing(2);

            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                m_fogGeoprocessor.IntegrateFeatureClass(breaklinesElement.ESRIFeatureClass, tolerance , progress);
            }

            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                m_fogGeoprocessor.IntegrateFeatureClass(breaklinesElement.ESRIFeatureClass, defaultTolerance, progress);
            }
        }


        /// <summary>
        /// The order of the steps matters. Short lines go first so that snapping cannot collapse
        /// them. Duplicates are removed only after both snapping steps have made overlapping
        /// segments coincide. Intersections are then noded, and simplification comes last.
        /// </summary>
        private void CleanBreakLineToplogy2(double tolerance, IFogProgressBar progressBar)
        {
            IFogElement breaklinesElement = m_structure[StructureGeomLayers.Breaklines.ToString()];

            // Splits the progress bar into shares, and each step below consumes one through
            // CreateShareCoverer.
            progressBar.PrepareSimpleTaskSharing(7);

            //1. Remove Too Short Breaklines
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                RemoveTooShortBreaklines(breaklinesElement.ESRIFeatureClass, tolerance, progress);
            }

            //2. Snap Vertices To Vertices - this could lead to Zero Length Lines for very short breaklines, but that should be taken care of in Remove Short Lines prior this tool
            SnapTool snapper = new SnapTool(m_structure);
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                snapper.SpapVerticesWithinFeatureClass(breaklinesElement.ESRIFeatureClass, tolerance, progress);
            }

            //3. Snap Vertices To Segments
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                snapper.SpapVerticesToSegmentsWithinFeatureClass(breaklinesElement.ESRIFeatureClass, tolerance, progress);
            }


            //4. Remove Duplicate Segments
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                // This step needs no tolerance: it compares segment end points rounded to the
                // spatial reference resolution.
                RemoveDuplicateSegments(breaklinesElement.ESRIFeatureClass, progress);
            }


            //5. Insert Vertices At Segment Intersections
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                snapper.InsertVerticesAtSegmentIntersections(breaklinesElement.ESRIFeatureClass, progress);
            }

            //6. Simplify
            SimplifyTool simplifier = new SimplifyTool(m_structure);
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                simplifier.SimplifyFeatureClass(breaklinesElement.ESRIFeatureClass, tolerance, true, progress);
            }

        }

        /// <summary>
        /// Deletes every segment that also occurs in a feature with a lower OID, so each shared
        /// segment survives only in its lowest-OID owner. Features whose segments are all removed
        /// are deleted.
        /// </summary>
        private void RemoveDuplicateSegments(IFeatureClass featureClass, IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(2);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(featureClass, null))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    //just used to remove duplicate vertices to so that there should be no duplicate lines
                    GeometryUtils.Simplify(feature.Shape, true);
                    // Writes the simplified shape back before the segments are collected, so the
                    // collection pass sees the cleaned vertices.
                    cursor.UpdateCurrent();
                }
            }

            Dictionary<SimpleSegmentDefinition, List<int>> segments = new Dictionary<SimpleSegmentDefinition, List<int>>();
            // The resolution is the grid size to which SimpleSegmentDefinition rounds coordinates
            // before comparing them.
            double resolution = ((ISpatialReferenceResolution)((IGeoDataset)featureClass).SpatialReference).get_XYResolution(true);
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
                {
                    progress.Initialize(progressBar.Message, featureClass.FeatureCount(null));
                    foreach(IFeature feature in cursor.Features)
                    {
                        // Empty or null shapes have no segments and are not counted as owners.
                        if(GeometryUtils.IsNullOrEmpty(feature.Shape))
                        {
                            continue;
                        }

                        ISegmentCollection segColl = (ISegmentCollection)feature.Shape;

                        for (int i = 0; i < segColl.SegmentCount; i++)
                        {
                            ISegment segment = segColl.get_Segment(i);
                            SimpleSegmentDefinition def = new SimpleSegmentDefinition(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y, resolution);
                            if (!segments.ContainsKey(def))
                            {
                                segments[def] = new List<int>();
                            }
                            // An OID is added once per occurrence, so a feature that holds the
                            // same segment twice appears twice in the list.
                            segments[def].Add(feature.OID);
                        }
                        progress.Step();
                    }

                }
            }
            

            foreach(List<int> list in segments.Values)
            {
                // Sorting puts the lowest OID first, which makes the choice of the kept owner
                // independent of cursor order.
                list.Sort();
            }

            Dictionary<int, HashSet<SimpleSegmentDefinition>> fidsNeedingCheckIfLineStringGeom = new Dictionary<int, HashSet<SimpleSegmentDefinition>>();
            foreach (KeyValuePair<SimpleSegmentDefinition, List<int>> pair in segments)
            {
                List<int> fidsList = pair.Value;
                if(fidsList.Count < 2)
                {
                    continue;
                }

                // Every entry after the first loses the segment. For example, a segment owned by
                // OIDs [4, 9, 12] is marked for removal from features 9 and 12. With [5, 5] the
                // second 5 marks feature 5 itself.
                for(int i = 1; i < fidsList.Count; i++)
                {
                    int fid = fidsList[i];
                    if (!fidsNeedingCheckIfLineStringGeom.ContainsKey(fid))
                    {
                        fidsNeedingCheckIfLineStringGeom[fid] = new HashSet<SimpleSegmentDefinition>();
                    }
                    fidsNeedingCheckIfLineStringGeom[fid].Add(pair.Key);
                }
            }

            // No segment is shared, so no feature needs rebuilding.
            if( fidsNeedingCheckIfLineStringGeom.Count < 1)
            {
                return;
            }

            string whereClause = FogQueryConstructor.OidInList((ITable)featureClass, fidsNeedingCheckIfLineStringGeom.Keys);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(String.Empty, whereClause);
            using (IFogProgressBar progress = progressBar.CreateShareCoverer())
            {
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(featureClass, filter))
                {
                    progress.Initialize(progressBar.Message, featureClass.FeatureCount(filter));
                    foreach (IFeature feature in cursor.Features)
                    {
                        HashSet<SimpleSegmentDefinition> thisSet = fidsNeedingCheckIfLineStringGeom[feature.OID];

                        // Works on a copy, so the stored shape stays untouched until the rebuilt
                        // polyline replaces it.
                        IGeometry geom = feature.ShapeCopy;
                        IPolyline multiPath = new PolylineClass()
                        {
                            SpatialReference = geom.SpatialReference
                        };
                        IGeometryCollection newGeomColl = (IGeometryCollection)multiPath;

                        IPath path = new PathClass();

                        ISegmentCollection segColl = (ISegmentCollection)geom;
                        // NaN means no segment has been kept yet, so the first kept segment never
                        // starts a new part.
                        double x = double.NaN;
                        double y = double.NaN;
                        for (int i = 0; i < segColl.SegmentCount; i++)
                        {
                            ISegment segment = segColl.get_Segment(i);
                            SimpleSegmentDefinition def = new SimpleSegmentDefinition(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y, resolution);
                            // Membership uses the same rounded equality as the collection pass, so
                            // every occurrence of a marked segment in this feature is dropped.
                            if (thisSet.Contains(def))
                            {
                                continue;
                            }

                            if (!double.IsNaN(x) || !double.IsNaN(y))
                            {
                                // This is an exact coordinate comparison. When a removed segment
                                // leaves a gap, a new part starts. For example, from A-B, B-C and
                                // C-D with B-C removed, the result has the parts [A-B] and [C-D].
                                if(segment.FromPoint.X != x || segment.FromPoint.Y != y)
                                {
                                    newGeomColl.AddGeometry(path);
                                    path = new PathClass();
                                }
                            }

                            ISegmentCollection pathBuilder = (ISegmentCollection)path;
                            pathBuilder.AddSegment(segment);

                            x = segment.ToPoint.X;
                            y = segment.ToPoint.Y;
                        }
                        // The last path is added even when it is empty, and the emptiness test
                        // below catches that case.
                        newGeomColl.AddGeometry(path);

                        if (GeometryUtils.IsNullOrEmpty(multiPath))
                        {
                            // Every segment of this feature was a duplicate, so the whole feature
                            // goes.
                            cursor.DeleteCurrent();
                        }
                        else
                        {
                            feature.Shape = multiPath;
                            cursor.UpdateCurrent();
                        }

                        progress.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Value key for a segment. End points are rounded to multiples of Resolution and ordered
        /// so that A-B and B-A compare equal. The stored coordinates stay unrounded.
        /// </summary>
        private class SimpleSegmentDefinition
        {
            public SimpleSegmentDefinition(double x1, double y1, double x2, double y2, double resulution)
            {
                this.X1 = x1;
                this.Y1 = y1;
                this.X2 = x2;
                this.Y2 = y2;
                // A zero or negative resolution falls back to 0.0001, which avoids division by
                // zero in the rounded properties.
                this.Resolution = resulution > double.Epsilon ? resulution : 0.0001;

                // The end points are exchanged unless X1 is already the smaller rounded x, or the
                // x values tie and Y1 is the smaller rounded y. For example, (10,5)-(2,1) with
                // resolution 0.001 gives 10000 > 2000, so the stored segment becomes (2,1)-(10,5).
                bool swap = true;
                if (X1Long > X2Long)
                {
                    swap = false;
                }
                else if (X2Long == X1Long)
                {
                    swap = Y2Long > Y1Long;
                }

                if (!swap)
                {
                    double tempX = X1;
                    double tempY = Y1;

                    X1 = X2;
                    Y1 = Y2;

                    X2 = tempX;
                    Y2 = tempY;
                }
            }

            public double X1
            {
                get;
            }

            public double Y1
            {
                get;
            }

            public double X2
            {
                get;
            }

            public double Y2
            {
                get;
            }

            public double Resolution
            {
                get;
            }

            private long X1Long
            {
                get
                {
                    // Math.Round uses banker's rounding by default. With resolution 0.0001, both
                    // 1.00004 and 0.99996 map to 10000 and so count as the same coordinate.
                    return (long)Math.Round(X1 / Resolution, 0);
                }
            }

            private long Y1Long
            {
                get
                {
                    return (long)Math.Round(Y1 / Resolution, 0);
                }
            }

            private long X2Long
            {
                get
                {
                    return (long)Math.Round(X2 / Resolution, 0);
                }
            }

            private long Y2Long
            {
                get
                {
                    return (long)Math.Round(Y2 / Resolution, 0);
                }
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // The cast throws for objects of any other type, so this type is meant only to be
                // compared with itself, as it is in the dictionaries above.
                SimpleSegmentDefinition other = (SimpleSegmentDefinition)obj;
                return this.X1Long == other.X1Long && this.Y1Long == other.Y1Long && X2Long == other.X2Long && Y2Long == other.Y2Long;
            }

            public override int GetHashCode()
            {
                // The hash is built from the same four rounded values that Equals compares, so
                // equal keys always land in the same dictionary bucket.
                return string.Format("{0},{1},{2},{3}", X1Long, Y1Long, X2Long, Y2Long).GetHashCode();
            }
        }
        
        /// <summary>
        /// Deletes breaklines that are empty or strictly shorter than the limit; a line whose
        /// length equals the limit is kept. The shape is cast to IPolyline, so the class must hold
        /// polylines.
        /// </summary>
        private void RemoveTooShortBreaklines(IFeatureClass featureClass, double limit, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, featureClass.FeatureCount(null));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(featureClass, null))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    bool doRemove = false;
                    // Empty shapes would otherwise fail the length cast and would give the later
                    // steps nothing to work on.
                    if(GeometryUtils.IsNullOrEmpty(feature.Shape))
                    {
                        doRemove = true;
                    }
                    else if(((IPolyline)feature.Shape).Length < limit)
                    {
                        doRemove = true;
                    }

                    if(doRemove)
                    {
                        cursor.DeleteCurrent();
                    }

                    progressBar.Step();
                }
            }
        }
    }
}
