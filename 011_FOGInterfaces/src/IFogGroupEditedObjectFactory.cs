/*
 * Wraps an ESRI row as a group-edited object for an element, either as a selected object or as an
 * ordinary one.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogGroupEditedObjectFactory
    {
        IFogGroupEditedObject CreateSelectedObject(IRow row, IFogElement element);
        IFogGroupEditedObject CreateOrdinaryObject(IRow row, IFogElement element);
    }
}
