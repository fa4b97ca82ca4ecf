using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    /// <summary>
    /// Change notifications that groups also implement, so they can be passed on from objects to
    /// whole groups.
    /// </summary>
    public interface IFogObjectBroadcastableEvents
    {
        // eigene Objekt
        void OnObjectValueChanged(string propertyName, object newValue);

        // von anderen Fog-Objekten deren Parameter verändert wurden
        void OnExternalObjectValueChanged(string objectGroupName, string externalPropertyName);
    }
}
