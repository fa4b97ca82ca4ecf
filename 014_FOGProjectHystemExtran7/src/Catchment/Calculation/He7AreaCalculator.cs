using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.Structure.Core;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
	/// <summary>
	/// Front end that picks which connection points to process and hands the work to
	/// He7AreaCalculatorImpl.
	/// </summary>
	class He7AreaCalculator
	{
		/// <summary>
		/// Gets or sets the structure this area calculator is operating on.
		/// </summary>
		public IFogStructure Structure { get; set; }
		/// <summary>
		/// Gets or sets if the calculation should only consider connection points currently (graphically) selected in the current map document.
		/// </summary>
		public bool UseSelectedConnectionPoints { get; set; }
		/// <summary>
		/// Gets or sets the progress bar to be used.
		/// </summary>
		public IFogProgressBar ProgressBar { get; set; }

		/// <summary>
		/// Starts the calculation.
		/// </summary>
		public IFogSimpleMessages Calculate()
		{
			var connectionPointsElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
			FogElementSelector connectionPointsSelector;
			// If false, every connection point is processed; if true, only the features currently
			// selected on the map.
			if (!UseSelectedConnectionPoints)
			{
                connectionPointsSelector = new FogElementAsIsSelector(connectionPointsElement);
			}
			else
			{
                connectionPointsSelector = new FogElementSelectedFeaturesSelector(connectionPointsElement);
			}
			// Structure must be set before Calculate is called; a null value fails on the element
			// lookup above it.
			He7AreaCalculatorImpl calculator = new He7AreaCalculatorImpl
			                                     	{
			                                     		ConnectionPointElementSelector = connectionPointsSelector,
			                                     		Structure = Structure,
			                                     		ProgressBar = ProgressBar
			                                     	};
			return calculator.Calculate();
		}
	}
}
