/*
 * Opens the current project's tabular data editor window from a toolbar button. The button is
 * enabled only when the base check passes, IsCurrentProjectHystemExtran is false, and the project
 * structure holds a tabular data element that is a feature class.
 */
namespace FOG.Extension.Network
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using FOG.Common;
    using FOG.Interfaces;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.esriSystem;
    using Fog.Extension.Impl;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E3A30035-2743-4edf-B98D-3B4CD14300CC")]
    [ProgId("FOG.Extension.Network.TabularDataEditorCommand")]
    [ComVisible(true)]
    public sealed class TabularDataEditorCommand : FogMxCommand
    {
        public TabularDataEditorCommand()
        {
            this.BitmapName = "FOG.Extension.Network.res.TabularDataEditor.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_TabularDataEditorCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.TABULAR_DATA_EDITOR_COMMAND);
        }

        protected override void OnClicked()
        {
            this.CurrentProject.Structure.TabularData.Editor.ShowWindow(true);
        }
        protected override bool IsEnabled()
        {
            // The null check comes before IsFeatureClass, and && short-circuits, so a missing
            // element yields false instead of reading a property of null.
            return base.IsEnabled() && !this.IsCurrentProjectHystemExtran && this.CurrentProject.Structure[StructureConstants.TabularData.ELEMENT_NAME] != null &&
                    this.CurrentProject.Structure[StructureConstants.TabularData.ELEMENT_NAME].IsFeatureClass;
        }
    }
}
