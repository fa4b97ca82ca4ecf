/*
 * Adds a COM-registered point creation tool with a cross cursor for the StormwaterTreatment
 * element. Each clicked point becomes a feature through a new SimplePointCreator, which is built
 * from the tool's Element and the NEW_STORMWATER_TREATMENT_TOOL text. That is the same resource
 * the tool uses for its caption.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using ESRI.ArcGIS.ADF.CATIDs;

using FogHeInterfaces;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Design;
using ESRI.ArcGIS.Geometry;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1DC5C78E-03D8-41DA-9EB9-05F120EBAA35")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CreateStormwaterTreatmentTool")]
    public sealed class CreateStormwaterTreatmentTool : FogMxPointCreationTool
    {
        public CreateStormwaterTreatmentTool()
        {
            base.CurrentCursor = Cursors.Cross;
            base.BitmapName = "Fog.HystemExtran.Extension.Catchment.res.CreateStomwaterTreatmentTool.bmp";

            this.ResetCaptionMessageTooltip();

            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CreateStormwaterTreatmentTool";
        }

        #region Overrides

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.NEW_STORMWATER_TREATMENT_TOOL);
        }
        #endregion

        protected override string ElementName
        {
            get { return "StormwaterTreatment"; }
        }

        #region Protected Members

        protected override void DoInsertAction(IPoint point)
        {
            // A new creator is made for every point, and the resource text is passed as its second
            // argument.
            new SimplePointCreator(Element, Resources.NEW_STORMWATER_TREATMENT_TOOL).Create(point);
        }
        #endregion
    }
}
