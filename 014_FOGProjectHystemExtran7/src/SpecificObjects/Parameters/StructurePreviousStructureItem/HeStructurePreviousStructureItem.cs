/*
 * Wraps a row that ties a structure (BauwerkId) to another structure named in
 * VorgaengerNachfolgerId, together with an optional flow time. The dataset class serves these rows
 * as dependent children of one parent structure, selecting, matching and renaming them through
 * BauwerkId.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructurePreviousStructureItem
{
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.HystemExtran7.Settings.InflowLimitation;
    using FOG.Project.Objects.RowDataset;

    #region Concrete Parameters

    internal sealed class HeStructurePreviousStructureItem : He7ParameterBuffer, IHeStructurePreviousStructureItem
    {
        public HeStructurePreviousStructureItem(IFogRow row)
            : base(row)
        {
        }

        public HeStructurePreviousStructureItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        #region Parameter

        public string StructureName
        {
            get => Row.GetRowValue<string>("BauwerkId");
            set => SetRowValue("BauwerkId", value, () => StructureName);
        }

        public string PreviousStructureName
        {
            get => Row.GetRowValue<string>("VorgaengerNachfolgerId");
            set => SetRowValue("VorgaengerNachfolgerId", value, () => PreviousStructureName);
        }

        public double? FlowTime
        {
            // Stays nullable, so an empty Fliesszeit column reads as null rather than zero, and
            // assigning null clears it.
            get => Row.GetNullableRowValue<double>("Fliesszeit");
            set => SetRowValue("Fliesszeit", value, () => FlowTime);
        }

        #endregion Parameter
    }

    #endregion Concrete Parameters

    #region Dataset

    internal sealed class HeStructurePreviousStructureItemDataset : FogDependentSpecificObjectDataset<IHeStructurePreviousStructureItem>
    {
        public HeStructurePreviousStructureItemDataset(IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// Table whose rows this dataset loads.
        /// </summary>
        protected override string ElementName => "BauwerkVorgaengerNachfolger";

        /// <summary>
        /// Column linking each row to its parent structure.
        /// </summary>
        protected override string SecondaryIdInternalFieldName => "BauwerkId";

        protected override IHeStructurePreviousStructureItem CreateNewItem(IFogRow newItemFogRow) => new HeStructurePreviousStructureItem(newItemFogRow);

        /// <summary>
        /// EditableParentId is the parent whose children are currently loaded for editing.
        /// </summary>
        protected override bool IsItemBelongToParent(IHeStructurePreviousStructureItem item) => item.StructureName == EditableParentId;

        /// <summary>
        /// Rows with a null or empty structure name are never returned, even when parentId itself
        /// is empty.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IHeStructurePreviousStructureItem> SelectItemsCorrespondingToParentId(string parentId) =>
            SelectFromAllItems(item => (item.StructureName == parentId && (!string.IsNullOrEmpty(item.StructureName))));

        /// <summary>
        /// Used when the parent structure is renamed; it rewrites BauwerkId so the row stays
        /// attached.
        /// </summary>
        protected override void RenameParentId(IHeStructurePreviousStructureItem item, string newId) => item.StructureName = newId;
    }

    #endregion Dataset
}
