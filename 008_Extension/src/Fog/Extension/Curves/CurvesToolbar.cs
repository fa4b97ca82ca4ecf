/*
 * Defines the curves toolbar. Its constructor lists the commands it shows by ProgID, and Caption
 * and Name give the displayed title and the internal name.
 */
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using FOG.Extension.Base;

namespace FOG.Extension.Curves
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("0956F786-0BC2-4d62-8754-CF9B4BD75570")]
    [ProgId("FOG.Extension.Curves.CurvesToolbar")]
    public sealed class CurvesToolbar: FogApplicationToolbar
    {
        #region Static Fields (2)

        /// <summary>
        /// Repeats the Guid attribute value as a separate literal; the two must be changed
        /// together.
        /// </summary>
        public const string GUID = "0956F786-0BC2-4d62-8754-CF9B4BD75570";

        public const string PROG_ID = "FOG.Extension.Curves.CurvesToolbar";

        #endregion Static Fields

        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the CurvesToolbar class.
        /// </summary>
        public CurvesToolbar()
        {
            // Items appear in the order they are added; each BeginGroup starts a new group before
            // the next item.
            AddItem("FOG.Extension.Network.TabularDataEditorCommand");
            BeginGroup();
            AddItem("FOG.Extension.Curves.MouseDryWeatherFlowCommand");
            BeginGroup();
            AddItem("FOG.Extension.Simulation.ParameterDialogsMenu");
        }

        #endregion Constructors

        #region Properties (2)

        public override string Caption
        {
            // The resource caption passes through MakeFullToolbarCaption instead of being shown as
            // is.
            get { return MakeFullToolbarCaption(Resources.CURVES_TOOLBAR_CAPTION); }
        }

        public override string Name
        {
            get { return "FOGCurvesToolbar"; }
        }

        #endregion Properties
    }
}
