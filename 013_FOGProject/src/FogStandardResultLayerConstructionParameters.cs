/*
 * Holds the settings for building one standard result layer: the inherited full name, value type,
 * colour scheme and default symbol provider, plus the feature class, table, display field and
 * definition query names. The four constructors chain in pairs. The two without a type delegate to
 * the two with a type, and the two with a type call the matching base constructor and then set the
 * three class-specific names. DefinitionQuery is not set by any constructor and stays null until
 * it is assigned. The manager checks TableName first and FeatureClassName second to decide whether
 * the layer has data.
 */
using System.Diagnostics;
using FOG.Interfaces;
using FOG.Project.ExportImport.ResultLayers;

namespace FOG.Project
{
	/// <summary>
	/// DebuggerStepThrough makes the debugger step over this class's members instead of into them.
	/// </summary>
	[DebuggerStepThrough]
	public sealed class FogStandardResultLayerConstructionParameters : FogResultLayerConstructionParameters, IFogStandardResultLayerInfo
	{
		/// <summary>
		/// Without an explicit type the value type is SimulationResultsValueType.NumericRange.
		/// </summary>
		public FogStandardResultLayerConstructionParameters(IFogResultLayerFullName fullName,
			string featureClassName, string tableName, string displayFieldName,
			IDefaultSymbolProvider defaultSymbolProvider) 
			: this(fullName, featureClassName, tableName, displayFieldName, SimulationResultsValueType.NumericRange, defaultSymbolProvider)
		{
		}

		public FogStandardResultLayerConstructionParameters(IFogResultLayerFullName fullName,
			string featureClassName, string tableName, string displayFieldName,
			SimulationResultsValueType type, IDefaultSymbolProvider defaultSymbolProvider)
			: base(fullName, type, defaultSymbolProvider)
		{
			InitClassSpecific(featureClassName, tableName, displayFieldName);
		}

		public FogStandardResultLayerConstructionParameters(IFogResultLayerFullName fullName,
			string featureClassName, string tableName, string displayFieldName,
			IFogResultLayerColorScheme colorScheme, IDefaultSymbolProvider defaultSymbolProvider)
			: this(fullName, featureClassName, tableName, displayFieldName, SimulationResultsValueType.NumericRange, colorScheme, defaultSymbolProvider)
		{
		}

		/// <summary>
		/// Same as the typed constructor above, except that it also passes a colour scheme to the
		/// base constructor.
		/// </summary>
		public FogStandardResultLayerConstructionParameters(IFogResultLayerFullName fullName,
			string featureClassName, string tableName, string displayFieldName,
			SimulationResultsValueType type, IFogResultLayerColorScheme colorScheme,
			IDefaultSymbolProvider defaultSymbolProvider)
			: base(fullName, type, colorScheme, defaultSymbolProvider)
		{
			InitClassSpecific(featureClassName, tableName, displayFieldName);
		}

		/// <summary>
		/// Shared by both typed constructors so that the three names are set identically whichever
		/// base constructor ran.
		/// </summary>
		private void InitClassSpecific(string featureClassName, string tableName, string displayFieldName)
		{
			FeatureClassName = featureClassName;
			DisplayFieldName = displayFieldName;
			TableName = tableName;
		}

		#region IFogStandardResultLayerInfo Members
		public string FeatureClassName { get; set; }

		public string TableName { get; set; }

		public string DisplayFieldName { get; set; }

		public string DefinitionQuery { get; set; }
		#endregion
	}
}
