/*
 * Accumulates area totals by area type into a He7CalculatedRunoffSummary. Each shape is projected
 * into the structure's calculation spatial reference before it is added, and the projected
 * geometry is released afterwards. The element overload maps a runoff source element's internal
 * name to Building, Road, Green, Water or Unknown, then takes the same path.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Calculation;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal class He7CalculatedRunoffSummaryConstructor
    {
        #region Constructors

        public He7CalculatedRunoffSummaryConstructor(IFogStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }
            
            Structure = structure;
            // Summary is settable, so callers can replace it; a null Summary makes
            // AggregateAreaInformation throw.
            Summary = new He7CalculatedRunoffSummary();
        }

        #endregion

        #region Public methods

        public IFogStructure Structure { get; private set; }

        public He7CalculatedRunoffSummary Summary { get; set; }

        public void AggregateAreaInformation(IGeometry areaShape, He7FogAreaType areaType)
        {
            if (Summary == null)
            {
                throw new InvalidOperationException("Summary is null");
            }

            // Null or empty shapes add nothing and do not fail; this check comes after the Summary
            // check, so a null summary still throws.
            if (GeometryUtils.IsNullOrEmpty(areaShape))
            {
                return;
            }

            var structureSpatialReference = Structure.CalculationSpatialReference;
            // Projecting first keeps all totals in one spatial reference; the projected geometry
            // is released right after AddArea.
            var runoffElementShape = areaShape.Project<IGeometry>(structureSpatialReference);

            Summary.AddArea(runoffElementShape, areaType);

            CommonUtils.ReleaseComObject(runoffElementShape);
        }

        public void AggregateAreaInformation( IGeometry areaShape, IFogElement runoffSourceElement )
        {
            // An element whose internal name matches none of the four constants is counted as
            // Unknown.
            var areaType = GetAreaTypeByElement( runoffSourceElement );
            AggregateAreaInformation( areaShape, areaType );
        }

        #endregion

        #region Non-public members

        private He7FogAreaType GetAreaTypeByElement( IFogElement surfaceSiteElement )
        {
            // Names are compared by exact string equality in this order, and the first match wins.
            if (surfaceSiteElement.InternalName == He7StructureConstants.Buildings.ELEMENT_NAME)
            {
                return He7FogAreaType.Building;
            }

            if (surfaceSiteElement.InternalName == He7StructureConstants.Roads.ELEMENT_NAME)
            {
                return He7FogAreaType.Road;
            }

            if (surfaceSiteElement.InternalName == He7StructureConstants.Greens.ELEMENT_NAME)
            {
                return He7FogAreaType.Green;
            }

            if (surfaceSiteElement.InternalName == He7StructureConstants.Waters.ELEMENT_NAME)
            {
                return He7FogAreaType.Water;
            }

            return He7FogAreaType.Unknown;
        }

        #endregion        
    }
}
