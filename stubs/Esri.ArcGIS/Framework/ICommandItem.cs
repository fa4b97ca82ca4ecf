// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ICommandItem).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Framework
{
    public interface ICommandItem
    {
        string Action { get; set; }
        bool BuiltIn { get; }
        string Caption { get; set; }
        string Category { get; }
        ICommand Command { get; }
        int Count { get; }
        int FaceID { get; set; }
        bool Group { get; set; }
        int HelpContextID { get; set; }
        string HelpFile { get; set; }
        UID ID { get; }
        int Index { get; }
        string Message { get; set; }
        string Name { get; set; }
        ICommandBar Parent { get; }
        string Tag { get; set; }
        string Tooltip { get; set; }
        esriCommandTypes Type { get; }
        void Delete();
        void Execute();
        void Refresh();
        void Reset();
    }
}
