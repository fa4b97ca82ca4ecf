/*
 * Adds a COM-visible command that exports feature classes to XML through a new
 * FeatureClassToXmlExporter, which is constructed without any project argument.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("a38d4041-1a0c-40b8-9485-b6ec6c0c9265")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.FeatureClassToXmlExportCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class FeatureClassToXmlExportCommand : FogMxCommand
    {
        public FeatureClassToXmlExportCommand() 
        {
            BitmapName = "Fog.HystemExtran.Extension._2DTools.res.DefineModelBoundaryCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_FeatureClassToXmlExportCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The caption is a literal string rather than a resource entry, unlike the other
            // commands here.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, "Feature Class Xml Export");
        }

        /// <summary>
        /// No try/catch surrounds the export, so any exception leaves OnClicked to its caller
        /// instead of reaching the Context message display.
        /// </summary>
        protected override void OnClicked()
        {
            new FOG.Project.HystemExtran7.FOG2DTools.XMLSerialization.FeatureClassToXmlExporter().Export();
        }
    }
}
