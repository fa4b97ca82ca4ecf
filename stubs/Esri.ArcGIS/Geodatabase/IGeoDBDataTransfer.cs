// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDBDataTransfer).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDBDataTransfer
    {
        bool GenerateNameMapping(IEnumName fromName, IName toName, out IEnumNameMapping fromNameMapping);
        void Transfer(IEnumNameMapping fromNameMapping, IName toName);
    }
}
