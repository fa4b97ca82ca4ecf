/*
 * Coordinate picking proxy. It looks up the command under CoordinateToolGuid and, if that is an
 * IFogCoordinateTool, gives it an adapter around the selection receiver and a dotted owner name.
 * Points the tool picks then reach the receiver as map selections.
 */
namespace FOG.Project.GUI.EsriStrategies
{
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.Geometry;

    using global::FOG.Interfaces;

    public class MapCoordinateToolProxy : MapSelectionToolProxy
    {
        protected override string GetSelectionToolGuid()
        {
            return FogApplication.ExtensionEnvironment.CoordinateToolGuid;
        }

        protected override bool InitializeSelectionTool(IFogMapSelectionToolReceiver receiver, string[] keyComponents, ICommandItem commandItem)
        {
            if (!(commandItem?.Command is IFogCoordinateTool))
            {
                return false;
            }

            var selectionTool = (IFogCoordinateTool)commandItem.Command;

            // The tool expects a coordinate receiver, so the selection receiver is wrapped rather
            // than passed directly.
            selectionTool.CoordinateReceiver = new FogMapSelectionToolReceiverAdapter(receiver);
            selectionTool.OwnerName = string.Join(".", keyComponents);

            return true;
        }

        /// <summary>
        /// Forwards deactivation unchanged and passes each picked point on as the selected
        /// geometry, keyed by the owner name.
        /// </summary>
        private class FogMapSelectionToolReceiverAdapter : IFogCoordinateToolReceiver
        {
            private readonly IFogMapSelectionToolReceiver m_receiver;

            public FogMapSelectionToolReceiverAdapter(IFogMapSelectionToolReceiver receiver)
            {
                m_receiver = receiver;
            }

            public void OnDeactiveTool()
            {
                m_receiver.OnDeactiveTool();
            }

            public void OnPointSelected(IPoint selectedPoint, string ownerName)
            {
                m_receiver.OnMapSelected(selectedPoint, ownerName);
            }
        }
    }
}
