/*
 * Copies attribute values from a source row into a target row buffer, skipping non-editable, OID
 * and geometry fields. The same field index is used on both sides, so the source must share the
 * target's field order.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public class NotStandardFieldCopier
    {
        public void CopyNonStandardFieldValues(IFogRow source, IRowBuffer target)
        {
            for (int fieldIndex = 0; fieldIndex < target.Fields.FieldCount; fieldIndex++)
            {
                IField field = target.Fields.Field[fieldIndex];
                if (!field.Editable || (field.Type == esriFieldType.esriFieldTypeOID)
                    || (field.Type == esriFieldType.esriFieldTypeGeometry))
                {
                    continue;
                }
                GdbUtils.SetRowValue(target, fieldIndex, source[fieldIndex]);
            }
        }

    }
}
