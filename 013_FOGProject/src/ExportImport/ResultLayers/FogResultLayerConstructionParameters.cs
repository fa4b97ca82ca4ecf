using FOG.Interfaces;
using FOG.Project.ExportImport.ResultLayers;

namespace FOG.Project.ExportImport.ResultLayers
{
	/// <summary>
	/// Stores construction parameters for a result layer
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public abstract class FogResultLayerConstructionParameters: IFogResultLayerInfo
	{
		#region Constructors
		/// <summary>
		/// Constructs a new instance of the <c>FogResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="type">The type of the layer</param>
		/// <param name="colorScheme">The color scheme of the layer</param>
		/// <param name="defaultSymbolProvider">The default symbol provider.</param>
		protected FogResultLayerConstructionParameters(IFogResultLayerFullName fullName, SimulationResultsValueType type, IFogResultLayerColorScheme colorScheme, IDefaultSymbolProvider defaultSymbolProvider) : this(fullName, type, defaultSymbolProvider)
		{
			// The legend must already exist, so the chained constructor runs first. A null colour
			// scheme throws here.
			colorScheme.PopulateLegend(this.Legend);
		}

		protected FogResultLayerConstructionParameters(IFogResultLayerFullName fullName, SimulationResultsValueType type, IDefaultSymbolProvider defaultSymbolProvider)
		{
			this.FullName = fullName;
			this.Type = type;

			// Set up Legend
			if(type == SimulationResultsValueType.NumericRange)
				this.Legend = new FOGClassBreaksResultLayerLegend(this);
			else
				this.Legend = new FOGUniqueValuesResultLayerLegend(this);

			this.Legend.DefaultSymbolProvider = defaultSymbolProvider;
		}

		/// <summary>
		/// Constructs a new instance of the <c>FogResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="defaultSymbolProvider">The default symbol provider.</param>
		protected FogResultLayerConstructionParameters(IFogResultLayerFullName fullName, IDefaultSymbolProvider defaultSymbolProvider) :
			this(fullName, SimulationResultsValueType.NumericRange, defaultSymbolProvider)
		{
			
		}
		#endregion
		#region IFogResultLayerInfo Members
		/// <summary>
		/// The result layers name
		/// </summary>
		public IFogResultLayerFullName FullName { get; private set; }
		/// <summary>
		/// The result layers name
		/// </summary>
		public string Name { get { return FullName.Name; } }
		/// <summary>
		/// The result layers unit
		/// </summary>
		public string Unit { get { return FullName.Unit; } }
		/// <summary>
		/// Indicates wether or not the result layer is shown or not
		/// </summary>
		public bool IsVisible
		{
			// Visibility is stored on the full name, so every holder of the same full name sees
			// the change.
			get { return FullName.IsVisible; }
			set { FullName.IsVisible = value; }
		}
		/// <summary>
		/// The type of the result layer
		/// </summary>
		public SimulationResultsValueType Type { get; set; }
		/// <summary>
		/// The legend of the layer
		/// </summary>
		public IFOGResultLayerLegend Legend { get; private set; }
		#endregion
	}
}
