using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
/// <summary>
/// Defines delegate for <see cref="IFOGObjectClassEvents.OnCreate"/>
/// </summary>
public delegate void IFOGObjectClassEvents_OnCreateEventHandler (IObject obj);

/// <summary>
/// Defines delegate for <see cref="IFOGObjectClassEvents.OnChange"/>
/// </summary>
public delegate void IFOGObjectClassEvents_OnChangeEventHandler (IObject obj);

/// <summary>
/// Defines delegate for <see cref="IFOGObjectClassEvents.OnDelete"/>
/// </summary>
public delegate void IFOGObjectClassEvents_OnDeleteEventHandler (IObject obj);
}
