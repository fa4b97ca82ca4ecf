/*
 * Exposes change, create and delete events of an object class, each with its own declared handler
 * type, plus a Release method.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogObjectClassEvents
    {
        #region ESRI Object-Klass-Events
        event IFOGObjectClassEvents_OnChangeEventHandler OnChange;
        event IFOGObjectClassEvents_OnCreateEventHandler OnCreate;
        event IFOGObjectClassEvents_OnDeleteEventHandler OnDelete;

        #endregion

        #region general

        void Release();

        #endregion
    }
}
