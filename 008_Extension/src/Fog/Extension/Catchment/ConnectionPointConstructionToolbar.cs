using System.Runtime.InteropServices;
using FOG.Extension.Base;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Toolbar for create and delete connection points.
    /// </summary>
    [ProgId("FOG.Extension.Catchment.ConnectionPointConstructionToolbar")]
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), ComVisible(true)]
    [Guid("62F48D0F-09A2-4530-8FCA-1D1F84B287CB")]
    public sealed class ConnectionPointConstructionToolbar : FogApplicationToolbar
    {
        /// <summary>
        /// GUID of the toolbar
        /// </summary>
        public const string GUID = "62F48D0F-09A2-4530-8FCA-1D1F84B287CB";
        /// <summary>
        /// ProgID of the toolbar
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Catchment.ConnectionPointConstructionToolbar";

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionPointConstructionToolbar"/> class.
        /// </summary>
        public ConnectionPointConstructionToolbar()
        {
            // Items are referenced by ProgID and grouped with separators: create, delete, help.
            AddItem("FOG.Extension.Catchment.CreateConnectionPointsCommand");
            BeginGroup();
            AddItem("FOG.Extension.Catchment.DeleteSelectedConnectionPointsCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.DesignConnectionPointHelpCommand");
        }

        /// <summary>
        /// Gets the caption of the toolbar.
        /// </summary>
        public override string Caption
        {
            get { return MakeFullToolbarCaption(Properties.Resources.CONNECTON_POINT_TOOLBAR_CAPTION); }
        }

        /// <summary>
        /// Gets the name of the toolbar.
        /// </summary>
        public override string Name
        {
            // This name stays fixed and is not localised, unlike the caption.
            get { return "ConnectionPointToolbar"; }
        }
    }
}
