/*
 * Base for rules that decide whether they apply to a row and element and then update that row.
 * IRow inputs are cast to IRowBuffer, and the default batch applier is null.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization
{
    public abstract class FogDatasetRowUpdateRule
    {
        public abstract bool IsApplicableTo(IRowBuffer row, IFogElement element);
        public abstract void Apply(IRowBuffer row, IFogElement element);
        public bool IsApplicableTo(IRow row, IFogElement element)
        {
            return IsApplicableTo((IRowBuffer)row, element);
        }

        public virtual FogDatasetRowUpdateRuleBatchApplier CreateBatchApplier()
        {
            return null;
        }
    }
}
