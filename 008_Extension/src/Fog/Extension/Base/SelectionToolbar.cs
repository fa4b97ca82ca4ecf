using System;

using FOG.Common;
using FOG.Extension.Properties;

namespace FOG.Extension.Base
{
    /// <summary>
    /// Summary description for SelectionToolbar.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId(PROG_ID)]
    [System.Runtime.InteropServices.Guid(GUID)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class SelectionToolbar : FogApplicationToolbar
    {
        public const String GUID = "6693D4F3-6260-4695-886C-9A95ACE5B62D";
        public const String PROG_ID = "FOG.Extension.Base.SelectionToolbar";

        #region Constructor

        /// <summary>
        /// Items are referenced by ProgID. BeginGroup adds a separator before the item after it.
        /// For example, FindStructureCommand and the help command each stand in their own group.
        /// </summary>
        public SelectionToolbar()
        {
            // do not reorder! - the order is used at docking time
            this.AddItem("FOG.Extension.Base.SelectableLayersCombobox");
            // Docking code relies on the order of these items, so the positions must not change.
            this.AddItem("FOG.Extension.Base.RectSelectionTool");
            this.AddItem("FOG.Extension.Base.PolygonSelectionTool");
            this.BeginGroup();
            this.AddItem("FOG.Extension.Base.RouteSelectionTool");
            this.AddItem("FOG.Extension.Base.StepRouteSelectionTool");
            this.AddItem("FOG.Extension.Base.SelectAboveBelowTool");
            this.AddItem("FOG.Extension.Base.CompleteSelectionCommand");
            this.AddItem("FOG.Extension.Base.SelectionManagerCommand");
            this.AddItem("FOG.Extension.Selection.SelectEndPipesAndManholesCommand");

            this.BeginGroup();
            this.AddItem("FOG.Extension.Base.FindStructureCommand");
            this.BeginGroup();
            this.AddItem("FOG.Extension.Help.SelectionHelpCommand");
        }

        #endregion

        /// <summary>
        /// Gets the caption of the toolbar to be shown in the 'View->Toolbars' menu.
        /// </summary>
        public override string Caption { get { return this.MakeFullToolbarCaption(Resources.SELECTION_TOOLBAR); } }

        /// <summary>
        /// Gets the name of the toolbar => ToolbarMenu
        /// </summary>
        public override string Name { get { return "SelectionToolbar"; } }
    }
}
