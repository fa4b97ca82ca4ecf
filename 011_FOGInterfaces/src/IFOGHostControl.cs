/*
 * A control hosted in the application. It is identified by a ProgID, has checked and enabled
 * state, is initialized with the application, and raises an activation change event.
 */
using System;

using ESRI.ArcGIS.Framework;


namespace FOG.Interfaces
{
public interface IFOGHostControl
{
    string ProgID
    {
        get;
        set;
    }

    bool Checked
    {
        get;
        set;
    }

    bool Enabled
    {
        get;
        set;
    }

    void Initialize(IApplication app);

    event EventHandler ActivationStateChanged;
}
}
