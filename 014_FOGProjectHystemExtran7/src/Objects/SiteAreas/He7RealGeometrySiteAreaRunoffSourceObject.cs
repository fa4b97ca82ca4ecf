#region Using Directives

using System;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Project.HystemExtran7.Objects.Basin;

using ESRI.ArcGIS.Geodatabase;

#endregion

namespace FOG.Project.HystemExtran7.Objects.SiteAreas 
{
    /// <summary>
    ///     Abstract class that supports a site area type that will use it's total area value based on the real geometry.
    /// </summary>
    internal abstract class He7RealGeometrySiteAreaRunoffSourceObject : He7SiteAreaRunoffSourceWithModelAreaObject
    {
        #region Constants

        /// <summary>
        /// TotalArea is a calculated property rather than a stored one; its value comes from the
        /// geometry each time the object initializes.
        /// </summary>
        internal const string TOTAL_AREA_VIRTUAL_PROPERTY = "TotalArea";

        #endregion

        #region Constructors
        /// <summary>
        ///     Constructor with a feature to create a group with existing data.
        /// </summary>
        protected He7RealGeometrySiteAreaRunoffSourceObject ( String parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project )
            : base ( parentGroup, feature, objectGroup, project )
        {
        }

        #endregion

        #region Protected Overridable Members

        /// <summary>
        ///     Initializes the object's properties.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     It should be overriden in derived classes in order to add specific properties. The functions overriding this one
        ///     should also call the function implemented in the base class.
        /// </para>
        /// </remarks>
        protected override void InitializeProperties ( )
        {
            // The base properties come first, so derived classes that override this again must
            // call this method to keep TotalArea and the model-area flags.
            base.InitializeProperties ( );

            this.AddProperty(
                new CalculatedProperty(
                    TOTAL_AREA_VIRTUAL_PROPERTY,
                    FogObjectPropertyType.Double ) );

            this.AddProperty(
                new InternalProperty(
                    "ModelAreaEnabled",
                    FogObjectPropertyType.Boolean ) );

            this.AddProperty(
                new InternalProperty(
                    "RunoffGeneration2D",
                    FogObjectPropertyType.Boolean ) );

            // Add an integer property to store the index of the catchment that originates the site area.
            this.AddProperty(
                new SecondaryKeyProperty(
                    "OriginCatchment",
                    FogObjectPropertyType.Integer,
                    "Catchment",
                    "CatchmentID" ) );
        }

        /// <summary>
        ///     Custom initialization for values of the properties.
        /// </summary>
        protected override void InitializeCustomValues ( )
        {
            base.InitializeCustomValues ( );

            // This runs after the base custom values, so the area is taken from the geometry the
            // base has already set up.
            this.InitializeTotalAreaByGeometry ( ); 
        }
        #endregion

        #region Private Methods

        private void InitializeTotalAreaByGeometry ( )
        {
            // The area is measured in the project's calculation spatial reference and not in the
            // layer's own reference, so the hectare value stays consistent across layers.
            Decimal value = ( Decimal ) He7GeometryAreaCalculator.CalculateGeometryAreaInHectars (
                this.Geometry,
                this.Structure.CalculationSpatialReference ) ;

            // The area is rounded to 4 decimal places, which is 1 m² in hectares; for example
            // 1.234567 ha becomes 1.2346.
            value = Math.Round ( value, 4 ) ;

            // The value is written without validation because it is derived, not entered by the
            // user.
            this.SetValueNoValidation (
                TOTAL_AREA_VIRTUAL_PROPERTY,
                value ) ;
        }

        #endregion
    }
}
