/*
 * Defines the COM-visible selection toolbar. It holds a selection menu, a selectable-layers box
 * and tools for rectangle and polygon selection, then a group with the route and above/below
 * selection commands; the caption comes from resources and the name from the class name.
 */
using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Properties;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Selection
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("ee94e505-f0fa-4ef1-978e-b46e7e109dca")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Selection.SelectionToolbar")]
    public sealed class SelectionToolbar : FogApplicationToolbar
    {
        public SelectionToolbar()
            : base()
        {
            AddItem(typeof(SelectionMenue));
            AddItem(typeof(SelectableLayersCombobox));

            AddItem(typeof(RectSelectionTool));
            AddItem(typeof(PolygonSelectionTool));
            // Starts a new group, so the route-based selection commands sit apart from the area
            // selection tools.
            BeginGroup();
            AddItem(typeof(RouteSelectionTool));
            AddItem(typeof(SelectAboveBelowCommand));
        }

        public override string Caption => MakeFullToolbarCaption(Resources.SELECTION_TOOLBAR);

        public override string Name => nameof(SelectionToolbar);
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
