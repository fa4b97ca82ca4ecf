/*
 * Area selection proxy. It looks up the command registered under the environment's
 * SelectionToolGuid and, if that is an IHiddenMapSelectionTool, hands it the receiver and a dotted
 * key.
 */
namespace FOG.Project.GUI.EsriStrategies
{
    using ESRI.ArcGIS.Framework;

    using global::FOG.Interfaces;

    public class MapAreaSelectionToolProxy : MapSelectionToolProxy
    {
        protected override string GetSelectionToolGuid()
        {
            return FogApplication.ExtensionEnvironment.SelectionToolGuid;
        }

        protected override bool InitializeSelectionTool(IFogMapSelectionToolReceiver receiver, string[] keyComponents, ICommandItem commandItem)
        {
            // A null command item or another command type returns false, so the base class leaves
            // the current tool as it is.
            if (!(commandItem?.Command is IHiddenMapSelectionTool))
            {
                return false;
            }

            var selectionTool = (IHiddenMapSelectionTool)commandItem.Command;

            selectionTool.SelectionReceiver = receiver;
            // Key components {"Grid","Area"} become the key "Grid.Area".
            selectionTool.Key = string.Join(".", keyComponents);

            return true;
        }
    }
}
