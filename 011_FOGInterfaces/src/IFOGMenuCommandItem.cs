/*
 * A menu item backed by a framework command and identified by a GUID string.
 */
namespace FOG.Interfaces
{
using ESRI.ArcGIS.SystemUI;

public interface IFOGMenuCommandItem : IFOGMenuItem
{
	ICommand Command{get;}
	string GUID{get;}
}    
}
