/*
 * Merges the parts of a divided site area that fall below a minimal area into adjacent parts.
 * JoinSmalls repeatedly takes the first part whose area, measured in CalculationSpatialReference,
 * is under MinimalArea, removes it from the list and unions it into the part that shares the
 * longest boundary with it. Parts with no such neighbour are held aside and appended once the loop
 * ends, so every pass shrinks the list by one part.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Division
{
    internal class TooSmallAreaJoiner
    {
        /// <summary>
        /// Zero or less disables all joining.
        /// </summary>
        public double MinimalArea { get; set; }

        /// <summary>
        /// Every part is projected into this reference before its area is compared with
        /// MinimalArea.
        /// </summary>
        public ISpatialReference CalculationSpatialReference { get; set; }

        /// <summary>
        /// Объединение самых маленьких площадей водосбора.
        /// </summary>
        /// <param name="dividedArea">объект водосбора, содержащий делённые на водосборы полигоны.</param>
        public void JoinSmalls(DividedSiteArea dividedArea)
        {
            if (MinimalArea <= 0)
                return;

            if (dividedArea == null)
                throw new ArgumentNullException("dividedArea");

            IList<DividedSiteArea.GeometryAndCatchmentOid> lessThanMinArea = 
                new List<DividedSiteArea.GeometryAndCatchmentOid>();

            int currentPartIndex;
            // Each pass removes one part and either merges it into another part or parks it, so
            // the loop ends after at most as many passes as there were parts. With a minimum of
            // 100, parts A of 50 and C of 30 are each unioned into a touching part; if A joins C,
            // their union of 80 is still small and is found again on a later pass.
            while ((currentPartIndex = FindNextTooSmallArea(dividedArea)) >= 0)
            {
                DividedSiteArea.GeometryAndCatchmentOid currentPart = dividedArea.DevidedParts[currentPartIndex];
                var smallShape = (IPolygon) currentPart.Geometry;
                // Removed before the neighbour search, so the part can't be chosen as its own
                // neighbour.
                dividedArea.DevidedParts.RemoveAt(currentPartIndex);

                int partWithGreatestEdgeLengthIndex = FindPartWithGreatestEdgeLength(dividedArea, smallShape);
                if (partWithGreatestEdgeLengthIndex < 0)
                {
                    // A part that touches no other part along a line is parked; appending it now
                    // would let the loop find it again on every pass.
                    lessThanMinArea.Add(currentPart);
                    continue;
                }

                var destinationPolygon = (IPolygon) dividedArea.DevidedParts[partWithGreatestEdgeLengthIndex].Geometry;
                // ArcObjects topological operations expect simple geometries, so non-simple inputs
                // are simplified before the union.
                if (!((ITopologicalOperator)smallShape).IsSimple)
                { smallShape = GeometryUtils.Simplify(smallShape, true); }
                if (!((ITopologicalOperator)destinationPolygon).IsSimple)
                { destinationPolygon = GeometryUtils.Simplify(destinationPolygon, true);}
                var unionPolygon = (IPolygon)destinationPolygon.GetUnion(smallShape);
                // The merged polygon replaces the neighbour in place; it may itself still be too
                // small and then be picked up on a later pass.
                dividedArea.UpdatePart(partWithGreatestEdgeLengthIndex, unionPolygon);
            }
            // чтобы не зацикливались - добавляю в конец
            foreach (DividedSiteArea.GeometryAndCatchmentOid lessThanMin in lessThanMinArea)
            { dividedArea.AddPart(lessThanMin.Geometry, lessThanMin.CatchmentOid); }
        }

        private bool IsTooSmall(IPolygon dividedPart)
        {
            if (MinimalArea <= 0)
                return false;
            // Measured on a projected copy, so the stored part keeps its own spatial reference.
            IPolygon projectedPolygon = GeometryUtils.CopyAndProject(dividedPart, CalculationSpatialReference);
            return ((IArea)projectedPolygon).Area < MinimalArea;
        }

        /// <summary>
        /// Поиск ссылки на первый попавшийся самый маленький полигон из меньших, чем MinimalArea.
        /// </summary>
        /// <param name="dividedArea"></param>
        /// <returns></returns>
        private int FindNextTooSmallArea(DividedSiteArea dividedArea)
        {
            // Returns the first small part in list order, not the smallest one.
            for (int i = 0; i < dividedArea.DevidedParts.Count; i++)
            {
                var polygon = (IPolygon)dividedArea.DevidedParts[i].Geometry;
                if (IsTooSmall(polygon))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Поиск полигона с самой большой смежной границей.
        /// </summary>
        /// <param name="dividedArea"></param>
        /// <param name="tooSmallPart"></param>
        /// <returns></returns>
        private int FindPartWithGreatestEdgeLength(DividedSiteArea dividedArea, IPolygon tooSmallPart)
        {
            int greatetesEdgePartIndex = -1;
            double greatestEdgelength = 0;

            for (int i = 0; i < dividedArea.DevidedParts.Count; i++)
            {
                var dividedPolygon = (IPolygon)dividedArea.DevidedParts[i].Geometry;
                // Disjoint parts share no edge; the reference check skips the small part itself if
                // it is still in the list.
                if (((IRelationalOperator)tooSmallPart).Disjoint(dividedPolygon) || dividedPolygon == tooSmallPart)
                {
                    continue;
                }
                IGeometry intersection = null;
                try
                {
                    // The one-dimensional intersection of two polygons is their shared boundary;
                    // if it fails, intersection stays null and that part is not chosen.
                    intersection = ((ITopologicalOperator)tooSmallPart).Intersect(dividedPolygon, esriGeometryDimension.esriGeometry1Dimension); 
                }
                catch (Exception )
                {
                }
                var intersectionLine = intersection as ICurve;
                if (intersectionLine != null)
                {
                    double lineLength = intersectionLine.Length;
                    // Strictly greater, so a contact of zero length is never chosen, and among
                    // equally long edges the first one wins.
                    if(lineLength > greatestEdgelength)
                    {
                        greatestEdgelength = lineLength;
                        greatetesEdgePartIndex = i;
                    }
                }
                intersection.ReleaseComObject();
            }
            return greatetesEdgePartIndex;
        }
    }
}
