// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IStatusBar).
namespace ESRI.ArcGIS.Framework
{
    public interface IStatusBar
    {
        string get_Message(int pane);
        void set_Message(int pane, string message);
        ESRI.ArcGIS.esriSystem.IAnimationProgressor ProgressAnimation { get; }
        ESRI.ArcGIS.esriSystem.IStepProgressor ProgressBar { get; }
        void ShowProgressBar(string message, int min, int max, int step, bool onePanel);
        void HideProgressBar();
        void StepProgressBar();
    }
}
