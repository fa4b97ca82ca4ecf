/*
 * Base class for runoff calculators that accumulate polygon areas into a
 * He7CalculatedRunoffSummary. AggregateAreaInformation projects a shape into the structure's
 * calculation spatial reference, turns its area into hectares, and adds it to the total and to the
 * bucket for its area type. GetAreaTypeByElement supplies that area type from a surface element's
 * internal name. Structure must be set before aggregation, because the projection reads its
 * CalculationSpatialReference.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

// ReSharper disable once CheckNamespace
namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal abstract class He7SurfaceAreaCalculator
    {
        public IFogStructure Structure { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        protected void AggregateAreaInformation(IGeometry areaShape, He7AreaType areaType,
                                                He7CalculatedRunoffSummary calculatedRunoffSummary)
        {
            if (GeometryUtils.IsNullOrEmpty(areaShape))
            {
                return;
            }
            // project the geometry into the calculation spatial reference because we save all areas in the same
            // spatial reference as the calculation structure
            ISpatialReference outputCoordinateSystem = Structure.CalculationSpatialReference;
            IGeometry projectedArea = GeometryUtils.Project(areaShape, outputCoordinateSystem);

            // Divides by 10,000. With a metre-based spatial reference, 25,000 square units become
            // 2.5 hectares, added to TotalArea whatever the type.
            double area = ((IArea)projectedArea).Area / 10000.0; // in hectare
            calculatedRunoffSummary.TotalArea += area;

            // Building and Road also count toward ImperviousArea, while Green and Water fill only
            // their own bucket. Unknown adds only to TotalArea.
            switch (areaType)
            {
                case He7AreaType.Building:
                    calculatedRunoffSummary.BuildingArea += area;
                    calculatedRunoffSummary.ImperviousArea += area;
                    break;
                case He7AreaType.Road:
                    calculatedRunoffSummary.ImperviousArea += area;
                    calculatedRunoffSummary.RoadArea += area;
                    break;
                case He7AreaType.Green:
                    calculatedRunoffSummary.GreenArea += area;
                    break;
                case He7AreaType.Water:
                    calculatedRunoffSummary.WaterArea += area;
                    break;
            }

            // Releases only the projected copy; the caller's areaShape is not released here.
            CommonUtils.ReleaseComObject(projectedArea);
        }

        /// <summary>
        /// Matches InternalName exactly against the four element names; any other element maps to
        /// He7AreaType.Unknown.
        /// </summary>
        protected He7AreaType GetAreaTypeByElement(IFogElement surfaceSiteElement)
        {
            if (surfaceSiteElement.InternalName == He7StructureConstants.Buildings.ELEMENT_NAME)
            {
                return He7AreaType.Building;
            }
            if (surfaceSiteElement.InternalName == He7StructureConstants.Roads.ELEMENT_NAME)
            {
                return He7AreaType.Road;
            }
            if (surfaceSiteElement.InternalName == He7StructureConstants.Greens.ELEMENT_NAME)
            {
                return He7AreaType.Green;
            }
            if (surfaceSiteElement.InternalName == He7StructureConstants.Waters.ELEMENT_NAME)
            {
                return He7AreaType.Water;
            }
            return He7AreaType.Unknown;
        }
    }
}
