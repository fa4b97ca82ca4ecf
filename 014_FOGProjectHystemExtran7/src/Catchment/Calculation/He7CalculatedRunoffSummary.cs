using System;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Class <c>He7CalculatedRunoffSummary</c> models a summary of parameter-specific, but unscaled Hystem-Extran 7 catchment areas. The areas are calculated over a specific network, but this is up to the client code that calculates them.
    /// </summary>
    /// <remarks>
    /// Since the current area calculator only returns intersection values (total intersection area or summed shapes), client code uses the <c>AddMethods</c> to gather the result areas.
    /// This class should facilitate the gathering of these results by providing methods and booking areas in the correct results properties, given the area type result value provides the necessary information.
    /// </remarks>
    public class He7CalculatedRunoffSummary
    {
        /// <summary>
        /// Stores the spatial reference to all intermediate calculations are to be performed with.
        /// </summary>
        /// <remarks>
        /// For the summary to work properly, all of its catchment elements have to have the same spatial reference.
        /// This ensures area calculations can actually be performed and adding them can work properly.
        /// An alternative could be to project all geometries into a temporary feature class, so that the original geometries remain intact.
        /// But, this would be unnecessary clutter on our part since all our data is in the same spatial reference anyway unless the user has specified a specific geographic spatial reference.
        /// </remarks>
        private ESRI.ArcGIS.Geometry.ISpatialReference m_spatialReference;

        /// <summary>
        /// There is no null check here. The reference is used only when an added shape is in a
        /// geographic coordinate system, and a null value fails only then. Shape-based adds treat
        /// the measured area as square meters and convert it to hectares, e.g. 25,000 m² becomes
        /// 2.5 ha. AddArea(double) adds its value unchanged, so callers must pass hectares for the
        /// sums to agree.
        /// </summary>
        public He7CalculatedRunoffSummary(ESRI.ArcGIS.Geometry.ISpatialReference calculationSpatialReference)
        {
            m_spatialReference = calculationSpatialReference;
        }

        /// <summary>
        /// Sum of all sealed, unsealed and uncategorized areas the calculation was called with.
        /// </summary>
        /// <remarks>
        /// Note that with the current state of Hystem-extran 7 WAsWA / Abimo, this value will not necessarily be the sum of the sealed, unsealed and sanitary catchment areas below.
        /// The reason lies within the areaargument and their types. Not every intersection of an areaargument is associated with type, hence it would be counted as uncategorized area.
        /// WAsWA would perform default behaviour by assuming them to be unsealed. The summary purposefully does not take sanitary catchments into account for this value, either.
        /// This is a conscious decision, however might be subject to change if necessary.
        /// </remarks>
        public double TotalArea { get; set; }

        /// <summary>
        /// Total sanitary catchment area of the sanitary catchments added to this summary.
        /// </summary>
        public double TotalSanitaryCatchmentArea { get; set; }

        /// <summary>
        /// Flags whether any sanitary catchment is assigned to the calculation.
        /// </summary>
        public bool SanitaryCatchmentAssigned { get; set; }

        /// <summary>
        /// Total sealed catchment area as specified by the areaarguments the calculation was called with.
        /// </summary>
        public double SealedArea { get; set; }

        /// <summary>
        /// Total unsealed catchment area as specified by the areaarguments the calculation was called with.
        /// </summary>
        public double UnsealedArea { get; set; }

        /// <summary>
        /// Total catchment area that has no surface type associated as specified by the areaarguments the calculation was called with.
        /// </summary>
        /// <remarks>
        /// If the areaarguments' intersections are not associated with a surface type "not sealed or unsealed", these geometries will not get intersected with impervious area parameters.
        /// WAsWA or other calculation engines are expected to determine how to deal with this area.
        /// </remarks>
        public double NoParameterArea { get; set; }

        /// <summary>
        /// Clears all grouped areas.
        /// </summary>
        public void Clear()
        {
            TotalArea = 0;
            TotalSanitaryCatchmentArea = 0;
            // Every area goes back to zero, and the flag is cleared below, so a cleared summary
            // matches a newly constructed one.
            UnsealedArea = NoParameterArea = SealedArea = 0;
            SanitaryCatchmentAssigned = false;
        }

        /// <summary>
        /// Adds another object's type-specific, but unscaled areas to itself. This object's elements are not altered.
        /// </summary>
        /// <param name="other">The other runoff summary to source additional areas from.</param>
        public void Add(He7CalculatedRunoffSummary other)
        {
            // Throws if other is null. TotalArea already contains other's sealed, unsealed and
            // no-parameter parts, so adding the parts separately keeps both sides consistent.
            TotalArea += other.TotalArea;
            // Sanitary area is summed on its own and never enters TotalArea, in line with
            // AddSanitaryCatchment.
            TotalSanitaryCatchmentArea += other.TotalSanitaryCatchmentArea;

            SealedArea += other.SealedArea;
            UnsealedArea += other.UnsealedArea;
            NoParameterArea += other.NoParameterArea;

            // OR keeps the flag set once any merged summary had a sanitary catchment. A merge with
            // a summary that has none never clears it.
            SanitaryCatchmentAssigned = SanitaryCatchmentAssigned || other.SanitaryCatchmentAssigned;
        }

        /// <summary>
        /// Adds a full area shape and its type, a result of a Geoprocessing area calculation, to the spatially local, but unscaled areas of this object. The area is projected to the calculation spatial reference first if required to.
        /// </summary>
        /// <param name="areaShape">The resulting area shape of an area argument.</param>
        /// <param name="areaType">The resulting area type of an area argument.</param>
        public void AddArea(ESRI.ArcGIS.Geometry.IGeometry areaShape, He7AreaType? areaType)
        {
            // Ignore null and empty shapes.
            if (GeometryUtils.IsNullOrEmpty(areaShape))
                return;

            // Project to the local calculation spatial reference as areas are expressed in square meters and not square degrees.
            // Only geographic coordinate systems are converted, since other projections apparently lead to incorrect area calculations.
            var areaShapeLocal = areaShape.SpatialReference is ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem ? GeometryUtils.CopyAndProject(areaShape, m_spatialReference) : areaShape;

            // Compute its geometry area and convert to hectares.
            double calculatedArea = ((ESRI.ArcGIS.Geometry.IArea)areaShapeLocal).Area * 0.0001;

            // Add to local areas.
            AddArea(calculatedArea, areaType);
        }

        /// <summary>
        /// Adds another geometry's type-specific, but unscaled areas to itself. This object's elements are not altered.
        /// </summary>
        /// <param name="area">The area which is to be summed into the runoff summary.</param>
        /// <param name="areaType">The resulting area type of an area argument.</param>
        public void AddArea(double area, He7AreaType? areaType)
        {
            // Add to the local areas.
            TotalArea += area;

            // Nothing? Default behaviour: punt over to the ones that we cannot distinguish, we cannot decide on behaviour, either.
            if (areaType == null)
            {
                // An untyped area counts in TotalArea and NoParameterArea only. The return keeps
                // it out of the sealed share.
                NoParameterArea += area;
                return;
            }

            // Sealed summary is not what it is called unless unsealed is detected.
            if (areaType.Value == He7AreaType.Unsealed)
            {
                // Only Unsealed is booked here. Example: AddArea(2.5, Unsealed), AddArea(1.0,
                // null) and AddArea(0.5, Sealed) give Total 4.0, Unsealed 2.5, NoParameter 1.0 and
                // Sealed 0.5.
                UnsealedArea += area;
            }
            else
            {
                // Any type other than Unsealed, including types added to He7AreaType later, is
                // counted as sealed.
                SealedArea += area;
            }
        }

        /// <summary>
        /// Adds a sanitary catchment area of the specified geometry to the sanitary catchment areas of this object, if such an area is specified. This object's elements are not altered.
        /// </summary>
        /// <param name="catchmentShape">The shape of the sanitary catchment to be summed.</param>
        public void AddSanitaryCatchment(ESRI.ArcGIS.Geometry.IGeometry catchmentShape)
        {
            // Ignore null and empty shapes.
            if (GeometryUtils.IsNullOrEmpty(catchmentShape))
                return;

            // Project to the local calculation spatial reference as areas are expressed in square meters and not square degrees.
            var catchmentShapeLocal = catchmentShape.SpatialReference is ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem ? GeometryUtils.CopyAndProject(catchmentShape, m_spatialReference) : catchmentShape;

            // Convert from square meters to hectares for this value.
            double catchmentArea = ((ESRI.ArcGIS.Geometry.IArea)catchmentShapeLocal).Area / 10000;

            // Summed local sanitary catchment area.
            TotalSanitaryCatchmentArea += catchmentArea;

            // Sanitary catchment areas have been identified.
            SanitaryCatchmentAssigned = true;
        }
    }
}
