/*
 * Adds an IAbstractTableValues table to the visual special object contract it inherits.
 */
using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
	public interface IFogTableBasedSpecialObject: IFogVisualSpecialObject
	{
		IAbstractTableValues TableValues { get; }
	}
}
