/*
 * Wraps a row that links a structure (BauwerkId) to an edge (KanteId) and adds two display values,
 * PlanningState and Type, which are not stored in the row. UpdateMetaInfoFields computes these
 * values by querying other tables of the same element's structure. It reads the Pipe row whose
 * PipeID equals EdgeName, and for plain pipes it checks the QController and HController tables.
 * The dataset class serves these rows as dependent children of one parent structure, selected and
 * renamed through BauwerkId.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureEdgeItem
{
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.HystemExtran7.Settings.InflowLimitation;
    using FOG.Project.Objects.RowDataset;
    using Evdania.Extran.Simulation;
    using System.Collections.Generic;

    #region Concrete Parameters

    internal class HeStructureEdgeItem : He7ParameterBuffer, IHeStructureEdgeItem
    {
        public HeStructureEdgeItem(IFogRow row)
            : base(row)
        {
            // The display fields are computed once here; setting EdgeName later does not refresh
            // them unless UpdateMetaInfoFields is called again.
            UpdateMetaInfoFields();
        }

        public HeStructureEdgeItem(IRowBuffer esriRow, IFogElement element)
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

        public string EdgeName
        {
            get => Row.GetRowValue<string>("KanteId");
            set => SetRowValue("KanteId", value, () => EdgeName);
        }

        public EKategorieBauwerk Category
        {
            // A null Kategorie column reads as the enum's default value, zero.
            get => Row.GetNullableRowValue<EKategorieBauwerk>("Kategorie").GetValueOrDefault();
            set => SetRowValue("Kategorie", value, () => Category);
        }

        /// <summary>
        /// Display text derived from the linked pipe by UpdateMetaInfoFields; it is never written
        /// back to the row.
        /// </summary>
        public string PlanningState { get; private set; }

        public string Type { get; private set; }

        public bool IsBalanceEnabled
        {
            // A null Bilanz column reads as false.
            get => Row.GetNullableRowValue<bool>("Bilanz").GetValueOrDefault();
            set => SetRowValue("Bilanz", value, () => IsBalanceEnabled);
        }

        public void UpdateMetaInfoFields()
        {
            // These defaults are assigned before the try, so if a lookup throws, the item shows an
            // empty planning state and the pipe type name instead of stale values.
            this.PlanningState = string.Empty;
            this.Type = Resources.PIPE;
            try
            {
                PlanningState planningState = HystemExtran7.PlanningState.Unknown;
                HePipeStructureType structureType = HePipeStructureType.Pipe;

                var pipeDataLayer = ((IFogElement)Row.Element).Structure["Pipe"];
                var pipeSecId_FieldFilter = pipeDataLayer.FieldEquals("PipeID", EdgeName);
                var pipeSearchFilter = GdbUtils.CreateQueryFilter(string.Empty, pipeSecId_FieldFilter);
                // Only the first matching pipe is read; with no match, the planning state stays
                // Unknown and the structure type stays Pipe.
                using (var pipeCursor = FOGCursor.MakeSearchCursor(pipeDataLayer, pipeSearchFilter))
                {
                    if (pipeCursor.GetNext())
                    {
                        // Null columns fall back to Unknown and Pipe, the same values used when no
                        // pipe matches.
                        planningState = pipeDataLayer.GetNullableRowValue<PlanningState>(pipeCursor.CurrentRow, "PlanningState").GetValueOrDefault(HystemExtran7.PlanningState.Unknown);
                        structureType = pipeDataLayer.GetNullableRowValue<HePipeStructureType>(pipeCursor.CurrentRow, "StructureType").GetValueOrDefault(HePipeStructureType.Pipe);
                    }
                }

                // The planning state name is assigned before the type is chosen, so a later
                // exception keeps this name while Type stays the pipe default.
                var he7PlanningStateNames = new He7PlanningStateNames();
                PlanningState = he7PlanningStateNames.GetNameByType(planningState);

                // Non-pipe types take their name from m_structureDisplayNames, and a type missing
                // from that table throws into the empty catch. Plain pipes are checked against the
                // Q-controller table first, so an edge found in both controller tables is shown as
                // a Q controller.
                if (structureType != HePipeStructureType.Pipe)
                {
                    Type = m_structureDisplayNames[structureType];
                }
                else if (IsQController())
                {
                    Type = Resources.Q_CONTROLLER;
                }
                else if (IsHController())
                {
                    Type = Resources.H_CONTROLLER;
                }
            }
            catch
            { }
        }

        private bool IsQController()
        {
            return IsContainedInElement("QController");
        }

        private bool IsHController()
        {
            return IsContainedInElement("HController");
        }

        /// <summary>
        /// Counts rows in the named table whose own ID field, taken from the table's field
        /// metadata, equals EdgeName; any count above zero means the edge is controlled.
        /// </summary>
        private bool IsContainedInElement(string elementName)
        {
            var controllerDataLayer = ((IFogElement)Row.Element).Structure[elementName];
            var secId_FieldFilter = controllerDataLayer.FieldEquals(controllerDataLayer.Fields.IDFieldName, EdgeName);
            var searchFilter = GdbUtils.CreateQueryFilter(string.Empty, secId_FieldFilter);
            return controllerDataLayer.ESRITable.RowCount(searchFilter) > 0;
        }

        /// <summary>
        /// Shared by all instances; maps each non-pipe structure type to its localized display
        /// name.
        /// </summary>
        static Dictionary<HePipeStructureType, string> m_structureDisplayNames = new Dictionary<HePipeStructureType, string>
        {
            { HePipeStructureType.Orifice, Resources.ORIFICE },
            { HePipeStructureType.Pump, Resources.PUMP },
            { HePipeStructureType.Valve, Resources.VALVE },
            { HePipeStructureType.Weir, Resources.WEIR },
            { HePipeStructureType.ThrottleControl, Resources.THROTTLE },
        };
        #endregion Parameter
    }

    #endregion Concrete Parameters

    #region Dataset

    /// <summary>
    /// Lists BauwerkKante rows as children of a structure, keyed by the BauwerkId column.
    /// </summary>
    internal sealed class HeStructureEdgeItemDataset : FogDependentSpecificObjectDataset<IHeStructureEdgeItem>
    {
        public HeStructureEdgeItemDataset(IFogStructure structure) : base(structure)
        {
        }

        protected override string ElementName => "BauwerkKante";

        protected override string SecondaryIdInternalFieldName => "BauwerkId";

        protected override IHeStructureEdgeItem CreateNewItem(IFogRow newItemFogRow) => new HeStructureEdgeItem(newItemFogRow);

        /// <summary>
        /// EditableParentId is the parent whose children are currently loaded for editing.
        /// </summary>
        protected override bool IsItemBelongToParent(IHeStructureEdgeItem item) => item.StructureName == EditableParentId;

        /// <summary>
        /// Rows with a null or empty structure name are never returned, even when parentId itself
        /// is empty.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IHeStructureEdgeItem> SelectItemsCorrespondingToParentId(string parentId) =>
            SelectFromAllItems(item => (item.StructureName == parentId && (!string.IsNullOrEmpty(item.StructureName))));

        /// <summary>
        /// Used when the parent structure is renamed, so its children keep pointing at it.
        /// </summary>
        protected override void RenameParentId(IHeStructureEdgeItem item, string newId) => item.StructureName = newId;
    }

    #endregion Dataset
}
