/*
 * Result layer info for dynamic layers: the feature class, the dynamic value's name and code, and
 * flags for absolute and live-link values.
 */
namespace FOG.Interfaces
{
	#region using


	#endregion

public interface IFOGDynamicResultLayerInfo : IFogResultLayerInfo
{
	string FeatureClassName { get; set; }
	string DynamicValueName { get; set; }
	int DynamicValueCode { get; set; }
	bool UseAbsoluteValues { get; set; }
	bool IsLiveLinkValues{ get; set; }
}	 
}
