/*
 * Computes bounding extents of a loaded object model for two domains, the node network and the
 * drained areas. Each method starts a fresh result, adds one rectangle per usable object through
 * AddExtent, and calls UpdateExtent once before returning it. ObjectModel must be set before
 * either method is called.
 */
using System;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
    internal class He7NativeObjectModelExtentEvaluator
    {
        public IHe7NativeObjectModel ObjectModel { get; set; }


        public FeatureClassExtentAnalysisResult GetNetworkDomainExtent()
        {
            FeatureClassExtentAnalysisResult result = new FeatureClassExtentAnalysisResult();
            foreach (var node in ObjectModel.GetList<KnotenDO>())
            {
                // Up and down both take the same node coordinates, so each node adds a zero-size
                // rectangle at its own position.
                double? xUp = node.XKoordinate;
                double? yUp = node.YKoordinate;
                double? xDown = node.XKoordinate;
                double? yDown = node.YKoordinate;
                // A node that lacks either coordinate is skipped and adds nothing.
                if (xUp.HasValue && xDown.HasValue && yUp.HasValue && yDown.HasValue)
                {
                    result.AddExtent(xUp.Value, yUp.Value, xDown.Value, yDown.Value);
                }
            }
            // Runs once after all rectangles are added, and also when no node had usable
            // coordinates.
            result.UpdateExtent();
            return result;
        }


        public FeatureClassExtentAnalysisResult GetAreaDomainExtent()
        {
            FeatureClassExtentAnalysisResult result = new FeatureClassExtentAnalysisResult();
            foreach (var area in ObjectModel.GetList<FlaecheDO>())
            {
                // Areas with no pipe, or whose pipe lacks either end manhole, are skipped.
                if (area.HaltungRef != null && area.HaltungRef.SchachtObenRef != null && area.HaltungRef.SchachtUntenRef != null)
                {
                    double? xUp = area.HaltungRef.SchachtObenRef.XKoordinate;
                    double? yUp = area.HaltungRef.SchachtObenRef.YKoordinate;
                    double? xDown = area.HaltungRef.SchachtUntenRef.XKoordinate;
                    double? yDown = area.HaltungRef.SchachtUntenRef.YKoordinate;
                    if (xUp.HasValue && xDown.HasValue && yUp.HasValue && yDown.HasValue)
                    {
                        double pipeLength = FOG.Common.GeometryUtils.GetDistanceBetweenTwoPoints(xUp.Value, yUp.Value, xDown.Value, yDown.Value);
                        // Skips zero-length pipes, which would otherwise divide by zero in the
                        // offset below.
                        if (pipeLength != 0)
                        {
                            // Example: Groesse 0.5 and pipe length 100 give 0.5 * 10000 / 100 =
                            // 50, so the box around both pipe ends grows by 50 on every side. Abs
                            // gives a negative size the same offset.
                            double offset = Math.Abs(area.Groesse) * 10000 / pipeLength;
                            result.AddExtent(Math.Min(xUp.Value, xDown.Value) - offset, Math.Min(yUp.Value, yDown.Value) - offset,
                                Math.Max(xUp.Value, xDown.Value) + offset, Math.Max(yUp.Value, yDown.Value) + offset);
                        }
                    }
                }
            }
            result.UpdateExtent();
            return result;
        }
    }
}
