/*
 * Parameterless delegates for the current project changing and for the moment before a project
 * closes.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
public delegate void IFOGProjectRepository_CurrentProjectChangedEventHandler ();

public delegate void IFOGProjectRepository_BeforeProjectClosedEventHandler ();
}
