// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IStepProgressor).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IStepProgressor : IProgressor
    {
        int MinRange { get; set; }
        int MaxRange { get; set; }
        int Position { get; set; }
        int StepValue { get; set; }
        int OffsetPosition(int offsetValue);
    }
}
