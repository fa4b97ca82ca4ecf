/*
 * Lets an editor for a real-geometry site area also handle 2D runoff generation, the model-area
 * flag and total area, adding these bindings after the base control's setup.
 */
using FOG.Interfaces;
using FOG.Project.Objects;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7
{
    class He7RealGeometryAreaControl : He7SiteAreaControl
    {
        public He7RealGeometryAreaControl(IFogObject fogObject, string groupName,
            IFogObjectGroupFactory objectGroupFactory) : base(fogObject, groupName, objectGroupFactory)
        {
            // Each strategy ties a property name and its value type to one form control; the
            // Boolean ones go to a checkbox and a radio button, the Double to a numeric field.
            AddControlStrategy(new FogDataControlStrategy("RunoffGeneration2D", FogObjectPropertyType.Boolean, chkRunoffGeneration2D));
            AddControlStrategy(new FogDataControlStrategy("ModelAreaEnabled", FogObjectPropertyType.Boolean, rbModelArea));
            AddControlStrategy(new FogDataControlStrategy("TotalArea", FogObjectPropertyType.Double,
                nmTotalArea));
        }
    }
}
