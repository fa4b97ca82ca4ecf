// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IAnimationProgressor).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IAnimationProgressor : IProgressor
    {
        void Play(int startFrame, int endFrame, int Repeat);
        void Stop();
    }
}
