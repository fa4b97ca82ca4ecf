// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IClassifyGEN).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IClassifyGEN
    {
        object ClassBreaks { get; }
        UID ClassID { get; }
        string MethodName { get; }
        void Classify(object doubleArrayValues, object longArrayFrequencies, ref int numClasses);
    }
}
