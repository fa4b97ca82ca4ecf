/*
 * A parameterless delegate for the button manager's smart timer event.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
public delegate void IFOGButtonManager_SmartTimerEventHandler ();
}
