/*
 * Creates a collection of time series viewer windows for a given application.
 */
namespace FOG.Interfaces
{
using ESRI.ArcGIS.Framework;

public interface IFOGGraphControlInstantiator
{
	IFOGTimeSeriesViewerWindowCollection CreateTimeSeriesWindowCollection(
		IApplication application);
}
}
