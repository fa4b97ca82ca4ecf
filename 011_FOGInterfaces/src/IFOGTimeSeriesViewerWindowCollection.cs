/*
 * Viewer windows bound to an application, with a naming template for new windows that can be
 * marked immutable.
 */
namespace FOG.Interfaces
{
	#region Using
	using ESRI.ArcGIS.Framework;
	#endregion

public interface IFOGTimeSeriesViewerWindowCollection
{
	IApplication Application { get; set; }
	void SetNewWindowNamesTemplate(string nameTemplate, bool isTemplateImmutable);
}
}
