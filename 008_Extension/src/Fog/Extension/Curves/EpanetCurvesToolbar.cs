/*
 * Toolbar for EPANET projects that holds the tabular data and time series editors, followed by the
 * EPANET controls menu. CurvesToolbarCommand refers to it through its ProgID.
 */
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using FOG.Extension.Base;

namespace FOG.Extension.Curves
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("3F828A1B-DA20-4998-B70B-078E86E517E1")]
    [ProgId("FOG.Extension.Curves.EpanetCurvesToolbar")]
    public sealed class EpanetCurvesToolbar : FogApplicationToolbar
    {
        #region Static Fields (2)

        /// <summary>
        /// Repeats the Guid attribute value as a separate literal; the two must be changed
        /// together.
        /// </summary>
        public const string GUID = "3F828A1B-DA20-4998-B70B-078E86E517E1";

        public const string PROG_ID = "FOG.Extension.Curves.EpanetCurvesToolbar";

        #endregion Static Fields

        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the EpanetCurvesToolbar class.
        /// </summary>
        public EpanetCurvesToolbar()
        {
            // The two editors form the first group, and BeginGroup sets apart the controls menu,
            // which enables itself only in EPANET projects.
            AddItem("FOG.Extension.Network.TabularDataEditorCommand");
            AddItem("FOG.Extension.Network.TimeSeriesEditorCommand");
            BeginGroup();
            AddItem("FOG.Extension.Curves.EpanetControlsMenu");
        }

        #endregion Constructors

        #region Properties (2)

        public override string Caption
        {
            // The resource caption passes through MakeFullToolbarCaption, as in the general curves
            // toolbar.
            get { return MakeFullToolbarCaption(Resources.EPANET_CURVES_TOOLBAR_CAPTION); }
        }

        public override string Name
        {
            get { return "FOGEpanetCurvesToolbar"; }
        }

        #endregion Properties
    }
}
