/*
 * Wraps a row that links a structure (BauwerkId) to a node (KnotenId) and adds the display values
 * PlanningState and Type. UpdateMetaInfoFields computes them from the Manhole row whose ManholeID
 * equals NodeName. It reads the planning state and picks the type from that row's Outlet, Storage
 * and Soakaway flags, in that order, with the manhole name as the default. The dataset class
 * serves these rows as dependent children of one parent structure through BauwerkId.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureNodeItem
{
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.HystemExtran7.Settings.InflowLimitation;
    using FOG.Project.Objects.RowDataset;

    #region Concrete Parameters

    internal sealed class HeStructureNodeItem : He7ParameterBuffer, IHeStructureNodeItem
    {
        public HeStructureNodeItem(IFogRow row)
            : base(row)
        {
            // The display fields are computed once at construction; later changes to NodeName do
            // not refresh them unless UpdateMetaInfoFields is called again.
            UpdateMetaInfoFields();
        }

        public HeStructureNodeItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            UpdateMetaInfoFields();
        }

        #region Parameter

        public string StructureName
        {
            get => Row.GetRowValue<string>("BauwerkId");
            set => SetRowValue("BauwerkId", value, () => StructureName);
        }

        public string NodeName
        {
            get => Row.GetRowValue<string>("KnotenId");
            set => SetRowValue("KnotenId", value, () => NodeName);
        }

        public bool IsBalanceEnabled
        {
            // A null Bilanz column reads as false.
            get => Row.GetNullableRowValue<bool>("Bilanz").GetValueOrDefault();
            set => SetRowValue("Bilanz", value, () => IsBalanceEnabled);
        }

        public string PlanningState { get; private set; }

        public string Type { get; private set; }

        public string Info { get; private set; } = string.Empty;

        public void UpdateMetaInfoFields()
        {
            // Results are collected in locals and published only after the try. A failed lookup
            // therefore still leaves a valid planning state name and a type: the manhole default,
            // unless a flag was already read.
            PlanningState planningState = HystemExtran7.PlanningState.Unknown;
            string type = FOG.Common.Properties.Resources.MANHOLE;
            string info = string.Empty;
            try
            {
                var manholeDataLayer = ((IFogElement)Row.Element).Structure["Manhole"];
                var nodeInManhole_FieldFilter = manholeDataLayer.FieldEquals("ManholeID", NodeName);
                var manholeSearchFilter = GdbUtils.CreateQueryFilter(string.Empty, nodeInManhole_FieldFilter);
                // Only the first matching manhole is read; with no match, the planning state stays
                // Unknown and the type stays manhole.
                using (var manholeCursor = FOGCursor.MakeSearchCursor(manholeDataLayer, manholeSearchFilter))
                {
                    if (manholeCursor.GetNext())
                    {
                        planningState = manholeDataLayer.GetNullableRowValue<PlanningState>(manholeCursor.CurrentRow, "PlanningState").GetValueOrDefault(HystemExtran7.PlanningState.Unknown);
                        // The flags are tested in priority order, so a manhole marked as both
                        // outlet and storage is shown as an outlet; a null flag counts as false.
                        if (manholeDataLayer.GetNullableRowValue<bool>(manholeCursor.CurrentRow, "Outlet").GetValueOrDefault())
                        {
                            type = Resources.OUTLET;
                        }
                        else if (manholeDataLayer.GetNullableRowValue<bool>(manholeCursor.CurrentRow, "Storage").GetValueOrDefault())
                        {
                            type = Resources.BASIN;
                        }
                        else if (manholeDataLayer.GetNullableRowValue<bool>(manholeCursor.CurrentRow, "Soakaway").GetValueOrDefault())
                        {
                            type = Resources.SOAKAWAY;
                        }
                    }
                }
            }
            catch
            {
                // The catch resets only the planning state, because a type is assigned only after
                // its flag has been read successfully.
                planningState = HystemExtran7.PlanningState.Unknown;
            }
            // The name lookup runs outside the try, so it runs on every path, and any exception it
            // raises reaches the caller.
            var he7PlanningStateNames = new He7PlanningStateNames();
            PlanningState = he7PlanningStateNames.GetNameByType(planningState);

            Type = type;
            Info = info;
        }

        private string GetOutletInfo()
        {
            try
            {
                var manholeDataLayer = ((IFogElement)Row.Element).Structure["Outlet"];
                var manholeSecId_FieldFilter = manholeDataLayer.FieldEquals("OutletID", NodeName);
                var manholeSearchFilter = GdbUtils.CreateQueryFilter(string.Empty, manholeSecId_FieldFilter);
                using (var manholeCursor = FOGCursor.MakeSearchCursor(manholeDataLayer, manholeSearchFilter))
                {
                    if (manholeCursor.GetNext())
                    {
                        OutletType? outletType = manholeDataLayer.GetNullableRowValue<OutletType>(manholeCursor.CurrentRow, "Type");
                        if (outletType == null)
                            return string.Empty;
                        var domain = (ICodedValueDomain)manholeDataLayer.Fields.FindESRIField("Type").Domain;
                        return domain.get_Name((short)outletType);
                    }
                }
            }
            catch
            { }
            return string.Empty;
        }

        private string GetBasinInfo()
        {
            return string.Empty;
        }

        private string GetSoakawayInfo()
        {
            return string.Empty;
        }

        #endregion Parameter
    }

    #endregion Concrete Parameters

    #region Dataset

    /// <summary>
    /// Lists BauwerkKnoten rows as children of a structure, keyed by the BauwerkId column.
    /// </summary>
    internal sealed class HeStructureNodeItemDataset : FogDependentSpecificObjectDataset<IHeStructureNodeItem>
    {
        public HeStructureNodeItemDataset(IFogStructure structure) : base(structure)
        {
        }

        protected override string ElementName => "BauwerkKnoten";

        protected override string SecondaryIdInternalFieldName => "BauwerkId";

        protected override IHeStructureNodeItem CreateNewItem(IFogRow newItemFogRow) => new HeStructureNodeItem(newItemFogRow);

        /// <summary>
        /// EditableParentId is the parent whose children are currently loaded for editing.
        /// </summary>
        protected override bool IsItemBelongToParent(IHeStructureNodeItem item) => item.StructureName == EditableParentId;

        /// <summary>
        /// Rows with a null or empty structure name are never returned, even when parentId itself
        /// is empty.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IHeStructureNodeItem> SelectItemsCorrespondingToParentId(string parentId) =>
            SelectFromAllItems(item => (item.StructureName == parentId && (!string.IsNullOrEmpty(item.StructureName))));

        /// <summary>
        /// Used when the parent structure is renamed, so its node rows keep pointing at it.
        /// </summary>
        protected override void RenameParentId(IHeStructureNodeItem item, string newId) => item.StructureName = newId;
    }

    #endregion Dataset
}
