/*
 * Exposes a CN area row as typed properties: the parent external area id, a nullable CN and an
 * area. Each setter goes through SetRowValue together with an expression naming the property.
 */
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas
{
    internal sealed class He7CnArea : He7ParameterBuffer, IHe7CnArea
    {
        public He7CnArea(IFogRow row) : base(row)
        {
        }

        public string ExternalAreaId
        {
            [DebuggerStepThrough]
            get
            {
                // Links this CN area to its parent external area; the dataset matches rows to
                // parents by this field.
                return Row.GetRowValue<string>("ParentExternalAreaId");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ParentExternalAreaId", value, () => ExternalAreaId);
            }
        }

        public int? Cn
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<int>("CN");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("CN", value, () => Cn);
            }
        }

        public double Area
        {
            [DebuggerStepThrough]
            get
            { return Row.GetNullableRowValue<double>("Area") ?? 0.0; }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Area", value, () => Area);
            }
        }
    }
}
