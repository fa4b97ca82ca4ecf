/*
 * A map tool that selects above and below a single pipe. The pipe is identified through the
 * inherited rectangle-selection flow. Only the cross cursor, bitmap, caption and command name are
 * set here. Picking, filtering and choosing among several pipes all come from
 * BaseSinglePipeBasedTool.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Network;
using FOG.Project;
using FOG.Extension.Properties;

namespace FOG.Extension.Selection
{
    /// <summary>
    /// The ProgID matches the SelectionToolbar entry FOG.Extension.Base.SelectAboveBelowTool, which
    /// is how that toolbar refers to this tool even though the class sits in the Selection
    /// namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.SelectAboveBelowTool")]
    [System.Runtime.InteropServices.Guid("BE3BF6D5-F572-450b-A62F-3D8442E0877D")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class SelectAboveBelowCommand : BaseSinglePipeBasedTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectAboveBelowCommand"/> class.
        /// </summary>
        public SelectAboveBelowCommand()
        {
            // The cross cursor matches the rectangle-or-click picking started by the base class.
            this.CurrentCursor = Cursors.Cross;

            this.BitmapName = "FOG.Extension.Selection.res.SelectAboveBelowTool.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "FOGDesign_SelectAboveBelowTool";
        }
                
        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.SELECT_ABOVE_BELOW_COMMAND
                    });
        }

        protected override void DoActionWithPipe(int pipeOid)
        {
            // Called with the OID chosen by the base class; the selection work itself is done by
            // the network selection object.
            this.CurrentProject.Structure.Network.Selection.SelectAboveBelow(pipeOid);
        }
    }
}
