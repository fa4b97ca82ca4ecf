/*
 * Works out, for each pipe, whether its drawn line runs from its from-manhole to its to-manhole or
 * the other way. A first pass maps manhole IDs to copies of their points. A second pass reads
 * pipes with all three IDs set, looks up both manholes and compares their distances to the pipe's
 * first vertex. Errors in either pass are swallowed, so the result holds whatever pipes were
 * classified before a failure.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    internal class PipeDirectionsAnalyzer
    {
        public IFogStructure Structure { get; set; }

        public IFogPipeDirections AnalyzePipeDirections()
        {
            FogPipeDirections pipeDirections = new FogPipeDirections();
            // Keys compare case-insensitively under the current culture, so a pipe reference "mh1"
            // finds manhole "MH1".
            Dictionary<string, IPoint> mhLocations = new Dictionary<string, IPoint>(StringComparer.CurrentCultureIgnoreCase);

            IQueryFilter mhQF = null;
            try
            {
                IFogElement mhLayer = this.Structure["Manhole"];
                IFogField mhIdField = mhLayer.Fields["ManholeID"];
                mhQF = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(mhLayer, true, true, mhIdField.InternalName),
                    string.Format("{0} IS NOT NULL", mhIdField.ESRIName));
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(mhLayer.ESRIFeatureClass, mhQF, true))
                {
                    foreach (IFeature mhFeature in cursor.Features)
                    {
                        string manholeId = (string)GdbUtils.GetRowValue(mhFeature, mhIdField.ESRIIndex);
                        if (!GeometryUtils.IsNullOrEmpty(mhFeature.Shape))
                        {
                            // A repeated manhole ID overwrites the earlier entry, so the last
                            // point read wins; manholes without a shape are skipped.
                            mhLocations[manholeId] = (IPoint)mhFeature.ShapeCopy;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The query filter is a COM object and is released whether or not the pass failed,
                // before the variable is reused for the pipe query.
                CommonUtils.ReleaseComObject(mhQF);
                mhQF = null;
            }

            try
            {
                IFogElement pipeLayer = this.Structure["Pipe"];

                mhQF = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeLayer, true, true, "PipeID",
                                                                                     "FromManholeID",
                                                                                     "ToManholeID"),
                                                  FogQueryConstructor.And(FogQueryConstructor.FieldIsNotNull(pipeLayer, "PipeID"),
                                                                          FogQueryConstructor.FieldIsNotNull(pipeLayer, "FromManholeID"),
                                                                          FogQueryConstructor.FieldIsNotNull(pipeLayer, "ToManholeID"))
                                                 );
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeLayer.ESRIFeatureClass, mhQF, true))
                {
                    foreach (IFeature pipeFeature in cursor.Features)
                    {
                        string pipeId = pipeLayer.GetRowValue<string>(pipeFeature, "PipeID");
                        string fromMhId = pipeLayer.GetRowValue<string>(pipeFeature, "FromManholeID");
                        string toMhId = pipeLayer.GetRowValue<string>(pipeFeature, "ToManholeID");

                        IPoint fromMHLocation, toMhLocation;
                        // A pipe is classified only if it has a shape and both its manholes were
                        // found in the first pass; otherwise it goes into neither list.
                        if (!GeometryUtils.IsNullOrEmpty(pipeFeature.Shape) &&
                            mhLocations.TryGetValue(fromMhId, out fromMHLocation) &&
                            mhLocations.TryGetValue(toMhId, out toMhLocation))
                        {
                            // Both points are brought into the pipe layer's spatial reference so
                            // the distances are measured in the pipe's own coordinates.
                            GeometryUtils.Project<IPoint>(fromMHLocation, pipeLayer.ESRISpatialReference);
                            GeometryUtils.Project<IPoint>(toMhLocation, pipeLayer.ESRISpatialReference);
                            IPointCollection polyLine = (IPointCollection)pipeFeature.Shape;
                            double fromDistance = GeometryUtils.GetDistanceBetweenTwoPoints(polyLine.Point[0], fromMHLocation);
                            double toDistance = GeometryUtils.GetDistanceBetweenTwoPoints(polyLine.Point[0], toMhLocation);
                            // Example: a first vertex 2 m from the from-manhole and 40 m from the
                            // to-manhole means the line starts at the from end, so it runs along
                            // its geometry; equal distances count as against.
                            if (fromDistance < toDistance)
                            {
                                pipeDirections.AddPipeAsOrientedAlongGeometry(pipeId);
                            }
                            else
                            {
                                pipeDirections.AddPipeAsOrientedAgainstGeometry(pipeId);
                            } 
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Released even when the pipe pass fails partway.
                CommonUtils.ReleaseComObject(mhQF);
            }

            mhLocations.Clear();
            return pipeDirections;
        }
    }
}
