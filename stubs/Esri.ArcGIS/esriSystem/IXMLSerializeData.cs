// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerializeData).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerializeData
    {
        int Find(string Name);
        void AddBoolean(string Name, bool Value);
        void AddDouble(string Name, double Value);
        void AddInteger(string Name, int Value);
        void AddString(string Name, string Value);
        void AddObject(string Name, object Value);
        bool GetBoolean(int Index);
        double GetDouble(int Index);
        int GetInteger(int Index);
        string GetString(int Index);
        object GetObject(int Index, string Namespace, string TypeName);
    }
}
