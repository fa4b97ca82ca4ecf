/*
 * Builds the COM-visible Tools menu from seven fixed entries, one of which is the deletion
 * submenu. The swale tool is added as an eighth entry when the HE7intern environment variable is
 * set to 1.
 */
using System;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DTools
{
    using System.Runtime.InteropServices;

    using Fog.HystemExtran.Flooding2D.Extension.Tools;

    using FOG;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;

    [Guid("15b4ca54-4310-4cfe-914e-49a341f76e98")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.ToolsMenu")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class ToolsMenu : FogMenu
    {
        public ToolsMenu()
        {
            // The variable is read once, in the constructor, so changing it later does not alter a
            // menu that is already built. For example, an unset variable gives null and false, " 1
            // " trims to "1" and gives true, and "true" or "01" gives false.
            var intern = Environment.GetEnvironmentVariable("HE7intern");
            var internFlag = intern?.Trim() == "1";
            this.AddItem(typeof(LaserscanClipCommand));
            this.AddItem(typeof(ProgressManagerCommand));
            this.AddItem(typeof(DeleteItemsMenue));
            this.AddItem(typeof(ModifyGalmevikOakRasterCommand));
            this.AddItem(typeof(ClipGalmevikRasterCommand));
            this.AddItem(typeof(VisualizeElevationConsistencyCommand));
            this.AddItem(typeof(TrenchToolCommand));
            if (internFlag)
            {
                this.AddItem(typeof(InfiltrationSwaleToolCommand));    
            }
            
        }

        #region Properties

        public override string Caption
        {
            get { return Resources.TOOLS_MENU; }
        }

        public override string Name
        {
            get { return "Flooding2D_ToolsMenu"; }
        }

        #endregion
    }
}
