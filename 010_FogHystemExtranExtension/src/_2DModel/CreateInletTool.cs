/*
 * Provides a COM-registered map tool that creates single inlet points where the user clicks. It
 * derives from FogMxPointCreationTool, which calls DoInsertAction with the clicked point and uses
 * ElementName to identify the target element.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Project.HystemExtran7.Design;
using Fog.Extension.Impl;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("532f8858-8dc7-4c6d-b4fa-367872743215")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.CreateInletTool")]
    public sealed class CreateInletTool : FogMxPointCreationTool
    {
        public CreateInletTool() : base()
        {
            // A cross cursor is used while the tool is active.
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.CreateInlet.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_CreateInletTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.NEW_INLETS_TOOL });
        }

        /// <summary>
        /// Builds a SimplePointCreator for Element, labelled with the tool's caption resource, and
        /// passes it the clicked point.
        /// </summary>
        protected override void DoInsertAction(IPoint point)
        {
            var pointCreator = new SimplePointCreator(Element,
                Properties.Resources.NEW_INLETS_TOOL);

            pointCreator.Create(point);
        }

        /// <summary>
        /// Returns "Inlets", the same element key that AssignInletsToManholes looks up in the
        /// project structure.
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "Inlets";
            }
        }
    }
}
