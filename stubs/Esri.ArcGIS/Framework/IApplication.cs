// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IApplication).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
        string Caption { get; set; }
        IDocument Document { get; }
        int hWnd { get; }
        string Name { get; }
        IStatusBar StatusBar { get; }
        ITemplates Templates { get; }
        ICommandItem CurrentTool { get; set; }
        bool Visible { get; set; }
        IExtension FindExtensionByCLSID(UID extensionCLSID);
        IExtension FindExtensionByName(string extensionName);
        void NewDocument(bool selectTemplate, string templatePath);
        void OpenDocument(string Path);
        void SaveDocument(string saveAsPath);
        void RefreshWindow();
        void Shutdown();
    }
}
