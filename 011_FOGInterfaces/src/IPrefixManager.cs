/*
 * Processes one element against a row buffer using a given prefix.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IPrefixManager
    {
        void ProcessElement(IFogElement fogElement, IRowBuffer featureBuffer, string prefix);
    }
}
