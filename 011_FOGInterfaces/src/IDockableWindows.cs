namespace FOG.Interfaces
{
using System;
using ESRI.ArcGIS.Framework;

/// <summary>
/// Provides data about DockableWindows
/// </summary>
public interface IDockableWindows
{
	/// <summary>
	/// Window definition, implementing type and live window are all looked up by T.
	/// </summary>
	IDockableWindowDef GetImplementation<T>();
	Type GetImplementatingType<T>();
	IDockableWindow GetDockableWindow<T>(IApplication application);
}
}
