// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (ControlsCommands).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class ControlsCommands
    {
    }
}
