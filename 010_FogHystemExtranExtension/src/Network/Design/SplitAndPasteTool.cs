/*
 * Exposes the shared SplitAndPasteTool to COM under this extension's own GUID, ProgID and command
 * name. After the base refresh of the network layers, it also refreshes the project's
 * ConnectionLine feature layer in the default map context.
 */
namespace Fog.HystemExtran.Extension.Network.Design
{
    using System.Runtime.InteropServices;
    using ESRI.ArcGIS.Carto;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("25e4158f-da11-4674-a89a-96ae7b0e4b31")]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.SplitAndPasteTool")]
    public sealed class SplitAndPasteTool : global::Fog.Extension.Network.Design.SplitAndPasteTool
    {
        public SplitAndPasteTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_SplitAndPasteTool";
        }

        protected override void RefreshNetworkLayers()
        {
            base.RefreshNetworkLayers();

            IFeatureLayer specificFeatureLayer = CurrentProjectStructure["ConnectionLine"].ESRIFeatureLayer;

            // If the project structure has no ESRI feature layer for ConnectionLine, only the base
            // refresh runs.
            if (specificFeatureLayer != null)
            {
                Context.DefaultMapContext.Refresh(specificFeatureLayer, true);
            }
        }
    }
}
