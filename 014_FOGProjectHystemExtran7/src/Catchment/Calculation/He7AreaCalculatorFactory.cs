using System;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Class <c>He7AreaCalculatorFactory</c> models an area calculator factory.
    /// </summary>
    /// <remarks>
    /// This factory class depends on the structure, and contains some dependencies that are created by default in case they have not been passed from client code.
    /// </remarks>
    internal class He7AreaCalculatorFactory : IHe7AreaCalculatorFactory
    {
        /// <summary>
        /// Leaves GeometryValidator, IntersectionConstructorFactory and ScratchWorkspaceFactory
        /// null. Create fills each with a default on its first call.
        /// </summary>
        public He7AreaCalculatorFactory(IFogStructure structure)
        {
            // A structure is required for the factory to be able to create anything. Therefore, it is a constructor parameter.
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));

            // Structure has a private setter, so it cannot change after construction and every
            // calculator from this factory shares it.
            Structure = structure;

            // All other dependencies of this class are created on demand in case they are not specified by client code as the properties are needed.
        }

        /// <summary>
        /// All four dependencies are required here, so Create never replaces any of them with a
        /// default.
        /// </summary>
        public He7AreaCalculatorFactory(IFogStructure structure, IFogElementGeometryValidator geometryValidator,
            ICatchmentIntersectionConstructorFactory intersectionConstructorFactory,
            ESRI.ArcGIS.Geodatabase.IScratchWorkspaceFactory scratchWorkspaceFactory)
        {
            // A structure is required for the factory to be able to create anything. Therefore, it is a constructor parameter.
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));

            // The other parameters would be optional. But NullChecks do not hurt.
            if (geometryValidator == null)
                throw new ArgumentNullException(nameof(geometryValidator));
            if (intersectionConstructorFactory == null)
                throw new ArgumentNullException(nameof(intersectionConstructorFactory));
            if (scratchWorkspaceFactory == null)
                throw new ArgumentNullException(nameof(scratchWorkspaceFactory));

            Structure = structure;
            GeometryValidator = geometryValidator;
            IntersectionConstructorFactory = intersectionConstructorFactory;
            ScratchWorkspaceFactory = scratchWorkspaceFactory;
        }

        /// <summary>
        /// Stores the geometry validator that is created by this factory.
        /// </summary>
        protected IFogElementGeometryValidator GeometryValidator { get; set; }

        /// <summary>
        /// Stores the intersection constructor factory that is used to create the area argument intersection constructors for the area calculator.
        /// </summary>
        protected ICatchmentIntersectionConstructorFactory IntersectionConstructorFactory { get; set; }

        /// <summary>
        /// Stores the scratch workspace factory to be used by the area calculator to perform intermediate geoprocessing tasks.
        /// </summary>
        protected ESRI.ArcGIS.Geodatabase.IScratchWorkspaceFactory ScratchWorkspaceFactory { get; set; }

        /// <summary>
        /// Stores the structure these area calculations are to be performed on.
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        /// <inheritdoc />
        public IHe7AreaCalculator Create()
        {
            // Initialize with defaults where necessary.
            if (GeometryValidator == null)
                GeometryValidator = new FogElementGeometryValidator();

            // A default is stored in the property rather than used locally, so later Create calls
            // reuse the same instance.
            if (IntersectionConstructorFactory == null)
                IntersectionConstructorFactory = new CatchmentIntersectionConstructorFactory();

            // The shared scratch workspace factory comes from the default context once, and later
            // calculators reuse it.
            if (ScratchWorkspaceFactory == null)
                ScratchWorkspaceFactory = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory();

            // Structure is set by the initializer after the constructor runs, so the calculator's
            // constructor cannot read it.
            return new He7GeoprocessingAreaCalculator(GeometryValidator, IntersectionConstructorFactory,
                ScratchWorkspaceFactory)
            {
                Structure = Structure
            };
        }
    }
}
