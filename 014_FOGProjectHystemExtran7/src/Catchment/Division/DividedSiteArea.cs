/*
 * Collects the pieces of one site-area feature, identified by its oid, after division elements
 * have cut it, with each piece tagged by the oid of the catchment it falls in. AddPart splits
 * multi-ring pieces into single polygons and merges each one with touching pieces of the same
 * catchment. UpdateByOriginalFeature copies the original feature into a new row. It also flags the
 * area as suspect when the parts add up to more than the original area. RemoveDuplicatedParts
 * relies on that flag, so it does nothing useful unless UpdateByOriginalFeature ran first.
 * Geometries held in the part list are released when they are merged away or replaced.
 */
namespace FOG.Project.HystemExtran7.Catchment.Division
{
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class DividedSiteArea
    {
        public DividedSiteArea(int oid)
        {
            Oid = oid;
            DevidedParts = new List<GeometryAndCatchmentOid>();
        }

        public int Oid { get; private set; }

        public void AddPart(IGeometry part, int catchmentOid)
        {
            // More than one geometry in the collection sends the piece through
            // ExplodePolygonToSinglePartPolygons, and each resulting polygon is added on its own.
            // In that case the piece must be castable to IPolygon4. A single-geometry piece is
            // added as it is.
            if (((IGeometryCollection)part).GeometryCount > 1)
            {
                var partPolygons = GeometryUtils.ExplodePolygonToSinglePartPolygons((IPolygon4)part);
                foreach (IPolygon p in partPolygons)
                {
                    var p4 = (IPolygon4)p;
                    AddPartTryingToMergeWithTouchingExistingParts(p4, catchmentOid);
                }
            }
            else
            {
                AddPartTryingToMergeWithTouchingExistingParts(part, catchmentOid);
            }
        }

        /// <summary>
        /// The incoming geometry grows as it absorbs touching parts, so each later test runs
        /// against the union so far. Example: same-catchment parts A at index 0 and B at index 1,
        /// and a new piece C that touches both: C unions with A, then (A∪C) touches B and unions
        /// with it, both indexes are removed, and one part A∪B∪C is appended. Parts of other
        /// catchments, and same-catchment parts that overlap rather than only touch, stay separate.
        /// </summary>
        private void AddPartTryingToMergeWithTouchingExistingParts(IGeometry geometry, int catchmentOid)
        {
            // ignore geometry without any area
            if (geometry.IsEmpty)
            {
                return;
            }
            var geometryArea = geometry as IArea;
            // A geometry without IArea, or with an area below double.Epsilon, is released and not
            // stored.
            if (geometryArea == null ||
                geometryArea.Area < double.Epsilon)
            {
                CommonUtils.ReleaseComObject(geometry);
                return;
            }


            // lst with indexes of parts, their geometry is merged with current geometrz
            var indexesOfPartsMerged = new List<int>();

            // check existing parts
            for (int i = 0; i < DevidedParts.Count; i++)
            {
                if (catchmentOid == DevidedParts[i].CatchmentOid)
                {
                    IGeometry existingPartGeometry = DevidedParts[i].Geometry;
                    var existingPartRelationalOperator = (IRelationalOperator)existingPartGeometry;

                    if (existingPartRelationalOperator.Touches(geometry))
                    {
                        IGeometry unionGeometry = GeometryUtils.GetUnion(existingPartGeometry, geometry);

                        CommonUtils.ReleaseComObject(geometry);
                        geometry = unionGeometry;

                        // put index of catchement part to lst
                        indexesOfPartsMerged.Add(i);
                    }
                }
            }

            // delete geometry which are merged into new geometry
            // remove in decremental order
            for (int i = indexesOfPartsMerged.Count - 1; i >= 0; i--)
            {
                // The merged part's old geometry is no longer referenced once its area lives in
                // the union, so it is released before its entry is dropped.
                CommonUtils.ReleaseComObject(DevidedParts[indexesOfPartsMerged[i]].Geometry);
                DevidedParts.RemoveAt(indexesOfPartsMerged[i]);
            }

            // add new polygone / geometry
            DevidedParts.Add(new GeometryAndCatchmentOid
            {
                CatchmentOid = catchmentOid,
                Geometry = geometry
            });
        }

        /// <summary>
        /// The list takes over the new geometry and releases the one it replaces; the part's
        /// catchment oid is kept.
        /// </summary>
        public void UpdatePart(int index, IGeometry part)
        {
            if (index < 0 || index >= DevidedParts.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            
            CommonUtils.ReleaseComObject(DevidedParts[index].Geometry);
            DevidedParts[index].Geometry = part;
        }

        /// <summary>
        /// The order of this list matters: RemoveDuplicatedParts keeps the earlier of two
        /// overlapping parts.
        /// </summary>
        public IList<GeometryAndCatchmentOid> DevidedParts { get; set; }

        public class GeometryAndCatchmentOid
        {
            public int CatchmentOid { get; set; }
            public IGeometry Geometry { get; set; }
        }

        /// <summary>
        /// True only for exactly one part, i.e. merging left a single piece. An empty list gives
        /// false.
        /// </summary>
        public bool IsAreaWithinDevisionElement
        {
            get { return DevidedParts.Count == 1; }
        }

        public IFogRow Row { get; private set; }

        /// <summary>
        /// A null ModelAreaEnabled value counts as false. In that case the new row is filled
        /// without the feature's geometry. Row stays null until this runs.
        /// </summary>
        public void UpdateByOriginalFeature(IFeature feature, IFogElement siteAreaElement)
        {
            double precision = GeometryUtils.GetSpatialReferencePrecision(siteAreaElement.ESRISpatialReference);

            bool modelAreaEnabled = siteAreaElement.GetNullableRowValue<bool>(feature, "ModelAreaEnabled") ?? false;
            Row = siteAreaElement.CreateNewRow();
            if (modelAreaEnabled)
            {
                Row.FromRowBuffer(feature);
            }
            else
            {
                Row.FromRowBufferWithoutGeometry(feature);
            }

            double areaOfOrginalSiteArea = ((IArea)feature.Shape).Area;
            // Example: original area 1000, parts 600 and 500, precision 0.001: 1100 − 1000 = 100 >
            // 0.002, so the area is suspect. A sum at or below the original plus twice the
            // precision is not.
            IsSuspectedDividedByOverlappingDevisionAreas = (this.GetTotalArea() - areaOfOrginalSiteArea) > 2 * precision;
        }

        public double GetTotalArea()
        {
            // An empty part list gives 0.
            return DevidedParts.Sum(part => ((IArea)part.Geometry).Area);
        }

        private bool IsSuspectedDividedByOverlappingDevisionAreas { get; set; }

        /// <summary>
        /// Set only by RemoveDuplicatedParts, and true only when it dropped at least one part.
        /// </summary>
        public bool IsDividedByOverlappingDevisionAreas { get; private set; }

        public void RemoveDuplicatedParts()
        {
            if (DevidedParts.Count == 0)
            {
                throw new System.InvalidOperationException("Parts are not specified");
            }

            bool isSinglePart = IsAreaWithinDevisionElement;

            // A single part cannot overlap anything, and no suspect flag means the parts fit
            // inside the original area, so both cases skip the relational checks.
            if (isSinglePart)
            {
                return;
            }


            // As we cannot compare two geometries with exact coordinates, first using a union of all without buffer, then compare 
            // each feature for partial/total overlapping against geo-database union.
            // if overlapping -> inactive
            if (!IsSuspectedDividedByOverlappingDevisionAreas)
            {
                // no overlapping is expected among areas within this devided catchments
                return;
            }

            // The bag takes the first part's spatial reference, so the relational tests compare
            // all parts in one reference.
            IGeometryBag partsAsBag = new GeometryBagClass
            {
                SpatialReference = DevidedParts[0].Geometry.SpatialReference
            };

            // Overlapping parts are collected here and removed after the loop, because removing
            // from DevidedParts while enumerating it would break the enumeration.
            var partsOverlapping = new HashSet<GeometryAndCatchmentOid>();

            // The first part to claim an area is kept. Any later part that is contained by, covers
            // or overlaps the parts already kept is removed.
            foreach (GeometryAndCatchmentOid part in DevidedParts)
            {
                // Each part is tested only against the parts kept before it, which is why the
                // first part to claim an area wins.
                var isNotOverlapping = IsNotOverlapping(partsAsBag, part.Geometry);
                
                if (isNotOverlapping)
                {
                    // add part geometry to lst -> part two can be compared to these parts
                    ((IGeometryCollection)partsAsBag).AddGeometry(part.Geometry, ref FOG.Common.CommonUtils.Missing,
                        ref FOG.Common.CommonUtils.Missing);
                }
                else
                {
                    partsOverlapping.Add(part);
                }
            }
            IsDividedByOverlappingDevisionAreas = partsOverlapping.Any();

            foreach (var partOverlapping in partsOverlapping)
            {
                DevidedParts.Remove(partOverlapping);
            }
        }

        /// <summary>
        /// The first part always passes because the bag is empty. A part passes when it is disjoint
        /// from the bag, or when it only touches it. For example, a part sharing just an edge with
        /// a kept part is not disjoint, but the bag neither contains it, overlaps it nor lies
        /// within it. Contains means the part lies inside the kept parts, and Within means the part
        /// covers all of them.
        /// </summary>
        private bool IsNotOverlapping(IGeometryBag partsAsBag, IGeometry part)
        {
            if (partsAsBag.IsEmpty)
            {
                return true;
            }
            var relationalOperator = (IRelationalOperator)partsAsBag;
            var isDisjoint = relationalOperator.Disjoint(part);
           
            if (isDisjoint)    
            {
                return true;
            }

            var isContain = relationalOperator.Contains(part);
            var isOverlapping = relationalOperator.Overlaps(part);
            var isWithin = relationalOperator.Within(part);
            var isNotOverlapping = !isContain && !isOverlapping && !isWithin;

            return isNotOverlapping;
        }
    }
}
