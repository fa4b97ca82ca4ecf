/*
 * Registers the HystemExtran catchment type combobox under its own COM identity and command name.
 */
using System.Runtime.InteropServices;

using ESRI.ArcGIS.ADF.CATIDs;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9c441a8c-5388-4654-90c1-63484b28af60")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CatchmentTypeCombobox")]
    public sealed class CatchmentTypeCombobox : Fog.Extension.Catchment.CatchmentTypeCombobox
    {
        public CatchmentTypeCombobox()
        {
            CommandName = "Fog_HystemExtran_Extension_Catchment_CatchmentTypeCombobox";
        }

        protected override void UpdateUnderlyingControl()
        {
            // The base update runs first, and then the show-current-only checkbox is hidden again
            // on every update.
            base.UpdateUnderlyingControl();
            m_toolControl.IsShowCurrentOnlyCheckboxVisible = false;
        }
    }
}
