namespace FOG.Interfaces
{
using ESRI.ArcGIS.Carto;
/// <summary>
/// Summary description for IFOGDirectionLineRenderer.
/// </summary>
public interface IFOGDirectionLineRenderer
{
	/// <summary>
	/// Gets or sets name of the direction field
	/// </summary>
	string DirectionField{get;set;}

	/// <summary>
	/// Gets or sets the base renderer.
	/// The base renderer builds the default symbology. This symbology is used where the 
	/// Direction field is null or empty.
	/// </summary>
	IFeatureRenderer BaseRenderer{get;set;}

	/// <summary>
	/// Gets or sets the name of the boolean field determining whether the symbol should be inverted
	/// </summary>
	string InversionField{get;set;}

	/// <summary>
	/// Gets or sets the symbol which shows the direction of the line
	/// </summary>
	IFogDirectedLineSymbol DirectedSymbol{get;set;}
}
}
