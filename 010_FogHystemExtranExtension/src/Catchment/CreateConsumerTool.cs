/*
 * Adds a COM-registered point creation tool with a cross cursor whose element is PointSource. Each
 * point that the base tool passes to DoInsertAction is handed to the HystemExtran 7 catchment
 * engine's CreateSanitarySite, which performs the creation.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geometry;

using FogHeInterfaces;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Design;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("849bad06-fd9a-4302-b3ac-69455af379d2")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CreateConsumerTool")]
    public sealed class CreateConsumerTool : FogMxPointCreationTool
    {
        public CreateConsumerTool()
        {
            base.CurrentCursor = Cursors.Cross;
            base.BitmapName = "Fog.HystemExtran.Extension.Catchment.res.CreateConsumerTool.bmp";

            this.ResetCaptionMessageTooltip();

            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CreateConsumerTool";
        }

        #region Overrides

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.CREATE_POINT_SOURCE_TOOL_CAPTION);
        }
        #endregion

        #region Protected Members

        /// <summary>
        /// The point is passed on unchanged. The cast requires the project's catchment to implement
        /// IHe7CatchmentEngine, otherwise the insert throws.
        /// </summary>
        protected override void DoInsertAction(IPoint point)
        {
            ((IHe7CatchmentEngine)base.CurrentProject.Structure.Catchment).CreateSanitarySite(point);
        }

        /// <summary>
        /// Names the element that the base creation tool works with, while the feature itself is
        /// created through the engine call above.
        /// </summary>
        protected override string ElementName
        {
            get { return "PointSource"; }
        }
        #endregion
    }
}
