/*
 * Sets the HatRealeGeometrie flag to true on Bauwerk feature rows whose shape is new or has
 * changed.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    /// <summary>
    ///     Updates the "has real geometry" state (field and/or property) of a <c>Bauwerk</c> element when the
    ///     <paramref name="row" />'s geometry is changed.
    /// </summary>
    internal class HeUpdateBauwerkGeometryStateRule : FogDatasetRowUpdateRule
    {
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (element.ESRIFeatureClass == null || element.InternalName != "Bauwerk")
            {
                return false;
            }


            // A buffer that is not a feature buffer has no geometry to check.
            if (!(row is IFeatureBuffer))
            {
                return false;
            }

            var feature = row as IFeature;

            // A feature is skipped only if it is already stored (OID of 0 or more) and its shape
            // is unchanged; new or unsaved buffers go on to Apply.
            if (feature != null && feature.OID >= 0 && !((IFeatureChanges) feature).ShapeChanged)
            {
                return false;
            }

            return true;
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            // If the flag is already set, nothing is written, so there is no redundant write.
            if (element.GetRowValueOrDefault<bool>(row, "HatRealeGeometrie"))
            {
                return;
            }

            element.SetRowValue(row, "HatRealeGeometrie", true);
        }
    }
}
