using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// The interface for Area Calculation parameters
    /// </summary>
    internal interface IHe7AreaCalculationParameters
    {
        #region Public Properties

        /// <summary>
        /// Gets the catchment set.
        /// </summary>
        ECatchmentSet CatchmentSet { get; }

        /// <summary>
        /// Gets a value indicating whether [validate geometries].
        /// </summary>
        bool ValidateGeometries { get; }

        /// <summary>
        /// Gets a value indicating whether [update Statistics].
        /// </summary>
        bool UpdateStatistics { get; }

        /// <summary>
        /// Gets a value indicating whether [update sealing degree].
        /// </summary>
        bool UpdateSealingDegree { get; }

        #endregion
    }

    /// <summary>
    /// The interface for area calculations
    /// </summary>
    internal interface IHe7AreaCalculator
    {
        /// <summary>
        /// Performs the area calculations
        /// </summary>
        /// <param name="parameters">The area calculation parameters</param>
        /// <param name="progressBar">The progress bar for showing the progress</param>
        /// <returns>Returns the Simple messages</returns>
        IFogSimpleMessages Calculate(IHe7AreaCalculationParameters parameters, IFogProgressBar progressBar = null);
    }

    /// <summary>
    /// The interface for AreaCalculator Factory
    /// </summary>
    internal interface IHe7AreaCalculatorFactory
    {
        /// <summary>
        /// Creates a new instance of the IHeAreaCalculator
        /// </summary>
        /// <returns>Returns a new IHeAreaCalculator instance</returns>
        IHe7AreaCalculator Create();
    }
}
