using FOG.Interfaces;

namespace FOG.Project.ExportImport.ResultLayers
{
	/// <summary>
	/// Stores construction parameters for a result layer
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	public class FogDynamicResultLayerConstructionParameters : FogResultLayerConstructionParameters, IFOGDynamicResultLayerInfo
	{

		#region Constructors
		/// <summary>
		/// Constructs a new instance of the <c>FogDynamicResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="featureClassName">The featureclass name of the layer</param>
		/// <param name="dynamicValueName">The name of the dynamicvalue of the layer</param>
		/// <param name="dynamicValueType">The type of the dynamicvalue of the layer</param>
		/// <param name="defaultSymbolProvider">The default symbol provider of the layer</param>
		public FogDynamicResultLayerConstructionParameters(IFogResultLayerFullName fullName, string featureClassName, string dynamicValueName, int dynamicValueType, IDefaultSymbolProvider defaultSymbolProvider) :
			this(fullName, featureClassName, dynamicValueName, dynamicValueType, SimulationResultsValueType.NumericRange, defaultSymbolProvider)
		{
		}
		/// <summary>
		/// Constructs a new instance of the <c>FogDynamicResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="featureClassName">The featureclass name of the layer</param>
		/// <param name="dynamicValueName">The name of the dynamicvalue of the layer</param>
		/// <param name="dynamicValueType">The type of the dynamicvalue of the layer</param>
		/// <param name="colorScheme">The color scheme of the layer</param>
		/// <param name="defaultSymbolProvider">The default symbol provider of the layer</param>
		public FogDynamicResultLayerConstructionParameters(IFogResultLayerFullName fullName, string featureClassName, string dynamicValueName, int dynamicValueType, IFogResultLayerColorScheme colorScheme, IDefaultSymbolProvider defaultSymbolProvider) :
			this(fullName, featureClassName, dynamicValueName, dynamicValueType, SimulationResultsValueType.NumericRange, colorScheme, defaultSymbolProvider)
		{
		}
		/// <summary>
		/// Constructs a new instance of the <c>FogDynamicResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="featureClassName">The featureclass name of the layer</param>
		/// <param name="dynamicValueName">The name of the dynamicvalue of the layer</param>
		/// <param name="dynamicValueType">The type of the dynamicvalue of the layer</param>
		/// <param name="type">The type of the layer</param>
		/// <param name="colorScheme">The color scheme of the layer</param>
		/// <param name="defaultSymbolProvider">The default symbol provider of the layer</param>
		public FogDynamicResultLayerConstructionParameters(IFogResultLayerFullName fullName, string featureClassName, string dynamicValueName, int dynamicValueType, SimulationResultsValueType type, IFogResultLayerColorScheme colorScheme, IDefaultSymbolProvider defaultSymbolProvider) :
			base(fullName, type, colorScheme, defaultSymbolProvider)
		{
			InitClassSpecific(featureClassName, dynamicValueName, dynamicValueType);
		}
		/// <summary>
		/// Constructs a new instance of the <c>FogDynamicResultLayerConstructionParameters</c> class
		/// </summary>
		/// <param name="fullName">The layers full name and settings</param>
		/// <param name="featureClassName">The featureclass name of the layer</param>
		/// <param name="dynamicValueName">The name of the dynamicvalue of the layer</param>
		/// <param name="dynamicValueType">The type of the dynamicvalue of the layer</param>
		/// <param name="type">The type of the layer</param>
		/// <param name="defaultSymbolProvider">The default symbol provider of the layer</param>
		public FogDynamicResultLayerConstructionParameters(IFogResultLayerFullName fullName, string featureClassName, string dynamicValueName, int dynamicValueType, SimulationResultsValueType type, IDefaultSymbolProvider defaultSymbolProvider) : base(fullName, type, defaultSymbolProvider)
		{
			InitClassSpecific(featureClassName, dynamicValueName, dynamicValueType);
		}
		#endregion

		#region IFOGDynamicResultLayerInfo Members
		/// <summary>
		/// The featureclass name
		/// </summary>
		public string FeatureClassName { get; set; }
		/// <summary>
		/// The dynamicvalue name
		/// </summary>
		public string DynamicValueName { get; set; }
		/// <summary>
		/// The dynamicvalue code
		/// </summary>
		public int DynamicValueCode { get; set; }
		/// <summary>
		/// Indicates whether the values should be absolute or not
		/// </summary>
		public bool UseAbsoluteValues { get; set; }
		/// <summary>
		/// Indicates whether the values are live link values or not
		/// </summary>
		public bool IsLiveLinkValues { get; set; }
		#endregion

		#region Private Methods
		/// <summary>
		/// Absolute values and live link values always start as false. The dynamic value type is
		/// stored as DynamicValueCode.
		/// </summary>
		private void InitClassSpecific(string featureClassName, string dynamicValueName, int dynamicValueType)
		{
			FeatureClassName = featureClassName;
			DynamicValueName = dynamicValueName;
			UseAbsoluteValues = false;
			DynamicValueCode = dynamicValueType;
			IsLiveLinkValues = false;
		}
		#endregion

	}
}
