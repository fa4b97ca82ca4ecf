/*
 * Holds settlement type items under the "Subcatchments" element. The base dataset calls
 * CreateNewItem to wrap each row, and the save hooks are left empty.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    internal sealed class He7SettlementTypeDataset : FogParentSpecificObjectDataset<IHe7SettlementType>
    {
        /// <inheritdoc />
        public He7SettlementTypeDataset(IFogStructure structure) : base(structure)
        { }

        /// <inheritdoc />
        protected override IHe7SettlementType CreateNewItem(IFogRow newItemFogRow)
        {
            // Each row is wrapped in a He7SettlementType, whose constructor may default the
            // hours-per-day value to 24.
            return new He7SettlementType(newItemFogRow);
        }

        #region Dataset Overrides

        /// <inheritdoc />
        protected override void OnSaving()
        { }

        /// <inheritdoc />
        protected override void OnSaved()
        { }

        /// <inheritdoc />
        protected override string ElementName => "Subcatchments";

        #endregion Dataset Overrides
    }
}
